using TaltaVex.Device.Core.Device;
using TaltaVex.Device.Core.Networking;
using TaltaVex.Device.Entities;
using TaltaVex.Device.Entities.RatingAndReviews;

namespace TaltaVex.Device.Core.Repositories
{
    public class ProductRepository : IProductRepository
    {
        readonly IDevice _device;
        readonly IRestClient _restClient;

        /// <summary>
        /// Both dependencies are stored without checks, so a null argument is kept as is and fails
        /// only when later used.
        /// </summary>
        public ProductRepository(IDevice device, IRestClient restClient)
        {
            _device = device;
            _restClient = restClient;
        }
    }
}
