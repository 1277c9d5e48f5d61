/*
 * Caches the store list in memory and under its own provider key, fetching again when the UI
 * language changes. An optional position, set through a write-only property, makes GetAll give
 * each store a truncated whole-number distance from it. GetById and GetNearestStore search the
 * list GetAll returns, so they can trigger the same fetch.
 */
using TaltaVex.Device.Core.Caching;
using TaltaVex.Device.Core.Model;
using TaltaVex.Device.Entities;
using TaltaVex.Device.Core.Device;
using TaltaVex.Device.Entities.Store;
using Xamarin.Forms.Maps;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;

namespace TaltaVex.Device.Core.Repositories
{
    public class CachedSalesChannelRepository
    {
        private readonly ISalesChannelRepository _salesChannelRepository;

        private const string STORES_KEY = "salesChannels";

        private readonly Device.IDevice _device;

        private readonly ICacheProvider _cacheService;

        private StoresCacheItem _storesCacheItem;

        /// <summary>
        /// Null until Position is set; while null, GetAll leaves each store's Distance as it was.
        /// </summary>
        private Position? _position;

        public CachedSalesChannelRepository(ISalesChannelRepository salesChannelRepository, ICacheProvider cacheProvider, IDevice device)
        {
            _salesChannelRepository = salesChannelRepository;
            _cacheService = cacheProvider;
            _device = device;
            _storesCacheItem = _cacheService.GetCachedObjectForKey<StoresCacheItem>(STORES_KEY);
        }

        public void Invalidate()
        {
            _storesCacheItem = null;
            StoreCacheObject();
        }

        public Position Position
        {
            set { _position = value; }
        }

        /// <summary>
        /// The stores from the cache, fetched again when the cache is empty or holds another
        /// language; each carries its distance from the last position set.
        /// </summary>
        public async Task<List<SalesChannel>> GetAll()
        {
            var languageId = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
            if (_storesCacheItem == null || _storesCacheItem.LanguageId != languageId)
            {
                var salesChannels = await _salesChannelRepository.GetAllAsync(languageId);
                _storesCacheItem = new StoresCacheItem { LanguageId = languageId, SalesChannels = salesChannels.ToList() };
                StoreCacheObject();
            }

            var stores = _storesCacheItem.SalesChannels;
            if (_position.HasValue)
            {
                // Distances are written onto the cached objects themselves and go to the provider
                // with the next store of the list; the int cast truncates, so 152.9 becomes 152.
                foreach (var store in stores)
                    store.Distance = (int)_position.Value.GetDistanceTo(new Position(store.Latitude, store.Longitude));
            }
            return stores;
        }

        public async Task<SalesChannel> GetById(int id)
        {
            // Null when no store has that id.
            return (await GetAll()).FirstOrDefault(s => s.Id == id);
        }

        /// <summary>The store nearest the point, or null when none lies within the radius in metres.</summary>
        public async Task<SalesChannel> GetNearestStore(double latitude, double longitude, int radius)
        {
            var here = new Position(latitude, longitude);
            // Measures from the given point, not from the set position; a store exactly at the
            // radius counts, and ties keep list order because OrderBy is stable.
            return (await GetAll())
                .Select(s => new { Store = s, Distance = here.GetDistanceTo(new Position(s.Latitude, s.Longitude)) })
                .Where(s => s.Distance <= radius)
                .OrderBy(s => s.Distance)
                .Select(s => s.Store)
                .FirstOrDefault();
        }

        private void StoreCacheObject()
        {
            _cacheService.StoreObject(STORES_KEY, _storesCacheItem);
        }
    }
}
