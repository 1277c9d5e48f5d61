using TaltaVex.Device.Core.Caching;
using TaltaVex.Device.Core.Model;
using TaltaVex.Device.Entities;
using TaltaVex.Device.Core.Device;
using TaltaVex.Device.Entities.Store;
using Xamarin.Forms.Maps;
using System.Runtime.CompilerServices;

namespace TaltaVex.Device.Core.Repositories
{
    public class CachedSalesChannelRepository
    {
        private readonly ISalesChannelRepository _salesChannelRepository;

        /// <summary>
        /// This key must stay distinct from the category cache key, or one cache would overwrite
        /// the other.
        /// </summary>
        private const string STORES_KEY = "salesChannels";

        private readonly Device.IDevice _device;

        private readonly ICacheProvider _cacheService;

        private StoresCacheItem _storesCacheItem;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CachedSalesChannelRepository(ISalesChannelRepository salesChannelRepository, ICacheProvider cacheProvider, IDevice device)
        {
            _salesChannelRepository = salesChannelRepository;
            _cacheService = cacheProvider;
            _device = device;
            // The stores cache is read once here, and later reads use this field rather than the
            // provider.
            _storesCacheItem = _cacheService.GetCachedObjectForKey<StoresCacheItem>(STORES_KEY);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Invalidate()
        {
        }

        public Position Position
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        /// <summary>
        /// Persists the in-memory stores item so the next construction can reload it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void StoreCacheObject()
        {
            _cacheService.StoreObject(STORES_KEY, _storesCacheItem);
        }
    }
}
