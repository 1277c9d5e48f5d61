// The program's start: the app in the platform stand-in, driven by commands on standard input.
using System;

namespace TaltaVex.Host
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            var session = new HostSession(new HostSettings());
            Console.Write(session.Start());
            string line;
            while (!session.Quit && (line = Console.ReadLine()) != null)
            {
                try
                {
                    Console.Write(session.Command(line));
                }
                catch (Exception ex)
                {
                    Console.WriteLine("error: " + ex.GetBaseException().Message);
                }
            }
            session.Stop();
        }
    }
}
