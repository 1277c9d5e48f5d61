/*
 * Turns each product query into one REST call on the injected client, building a relative path
 * from the article id and, where given, sales channel ids. Each method returns the client's task
 * as is, except the list refresh, which awaits it, and the single-channel stock lookup, which
 * reuses the multi-channel form and keeps its first entry. Reviews and questions are paged: the
 * caller passes back the next-page URL that came with the previous page. No state is changed after
 * construction.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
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

        public Task<ProductSearchResult> SearchProductsAsync(SearchParameters searchParams)
        {
            return _restClient.PostAsync<ProductSearchResult>("products/search", searchParams);
        }

        public Task<Product> Get(long articleId)
        {
            return _restClient.GetAsync<Product>("products/" + articleId);
        }

        public Task<Product> Get(long articleId, int salesChannelId)
        {
            // For article 100 and channel 3 the path is "products/100?salesChannelId=3".
            return _restClient.GetAsync<Product>("products/" + articleId + "?salesChannelId=" + salesChannelId);
        }

        /// <summary>
        /// The first page, or the page that the previous one named.
        /// </summary>
        public Task<TestFreaksReviews> GetReviews(long articleId, string nextPageUrl)
        {
            // A null or empty nextPageUrl requests the first page; otherwise that URL goes to the
            // client unchanged and articleId plays no part.
            return _restClient.GetAsync<TestFreaksReviews>(string.IsNullOrEmpty(nextPageUrl) ? "products/" + articleId + "/reviews" : nextPageUrl);
        }

        public Task<TestFreaksQuestions> GetQuestions(long articleId, string nextPageUrl)
        {
            // Paged the same way as reviews.
            return _restClient.GetAsync<TestFreaksQuestions>(string.IsNullOrEmpty(nextPageUrl) ? "products/" + articleId + "/questions" : nextPageUrl);
        }

        public async Task<IList<Product>> Refresh(IList<long> articleIds, int salesChannelId)
        {
            // Ids are joined with commas, so [12, 34] with channel 5 gives
            // "products?ids=12,34&salesChannelId=5"; an empty list leaves "ids=" with no value.
            return await _restClient.GetAsync<List<Product>>("products?ids=" + string.Join(",", articleIds) + "&salesChannelId=" + salesChannelId);
        }

        public Task<List<Product>> GetSpareparts(long articleId)
        {
            return _restClient.GetAsync<List<Product>>("products/" + articleId + "/spareparts");
        }

        public Task<List<Product>> GetAccessories(long articleId)
        {
            return _restClient.GetAsync<List<Product>>("products/" + articleId + "/accessories");
        }

        public Task<List<Product>> GetConsumableSupply(long articleId)
        {
            return _restClient.GetAsync<List<Product>>("products/" + articleId + "/consumables");
        }

        public Task<List<ShelfItem>> GetShelves(long articleId, int salesChannelId)
        {
            return _restClient.GetAsync<List<ShelfItem>>("products/" + articleId + "/shelves?salesChannelId=" + salesChannelId);
        }

        public async Task<ProductShelvesAndStock> GetShelvesAndStock(long articleId, int salesChannelId)
        {
            // Wraps the one channel in a list and keeps the first returned entry, which is null
            // when the returned list is empty.
            return (await GetShelvesAndStock(articleId, new List<int> { salesChannelId })).FirstOrDefault();
        }

        public Task<List<ProductShelvesAndStock>> GetShelvesAndStock(long articleId, List<int> salesChannelIds)
        {
            // Channels [1, 2] give "products/{id}/stock?salesChannelIds=1,2".
            return _restClient.GetAsync<List<ProductShelvesAndStock>>("products/" + articleId + "/stock?salesChannelIds=" + string.Join(",", salesChannelIds));
        }

        public Task<List<Product>> GetVariants(long articleId)
        {
            return _restClient.GetAsync<List<Product>>("products/" + articleId + "/variants");
        }
    }
}
