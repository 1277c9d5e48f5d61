using System.Threading.Tasks;
using Xamarin.Forms.Maps;

namespace TaltaVex.Device.Core.Device
{
    /// <summary>
    /// The device's position, as the app last had it.
    /// </summary>
    public interface ILocationService
    {
        /// <summary>Whether the device can tell its position.</summary>
        bool IsEnabled { get; }

        /// <summary>The position last had, or null.</summary>
        Position? CurrentLatitudeLongitude { get; }

        /// <summary>
        /// Gets a fix and keeps it; throws "Geolocation Connection Timeout" when none comes.
        /// </summary>
        Task UpdateLocation(object timeout);
    }
}
