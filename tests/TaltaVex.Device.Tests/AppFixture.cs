using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Microsoft.AspNetCore.Builder;
using TaltaVex.Api;
using TaltaVex.Host;
using Xunit;

namespace TaltaVex.Device.Tests
{
    /// <summary>
    /// The web API stand-in on a free loopback port, and the app started in the host with its
    /// own data folder, as the program starts it.
    /// </summary>
    public sealed class AppFixture : IDisposable
    {
        private readonly int _port = FreePort();

        public AppFixture()
        {
            StartApi();
            DataDirectory = Path.Combine(Path.GetTempPath(), "taltavex-tests-" + Guid.NewGuid().ToString("N"));
            StartOutput = Restart();
        }

        public WebApplication Api { get; private set; }

        public string DataDirectory { get; }

        public HostSession Session { get; private set; }

        /// <summary>The web API stand-in, started afresh on the app's port.</summary>
        public void StartApi()
        {
            Api = ApiServer.Build(new[] { "--urls", "http://127.0.0.1:" + _port });
            Api.StartAsync().GetAwaiter().GetResult();
        }

        /// <summary>
        /// Starts the app, after stopping the one that runs, on the same data folder; the test may
        /// change the host's settings first.
        /// </summary>
        public string Restart(Action<HostSettings> change = null)
        {
            Session?.Stop();
            var settings = new HostSettings
            {
                ApiUrl = "http://127.0.0.1:" + _port + "/api",
                DataDirectory = DataDirectory,
                Position = null,
                ScanCode = null
            };
            change?.Invoke(settings);
            Session = new HostSession(settings);
            return Session.Start();
        }

        public string StartOutput { get; }

        /// <summary>Runs the commands and returns what the platform was asked to open.</summary>
        public string Opened(params string[] commands)
        {
            var console = Console.Out;
            var printed = new StringWriter();
            Console.SetOut(printed);
            try
            {
                foreach (var command in commands)
                    Session.Command(command);
            }
            finally
            {
                Console.SetOut(console);
            }
            return printed.ToString();
        }

        /// <summary>Taps the element whose line on the page shown holds the text.</summary>
        public string Tap(string text) => Session.Command("tap " + Number(text));

        /// <summary>Types into the element whose line on the page shown holds the text.</summary>
        public string Type(string text, string value) => Session.Command("type " + Number(text) + " " + value);

        /// <summary>
        /// Shows the page again until it holds the text, as a user waits for a page that loads
        /// in the background.
        /// </summary>
        public string ShowWhen(string text)
        {
            var page = Session.Command("show");
            for (var i = 0; i < 50 && !page.Contains(text); i++)
            {
                System.Threading.Thread.Sleep(100);
                page = Session.Command("show");
            }
            return page;
        }

        private int Number(string text)
        {
            var line = Session.Command("show").Split('\n').First(l => l.Length > 0 && char.IsDigit(l[0]) && l.Contains(text));
            return int.Parse(line.Substring(0, line.IndexOf('.')));
        }

        public static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public void Dispose()
        {
            Session.Stop();
            Api.StopAsync().GetAwaiter().GetResult();
        }
    }

    [CollectionDefinition("app")]
    public class AppCollection : ICollectionFixture<AppFixture>
    {
    }
}
