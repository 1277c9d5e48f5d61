using System.Threading.Tasks;
using Autofac;
using TaltaVex.Device.Core.Data.Utils;
using TaltaVex.Device.Core.Repositories;
using TaltaVex.Device.Core.Services;
using TaltaVex.Device.Core.Storage;
using TaltaVex.Device.Entities;

namespace TaltaVex.Device.Helpers
{
    /// <summary>
    /// Adds a product to the favorites.
    /// </summary>
    public partial class WishlistHelper
    {
        /// <summary>
        /// Dependencies are injected through the constructor. The analytics service is stored but
        /// not used by the methods here.
        /// </summary>
        private IWishListRepository _wishListRepository;
        private IGoogleAnalyticsService _googleAnalyticsService;


        /// <summary>
        /// Initializes a new instance of the <see cref="TaltaVex.Device.Helpers.WishlistHelper"/> class.
        /// </summary>
        /// <param name="wishListRepository">Wish list repository.</param>
        /// <param name="googleAnalyticsService">Google analytics service.</param>
        public WishlistHelper(IWishListRepository wishListRepository, IGoogleAnalyticsService googleAnalyticsService)
        {
            _wishListRepository = wishListRepository;
            _googleAnalyticsService = googleAnalyticsService;
        }

        /// <summary>
        /// With the repository and analytics of the app's container.
        /// </summary>
        public WishlistHelper() : this(AppContainer.Container.Resolve<IWishListRepository>(), AppContainer.Container.Resolve<IGoogleAnalyticsService>())
        {
        }

        /// <summary>
        /// Sets the active wishlist.
        /// </summary>
        /// <param name="name">The name of the wishlist.</param>
        public void SetActiveWishlist(string name)
        {
            // Lists are known by their names.
            SettingsManager.SetValue<string>(SettingsManager.Keys.WishlistActiveWishlist, name);
        }

        /// <summary>
        /// The wish list that products were last added to; null when there is none.
        /// </summary>
        public string LastUsedWishlist => SettingsManager.GetValueOrDefault<string>(SettingsManager.Keys.WishlistActiveWishlist, null);

        /// <summary>
        /// Adds the product to the named list, or to the one last used; false when there is
        /// neither.
        /// </summary>
        public async Task<bool> AddToWishlist(Product product, string name)
        {
            name = name ?? LastUsedWishlist;
            if (name == null)
                return false;
            await _wishListRepository.AddOrUpdateWishList(new WishListItem { ArtId = product.ArticleId, Name = product.Name, Price = product.Price, Quantity = 1 }, name);
            SetActiveWishlist(name);
            product.IsInWishlist = true;
            return true;
        }

        /// <summary>
        /// A search for the value and type with no filter, priced for the favourite store.
        /// </summary>
        public SearchParameters CreateRequest(string value, SearchType type)
        {
            return new SearchParameters { Value = value, Type = type, SalesChannelId = (int)SettingsManager.GetValueOrDefault<long>(StorageKey.FavoriteStoreId, 0) };
        }

        public void SetDefaultActiveWishlist()
        {
            // If there is no main list set, set it to the active one.
            if (SettingsManager.GetValueOrDefault<string>(SettingsManager.Keys.WishlistMainWishlist, null) == null)
            {
                string active = SettingsManager.GetValueOrDefault<string>(SettingsManager.Keys.WishlistActiveWishlist, null);
                // If neither a main nor an active list exists, nothing is stored.
                if (!string.IsNullOrEmpty(active))
                {
                    SettingsManager.SetValue(SettingsManager.Keys.WishlistMainWishlist, active);
                }
            }
            else
            {
                // A main list already exists, so a missing active list is filled in from the main
                // one.
                if (SettingsManager.GetValueOrDefault<string>(SettingsManager.Keys.WishlistActiveWishlist, null) == null)
                    SettingsManager.SetValue(SettingsManager.Keys.WishlistActiveWishlist, SettingsManager.GetValueOrDefault<string>(SettingsManager.Keys.WishlistMainWishlist, null));
            }
        }

    }
}
