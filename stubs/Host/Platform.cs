// Stand-in for the Android or iOS project: the Xamarin.Forms platform services, the device, the
// scanner, the map application, the PDF viewer, the video player and the keys, each answering from the host's settings or printing
// what it was asked to do.
using System;
using System.Collections.Generic;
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
using TaltaVex.Device.Core.VersionTracking;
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

        /// <summary>
        /// Always Light, whatever the system's setting, where the phone platforms report the theme
        /// the user chose.
        /// </summary>
        public OSAppTheme RequestedTheme => OSAppTheme.Light;

        public string RuntimePlatform => "Host";

        public void BeginInvokeOnMainThread(Action action) => _loop.BeginInvoke(action);

        public Ticker CreateTicker() => new LoopTicker(_loop);

        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();

        public string GetHash(string input) => Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(input)));

        /// <summary>
        /// Gives the same SHA-256 hex string as GetHash, not an MD5 hash as the platform
        /// implementations do.
        /// </summary>
        public string GetMD5Hash(string input) => GetHash(input);

        /// <summary>
        /// Fixed sizes for every element type, with useOldSizes ignored; the platforms look sizes
        /// up for the element and the device instead.
        /// </summary>
        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) => size switch
        {
            NamedSize.Micro => 10,
            NamedSize.Small => 12,
            NamedSize.Large => 20,
            _ => 14
        };

        /// <summary>
        /// Color.Default for every name, so no platform named color is ever found here.
        /// </summary>
        public Color GetNamedColor(string name) => Color.Default;

        public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => new HttpClient().GetStreamAsync(uri, cancellationToken);

        public IIsolatedStorageFile GetUserStoreForApplication() => new IsolatedStorage();

        /// <summary>
        /// Only prints the address; the platforms hand it to the system to open in a browser or
        /// another app.
        /// </summary>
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

        /// <summary>
        /// Always 100 by 20, whatever the view or the constraints, where the platforms measure the
        /// native control.
        /// </summary>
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

    /// <summary>The phone's network: requests go out as they are, and the ones still out are counted.</summary>
    /// <summary>The app's own files, such as the image cache, in the data folder.</summary>
    public class IsolatedStorage : IIsolatedStorageFile
    {
        private static string Full(string path) => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), path);

        public Task CreateDirectoryAsync(string path) => Task.FromResult(Directory.CreateDirectory(Full(path)));

        public Task<bool> GetDirectoryExistsAsync(string path) => Task.FromResult(Directory.Exists(Full(path)));

        public Task<bool> GetFileExistsAsync(string path) => Task.FromResult(File.Exists(Full(path)));

        public Task<DateTimeOffset> GetLastWriteTimeAsync(string path) => Task.FromResult(new DateTimeOffset(File.GetLastWriteTime(Full(path))));

        public Task<Stream> OpenFileAsync(string path, System.IO.FileMode mode, System.IO.FileAccess access) => OpenFileAsync(path, mode, access, System.IO.FileShare.Read);

        public Task<Stream> OpenFileAsync(string path, System.IO.FileMode mode, System.IO.FileAccess access, System.IO.FileShare share) =>
            Task.FromResult<Stream>(new FileStream(Full(path), mode, access, share));
    }

    public class HostHttpHandler : DelegatingHandler
    {
        private int _pending;

        public HostHttpHandler() : base(new HttpClientHandler())
        {
        }

        public bool Pending => Volatile.Read(ref _pending) > 0;

        protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            Interlocked.Increment(ref _pending);
            try
            {
                return await base.SendAsync(request, cancellationToken);
            }
            finally
            {
                Interlocked.Decrement(ref _pending);
            }
        }
    }

    public class SystemResourcesProvider : ISystemResourcesProvider
    {
        /// <summary>
        /// An empty dictionary, so the Device.Styles keys that the platforms fill in resolve to
        /// nothing here.
        /// </summary>
        public IResourceDictionary GetSystemResources() => new ResourceDictionary();
    }

    public class HostDeviceInfo : DeviceInfo
    {
        /// <summary>
        /// Fixed values of a 1080 by 1920 screen at a factor of 3, where a real device reports its
        /// own display.
        /// </summary>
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
        private readonly HostSession _session;
        private Position? _position;

        public HostDevice(HostSettings settings, HostSession session)
        {
            _settings = settings;
            _session = session;
        }

        /// <summary>The screen as the host draws it, as text.</summary>
        public Task<byte[]> TakeScreenshot() => Task.FromResult(Encoding.UTF8.GetBytes(_session.Screen()));

        public event EventHandler<EventArgs> DevicePositionChanged;

        /// <summary>A fix, from the host's setting; the device does not move by itself.</summary>
        public Task<Position?> GetPositionAsync(int desiredAccuracy, TimeSpan timeout)
        {
            _position = _settings.Position;
            return Task.FromResult(_position);
        }

        public double GetDistanceToDevice(string name, double latitude, double longitude)
        {
            return _position.HasValue ? _position.Value.GetDistanceTo(new Position(latitude, longitude)) : 0;
        }

        public string GetAppDisplayVersion() => _settings.AppVersion;

        public string GetAppBuild() => _settings.AppBuild;

        /// <summary>The digits after the leading 0: "08-123 45 00" gives "81234500".</summary>
        public string ParseNoneSwedishPhoneNumber(string phoneNumber)
        {
            return new string((phoneNumber ?? string.Empty).Where(char.IsDigit).ToArray()).TrimStart('0');
        }

        /// <summary>The user allowed the position when the host has one.</summary>
        public Task<Plugin.Permissions.Abstractions.PermissionStatus> HasPermissionToAccessLocation()
        {
            return Task.FromResult(_settings.Position.HasValue ? Plugin.Permissions.Abstractions.PermissionStatus.Granted : Plugin.Permissions.Abstractions.PermissionStatus.Denied);
        }

        public Task<Plugin.Permissions.Abstractions.PermissionStatus> RequestPermissionToAccessLocation()
        {
            return HasPermissionToAccessLocation();
        }

        /// <summary>Prints the address that the platform was asked to open.</summary>
        public Task OpenUrlInApp(string url)
        {
            Console.WriteLine("(open " + url + ")");
            return Task.CompletedTask;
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

    /// <summary>The customer service contacts the app is set up with, from the host's settings.</summary>
    public class HostServiceSettings : ITaltaVexServiceSettings, IComposeEmailService
    {
        private readonly HostSettings _settings;

        public HostServiceSettings(HostSettings settings)
        {
            _settings = settings;
        }

        public string DefaultPhone => _settings.ServicePhone;

        public string FeedbackEmail => _settings.ServiceMail;
    }

    /// <summary>
    /// The versions that have run, one line each ("version build") in the app's data folder; the
    /// current one is added on its first start.
    /// </summary>
    public class HostVersionTracking : IVersionTracking
    {
        private readonly List<AppVersionInfo> _history;
        private readonly bool _firstStartOfThisVersion;

        public HostVersionTracking(HostSettings settings)
        {
            var file = Path.Combine(settings.DataDirectory, "versions.txt");
            _history = File.Exists(file)
                ? File.ReadAllLines(file).Select(l => l.Split(' ')).Select(p => new AppVersionInfo { MajorMinorBuild = p[0], Build = p[1] }).ToList()
                : new List<AppVersionInfo>();
            CurrentVersion = new AppVersionInfo { MajorMinorBuild = settings.AppVersion, Build = settings.AppBuild };
            _firstStartOfThisVersion = !_history.Any(v => v.MajorMinorBuild == CurrentVersion.MajorMinorBuild && v.Build == CurrentVersion.Build);
            if (_firstStartOfThisVersion)
            {
                _history.Add(CurrentVersion);
                File.AppendAllLines(file, new[] { CurrentVersion.MajorMinorBuild + " " + CurrentVersion.Build });
            }
        }

        public AppVersionInfo CurrentVersion { get; }

        public AppVersionInfo FirstInstalledVersion => _history[0];

        public IEnumerable<string> GetPreviousInstalledVersions() => _history.Take(_history.Count - 1).Select(v => v.MajorMinorBuild);

        public IEnumerable<string> GetPreviousInstalledBuilds() => _history.Take(_history.Count - 1).Select(v => v.Build);

        public string VersionHistory => string.Join(", ", _history.Select(v => v.MajorMinorBuild));

        public bool ShouldShowWhatsNew() => _firstStartOfThisVersion;
    }

    /// <summary>The camera: it reads the code of the host's setting.</summary>
    public class HostScanner : IQRCodeScanner
    {
        private readonly HostSettings _settings;

        public HostScanner(HostSettings settings)
        {
            _settings = settings;
        }

        public bool UseFrontCamera { get; set; }

        public string BarcodeText { get; set; }

        public event Action OnQRCodeReceived;

        public void Cancel() => Console.WriteLine("(scanner closed)");

        public Task<string> ScanAsync()
        {
            Console.WriteLine("(scanner opened)");
            return Task.FromResult(_settings.ScanCode);
        }
    }

    /// <summary>The user allows the app the camera and the position.</summary>
    public class HostPermissions : TaltaVex.Device.Services.IPermissionService
    {
        public Task<Plugin.Permissions.Abstractions.PermissionStatus> CheckPermissionStatus(Plugin.Permissions.Abstractions.Permission permission) =>
            Task.FromResult(Plugin.Permissions.Abstractions.PermissionStatus.Granted);

        public Task<Dictionary<Plugin.Permissions.Abstractions.Permission, Plugin.Permissions.Abstractions.PermissionStatus>> RequestPermissionsAsync(params Plugin.Permissions.Abstractions.Permission[] permissions) =>
            Task.FromResult(permissions.ToDictionary(p => p, p => Plugin.Permissions.Abstractions.PermissionStatus.Granted));
    }

    /// <summary>The map application: it prints the route it was asked for.</summary>
    public class HostMaps : IMapsNavigation
    {
        public Task<bool> AskToUseLocationServices(bool askAgain) => Task.FromResult(true);

        public List<Xamarin.ExternalMaps.Abstraction.NavigationApplication> GetAvailableMapApplications(Xamarin.ExternalMaps.Abstraction.NavigationApplication preferred)
        {
            return new List<Xamarin.ExternalMaps.Abstraction.NavigationApplication> { preferred };
        }

        public Task NavigateTo(Position destination, Position? origin, Xamarin.ExternalMaps.Abstraction.NavigationMode mode, Xamarin.ExternalMaps.Abstraction.NavigationApplication application)
        {
            Console.WriteLine(FormattableString.Invariant($"(route in {application.Name} to {destination.Latitude},{destination.Longitude}") + (origin.HasValue ? FormattableString.Invariant($" from {origin.Value.Latitude},{origin.Value.Longitude}") : string.Empty) + ", " + mode + ")");
            return Task.CompletedTask;
        }
    }

    /// <summary>The PDF viewer: it prints the file it was asked to show, with its size.</summary>
    public class HostPdfOpener : IPdfOpener
    {
        public void OpenPdf(string path) => Console.WriteLine("(pdf " + Path.GetFileName(path) + ", " + new FileInfo(path).Length + " bytes)");
    }

    /// <summary>The video player: it prints the video it was asked to play.</summary>
    public class HostVideoPlayer : TaltaVex.Device.Services.IVideoPlayer
    {
        public void ShowVideo(string url) => Console.WriteLine("(video " + url + ")");
    }
}
