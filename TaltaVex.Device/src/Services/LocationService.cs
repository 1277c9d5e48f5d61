/*
 * Asks the device for a position and, when one comes back, keeps it in three places:
 * CurrentLatitudeLongitude, the cached store repository's Position, and the latitude and longitude
 * settings keys. When no position comes back, an exception is thrown and all three keep their
 * earlier values.
 */
using System;
using System.Threading.Tasks;
using TaltaVex.Device.Core.Device;
using TaltaVex.Device.Core.Repositories;
using TaltaVex.Device.Core.Storage;
using Xamarin.Forms.Maps;

namespace TaltaVex.Device.Services
{
    /// <summary>
    /// Gets the device's position and keeps it in the settings, where the store distances are
    /// reckoned from.
    /// </summary>
    public class LocationService : ILocationService
    {
        private readonly IDevice _device;
        private readonly IStorage _settings;
        private readonly CachedSalesChannelRepository _stores;

        public LocationService(IDevice device, Storage<SettingsItem> settings, CachedSalesChannelRepository stores)
        {
            _device = device;
            _settings = settings;
            _stores = stores;
        }

        /// <summary>
        /// Reports enabled without asking the device.
        /// </summary>
        public bool IsEnabled => true;

        public Position? CurrentLatitudeLongitude { get; private set; }

        public async Task UpdateLocation(object timeout)
        {
            var position = await _device.GetPositionAsync(1000, TimeSpan.FromSeconds(15));
            // The throw comes before any assignment, so a failed attempt never leaves the three
            // copies partly updated.
            if (!position.HasValue)
                throw new Exception("Geolocation Connection Timeout");
            CurrentLatitudeLongitude = position;
            // The repository reckons store distances from this value, so distances follow the
            // newest position.
            _stores.Position = position.Value;
            _settings.SetValue(StorageKey.DeviceLocationLatitude, position.Value.Latitude);
            _settings.SetValue(StorageKey.DeviceLocationLongitude, position.Value.Longitude);
        }
    }
}
