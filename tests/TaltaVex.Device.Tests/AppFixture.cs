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
        public AppFixture()
        {
            var port = FreePort();
            Api = ApiServer.Build(new[] { "--urls", "http://127.0.0.1:" + port });
            Api.StartAsync().GetAwaiter().GetResult();

            DataDirectory = Path.Combine(Path.GetTempPath(), "taltavex-tests-" + Guid.NewGuid().ToString("N"));
            Session = new HostSession(new HostSettings
            {
                ApiUrl = "http://127.0.0.1:" + port + "/api",
                DataDirectory = DataDirectory,
                Position = null,
                ScanCode = null
            });
            StartOutput = Session.Start();
        }

        public WebApplication Api { get; }

        public string DataDirectory { get; }

        public HostSession Session { get; }

        public string StartOutput { get; }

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
