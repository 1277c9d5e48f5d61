// Stand-in for the Android or iOS project: the Xamarin.Forms platform services, the device, the
// scanner, the map application and the keys, each answering from the host's settings or printing
// what it was asked to do.
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using TaltaVex.Device.Common.Resources;
using TaltaVex.Device.Core;
using TaltaVex.Device.Core.Device;
using TaltaVex.Device.Core.Services;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Maps;

namespace TaltaVex.Host
{
    public class PlatformServices : IPlatformServices
    {
        private readonly MainLoop _loop;

        public PlatformServices(MainLoop loop)
        {
            _loop = loop;
        }

        public bool IsInvokeRequired => Thread.CurrentThread != _loop.Thread;

        public OSAppTheme RequestedTheme => OSAppTheme.Light;

        public string RuntimePlatform => "Host";

        public void BeginInvokeOnMainThread(Action action) => _loop.BeginInvoke(action);

        public Ticker CreateTicker() => new LoopTicker(_loop);

        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();

        public string GetHash(string input) => Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(input)));

        public string GetMD5Hash(string input) => GetHash(input);

        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) => size switch
        {
            NamedSize.Micro => 10,
            NamedSize.Small => 12,
            NamedSize.Large => 20,
            _ => 14
        };

        public Color GetNamedColor(string name) => Color.Default;

        public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => new HttpClient().GetStreamAsync(uri, cancellationToken);

        public IIsolatedStorageFile GetUserStoreForApplication() => throw new NotSupportedException("No isolated storage on the host.");

        public void OpenUriAction(Uri uri) => Console.WriteLine("(open " + uri + ")");

        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            Task.Delay(interval).ContinueWith(_ => _loop.BeginInvoke(() =>
            {
                if (callback())
                    StartTimer(interval, callback);
            }));
        }

        public void QuitApplication() => Environment.Exit(0);

        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => new SizeRequest(new Size(100, 20));

        private class LoopTicker : Ticker
        {
            private readonly MainLoop _loop;
            private Timer _timer;

            public LoopTicker(MainLoop loop)
            {
                _loop = loop;
            }

            protected override void EnableTimer() => _timer = new Timer(_ => _loop.BeginInvoke(() => SendSignals()), null, 16, 16);

            protected override void DisableTimer() => _timer?.Dispose();
        }
    }

    public class SystemResourcesProvider : ISystemResourcesProvider
    {
        public IResourceDictionary GetSystemResources() => new ResourceDictionary();
    }

    public class HostDeviceInfo : DeviceInfo
    {
        public override Size PixelScreenSize => new Size(1080, 1920);

        public override Size ScaledScreenSize => new Size(360, 640);

        public override double ScalingFactor => 3;
    }

    public class KeyServices : IKeyServices
    {
        public KeyServices(HostSettings settings)
        {
            BaseApiUrl = settings.ApiUrl;
        }

        public string InsightsApiKey => string.Empty;

        public string BaseApiUrl { get; }

        public string GoogleAnalyticsTrackingId => string.Empty;

        public string GoogleAnalyticsCusTerAppId => string.Empty;
    }

    /// <summary>The device: its position comes from the host's setting.</summary>
    public class HostDevice : IDevice
    {
        private readonly HostSettings _settings;
        private Position? _position;

        public HostDevice(HostSettings settings)
        {
            _settings = settings;
        }

        public event EventHandler<EventArgs> DevicePositionChanged;

        public Task<Position?> GetPositionAsync(int desiredAccuracy, TimeSpan timeout)
        {
            _position = _settings.Position;
            if (_position.HasValue)
                DevicePositionChanged?.Invoke(this, EventArgs.Empty);
            return Task.FromResult(_position);
        }

        public double GetDistanceToDevice(string name, double latitude, double longitude)
        {
            return _position.HasValue ? _position.Value.GetDistanceTo(new Position(latitude, longitude)) : 0;
        }

        /// <summary>The camera reads the code from the host's setting, when one is set.</summary>
        public Task ShowScanner()
        {
            Console.WriteLine("(scanner opened)");
            if (!string.IsNullOrEmpty(_settings.ScanCode))
                MessagingCenter.Send<object, string>(this, MessageResources.ScanCompleted, _settings.ScanCode);
            return Task.CompletedTask;
        }
    }

    public class HostScanner : IQRCodeScanner
    {
        public bool UseFrontCamera { get; set; }

        public void Cancel() => Console.WriteLine("(scanner closed)");
    }

    public class HostMaps : IMapsNavigation
    {
    }
}
