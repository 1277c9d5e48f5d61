using System.Collections.Generic;
using System.Threading.Tasks;
using TaltaVex.Device.Entities;
using TaltaVex.Device.Entities.RatingAndReviews;

namespace TaltaVex.Device.Core.Repositories
{
    /// <summary>
    /// Agent for handling API with products.
    /// </summary>
    public interface IProductRepository
    {
        /// <summary>
        /// Search for products from model object .
        /// </summary>
        /// <param name="searchParams">Search criterias.</param>
        /// <returns>Serialized result.</returns>
        Task<ProductSearchResult> SearchProductsAsync(SearchParameters searchParams);

        /// <summary>
        /// Get product from it's article id (unique product identfier).
        /// </summary>
        /// <param name="articleId">Product identifier.</param>
        /// <returns>A <see cref="Task{T}"/> of <see cref="Product"/>.</returns>
        Task<Product> Get(long articleId);

        /// <summary>
        /// Get product from it's salesChannelId and article id's ( unique product identfier together)
        /// </summary>
        /// <param name="articleId">Product identifier.</param>
        /// <param name="salesChannelId">Spesific selchannelid</param>
        /// <returns>A <see cref="Task{T}"/> of <see cref="Product"/>.</returns>
        Task<Product> Get(long articleId, int salesChannelId);

        /// <summary>
        /// Gets reviews for a product.
        /// </summary>
        /// <param name="articleId"></param>
        /// <param name="nextPageUrl"></param>
        /// <returns></returns>
        Task<TestFreaksReviews> GetReviews(long articleId, string nextPageUrl);

        /// <summary>
        /// Gets questions for a product.
        /// </summary>
        /// <param name="articleId"></param>
        /// <param name="nextPageUrl"></param>
        /// <returns></returns>
        Task<TestFreaksQuestions> GetQuestions(long articleId, string nextPageUrl);

        /// <summary>
        /// Refresh products from WebServer
        /// </summary>
        /// <returns>A <see cref="Task{T}"/> of <see cref="IList{Product}"/>.</returns>
        Task<IList<Product>> Refresh(IList<long> articleIds, int salesChannelId);

        /// <summary>
        /// Get spareparts from it's article id(unique product identifier).
        /// </summary>
        /// <param name="articleId">product identifier.</param>
        /// <returns>A <see cref="Task{Product}"/> of a list of <see cref="List{Product}"/> representing spareparts.</returns>
        Task<List<Product>> GetSpareparts(long articleId);

        /// <summary>
        /// Gets a list of accessories for a product.
        /// </summary>
        /// <param name="articleId">The product's article id.</param>
        /// <returns><see cref="List{Product}"/> representing accessories.</returns>
        Task<List<Product>> GetAccessories(long articleId);

        /// <summary>
        /// Gets a list of consumablesupply (förbukningsvara) based on the articleid.
        /// </summary>
        /// <param name="articleId"></param>
        /// <returns></returns>
        Task<List<Product>> GetConsumableSupply(long articleId);

        /// <summary>
        /// Get shelves from a a certain product.
        /// </summary>
        /// <param name="articleId">Product identifier.</param>
        /// <param name="salesChannelId">Sales channel identifier (represents store).</param>
        /// <returns>A <see cref="Task"/> of a list of <see cref="ShelfItem"/> for a product.</returns>
        Task<List<ShelfItem>> GetShelves(long articleId, int salesChannelId);

        ///<summary>
        ///A method to retrieve shelves and stock in a single call
        ///</summary>
        ///<param name="articleId">Product article id to look for</param>
        /// <param name="salesChannelId">Channel id of the store to search for products at.</param>
        /// <returns></returns>
        Task<ProductShelvesAndStock> GetShelvesAndStock(long articleId, int salesChannelId);

        /// <summary>
        /// Get Shelves And Stock by article id and list of salesChannelIds
        /// </summary>
        /// <param name="articleId"></param>
        /// <param name="salesChannelIds">List of sales channel ids</param>
        /// <returns></returns>
        Task<List<ProductShelvesAndStock>> GetShelvesAndStock(long articleId, List<int> salesChannelIds);
        
        /// <summary>
        /// Get variants of a product.
        /// </summary>
        /// <param name="articleId">ArticleId for the main product we want to search for.</param>
        /// <returns>A <see cref="Task"/> of a list of a <see cref="List{Product}"/> representing variants.</returns>
        Task<List<Product>> GetVariants(long articleId);
    }
}
