using TaltaVex.Device.Core.Data;
using TaltaVex.Device.Core.Device;
using TaltaVex.Device.Core.Repositories;
using TaltaVex.Device.Entities.Store;




namespace TaltaVex.Device.Model
{
    /// <summary>
    /// Helper for loading stores.
    /// </summary>
    public class Stores : IStores
    {
        /// <summary>
        /// Never assigned by the constructor, so it stays null for every instance.
        /// </summary>
        private readonly IDevice _device;
        private readonly CachedSalesChannelRepository _cachedSalesChannelRepository;

        /// <summary>
        /// Creates new instance of stores
        /// </summary>
        public Stores(CachedSalesChannelRepository cachedSalesChannelRepository)
        {
            // The repository is stored as given; Invalidate dereferences it without a null check.
            _cachedSalesChannelRepository = cachedSalesChannelRepository;
        }

        /// <summary>
        /// Invalidates all store caches.
        /// </summary>
        public void Invalidate()
        {
            // Clears the cached sales channel data so the next read goes back to the source.
            _cachedSalesChannelRepository.Invalidate();
        }
    }
}
