// Stand-in for Plugin.Share (not served for net10.0): the platform's share sheet, which prints
// the text it was asked to share.
using System;
using System.Threading.Tasks;

namespace Plugin.Share
{
    public static class CrossShare
    {
        public static ShareImplementation Current { get; } = new ShareImplementation();
    }

    public class ShareImplementation
    {
        public Task<bool> Share(string text)
        {
            Console.WriteLine("(share " + text + ")");
            return Task.FromResult(true);
        }
    }
}
