using System;
using System.Threading.Tasks;
using Xamarin.Forms.Maps;

namespace TaltaVex.Device.Core.Device
{
    /// <summary>
    /// The platform's device services: position, scanner, versions and links.
    /// </summary>
    public interface IDevice
    {
        /// <summary>Raised when a new position is known.</summary>
        event EventHandler<EventArgs> DevicePositionChanged;

        /// <summary>Gets a position fix within the timeout, or null when none was had.</summary>
        Task<Position?> GetPositionAsync(int desiredAccuracy, TimeSpan timeout);

        /// <summary>Distance in metres from the last known position to the given point.</summary>
        double GetDistanceToDevice(string name, double latitude, double longitude);

        /// <summary>Opens the platform's barcode scanner.</summary>
        Task ShowScanner();

        /// <summary>The app's version, as the store shows it ("1.2.0").</summary>
        string GetAppDisplayVersion();

        /// <summary>The app's build number.</summary>
        string GetAppBuild();

        /// <summary>Hands an address (tel:, mailto:, http:) to the platform to open.</summary>
        Task OpenUrlInApp(string url);

        /// <summary>A picture of what the screen shows.</summary>
        Task<byte[]> TakeScreenshot();

        /// <summary>A Swedish phone number ("08-123 45 00") in the form that follows "+46".</summary>
        string ParseNoneSwedishPhoneNumber(string phoneNumber);

        Task<Plugin.Permissions.Abstractions.PermissionStatus> HasPermissionToAccessLocation();

        Task<Plugin.Permissions.Abstractions.PermissionStatus> RequestPermissionToAccessLocation();
    }
}
