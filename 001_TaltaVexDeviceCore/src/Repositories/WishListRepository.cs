using TaltaVex.Device.Core.Constants;
using TaltaVex.Device.Core.Model;
using TaltaVex.Device.Core.Networking;
using TaltaVex.Device.Core.Storage;

namespace TaltaVex.Device.Core.Repositories
{
    public class WishListRepository : IWishListRepository
    {
        readonly IStorage _storage;
        readonly IRestClient _restClient;

        /// <summary>
        /// Autofac must resolve the concrete Storage&lt;StorageItem&gt; here, not just IStorage,
        /// although it is kept as IStorage.
        /// </summary>
        public WishListRepository(Storage<StorageItem> storage, IRestClient restClient)
        {
            _storage = storage;
            _restClient = restClient;
        }
    }
}
