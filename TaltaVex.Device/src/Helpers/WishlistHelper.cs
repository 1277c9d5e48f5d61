using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using TaltaVex.Device.AppResources;
using TaltaVex.Device.Extensions;
using TaltaVex.Device.Views;
using TaltaVex.Device.Core.Data.Utils;
using TaltaVex.Device.Core.Repositories;
using TaltaVex.Device.Core.Services;
using TaltaVex.Device.Core.Services.GoogleAnalytics;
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
        /// Dependencies are injected through the constructor. The analytics service is told of
        /// the items that a refresh removes.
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
        /// Adds the product to the named list, or to the one last used; when there is neither,
        /// the user chooses or creates a list to add it to.
        /// </summary>
        public async Task<bool> AddToWishlist(Product product, string name)
        {
            name = name ?? LastUsedWishlist;
            if (name == null)
            {
                await RootView.Current.Detail.Navigation.PushAsync(new SelectWishlistView(product));
                return false;
            }
            if (!await AddToWishlist(product.ToWishListItem(), name))
                return false;
            product.IsInWishlist = true;
            return true;
        }

        /// <summary>
        /// Adds the item to the named list, which becomes the one last used. An article that is
        /// on the list already is not added twice: the user is told that it is there.
        /// </summary>
        public async Task<bool> AddToWishlist(WishListItem item, string name)
        {
            var items = await _wishListRepository.GetWishListAsync(name);
            if (items != null && items.Any(i => i.ArtId == item.ArtId))
            {
                Toast.ShowInfoToast(LocalizationResources.AddedToShoppingList);
                return false;
            }
            await _wishListRepository.AddOrUpdateWishList(item, name);
            SetActiveWishlist(name);
            return true;
        }

        /// <summary>
        /// Creates an empty list of that name and makes it the one last used; false when a list
        /// has the name already.
        /// </summary>
        public async Task<bool> AddNewWishlist(string name)
        {
            if (await _wishListRepository.CheckIfWishListExist(name))
                return false;
            await _wishListRepository.AddOrUpdateWishList(null, name);
            SetActiveWishlist(name);
            return true;
        }

        /// <summary>
        /// Keeps a shared list's products under the name it was given, with those a list of that
        /// name holds already.
        /// </summary>
        public async Task AddShoppingListFromSharedShoppinglist(ShareShoppingList list, List<Product> products)
        {
            await _wishListRepository.AddOrUpdateWishList(null, list.Name);
            foreach (var product in products)
                await _wishListRepository.AddOrUpdateWishList(product.ToWishListItem(), list.Name);
            SetActiveWishlist(list.Name);
        }

        /// <summary>
        /// Updates the list's items from the server, priced for the favourite store, and removes
        /// the items that the server no longer sells.
        /// </summary>
        public async Task Refresh(string name)
        {
            var items = await _wishListRepository.GetWishListAsync(name);
            if (items == null || items.Count == 0)
                return;
            var store = (int)SettingsManager.GetValueOrDefault<long>(StorageKey.FavoriteStoreId, 0);
            var products = await AppContainer.Container.Resolve<IProductRepository>().Refresh(items.Select(i => i.ArtId).ToList(), store);
            foreach (var item in items)
            {
                var product = products.FirstOrDefault(p => p.ArticleId == item.ArtId);
                if (product == null)
                {
                    _googleAnalyticsService?.TrackEvent(GAEventCategory.Wishlist, "Wishlist_Unavailable", item.ArtId.ToString());
                    await _wishListRepository.DeleteFromWishList(item, name);
                    continue;
                }
                item.Name = product.Name;
                item.Price = product.Price;
                await _wishListRepository.AddOrUpdateWishList(item, name);
            }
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
