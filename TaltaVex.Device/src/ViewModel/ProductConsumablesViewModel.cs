/*
 * Loads the consumable supplies for a product and lets the user add the product to a wishlist. On
 * initialization the article's consumables are fetched. When a favorite store is stored, each
 * consumable is read again with that store's data before it enters Products. AddToWishList opens a
 * confirm dialog whose answer goes to OnListSelectionChosen, which works through WishlistHelper.
 * ProductDetail and Product must be set before use: loading reads the first, and the wishlist step
 * reads the second.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using TaltaVex.Device.Core;
using System.Collections.ObjectModel;
using TaltaVex.Device.Entities;
using TaltaVex.Device.Entities.Store;
using TaltaVex.Device.Model;
using TaltaVex.Device.Core.Repositories;
using TaltaVex.Device.Core.Storage;
using TaltaVex.Device.Core.Services;
using TaltaVex.Device.Helpers;
using Xamarin.Forms;
using Autofac;
using TaltaVex.Device.AppResources;
using TaltaVex.Device.Services;

namespace TaltaVex.Device.ViewModel
{
    public class ProductConsumablesViewModel : BaseViewModel, IProductTabViewModel
    {
        private readonly IProductRepository _productRepository;
        private readonly IWishListRepository _wishListRepo;
        /// <summary>
        /// Supplies the last used wishlist name and performs the add.
        /// </summary>
        private readonly WishlistHelper _wishlistHelper;
        private Product _product;
        private ProductDetail _productDetail;
        private ObservableCollection<Product> _products;
        private string _nextPageUrl;

        private readonly IStorage _settings;

        public ProductConsumablesViewModel()
        {
            _productRepository = _container.Resolve<IProductRepository>();
            _wishListRepo = _container.Resolve<IWishListRepository>();
            _settings = _container.Resolve<IStorage>();
            _wishlistHelper = new WishlistHelper();
            _products = new ObservableCollection<Product>();
            // The dialog's answer reaches OnListSelectionChosen through the Callback set in
            // AddToWishListConfirmOptions.
            AddToWishList = new Command(()=>_container.Resolve<IUserDialogService>().Confirm(AddToWishListConfirmOptions()));
        }

        protected override async Task OnInitializeAsync()
        {
            await ExecuteLoadProductDetailsCommand();
        }

        public Product Product
        {
            set { _product = value; }
        }

        public ProductDetail ProductDetail
        {
            set { _productDetail = value; }
        }

        public ObservableCollection<Product> Products
        {
            get { return _products; }
            set { _products = value; }
        }

        public string NextPageUrl
        {
            set { _nextPageUrl = value; }
        }

        /// <summary>
        /// Holds the last used list name after a declined dialog; it is set to null after a
        /// confirmed add.
        /// </summary>
        public string LastUsedWishlist { get; private set; }

        public Command AddToWishList { get; }
        /// <summary>
        /// Returns false when offline or when no results come back. Any other exception is logged
        /// and still returns true.
        /// </summary>
        private async Task<bool> ExecuteLoadProductDetailsCommand()
        {
            if (await InternetIsUnavailable())
                return false;

            // Marks the view model busy until it is disposed in finally, which also covers the
            // early return on an empty result.
            var productLoadingBusyIndicator = new Busy(this);

            try
            {
                // The selected store comes from storage; 0 when none is set, and then the
                // chain's prices are shown with no stock.
                var favoriteStoreId = _settings.GetValue<long>(StorageKey.FavoriteStoreId);

                // Consumables are looked up by the article id of ProductDetail.
                var result = await _productRepository.GetConsumableSupply(_productDetail.ArticleId);

                // A null or empty result leaves the current Products untouched, since Clear runs
                // only after this check.
                if (result == null || result.Count == 0)
                    return false;

                _products.Clear();

                // Items are fetched one after another. With a store id of 0, the listed items are
                // added as they are; with an id such as 12, each item costs one extra Get call,
                // with the long id cast to int.
                foreach (var item in result)
                {
                    // Each item is read again with the selected store's price and stock.
                    _products.Add(favoriteStoreId > 0 ? await _productRepository.Get(item.ArticleId, (int)favoriteStoreId) : item);
                }

                NextPageUrl = _nextPageUrl;
            }
            catch (Exception ex)
            {
                // Also catches a failure partway through the loop, which leaves Products with only
                // the items added so far.
                _logger?.LogExceptionWarning(ex);
            }
            finally
            {
                productLoadingBusyIndicator.Dispose();
            }

            return true;
        }

        private AlertOptions AddToWishListConfirmOptions()
        {
            return new AlertOptions
            {
                Title = LocalizationResources.Wishlist,
                Message = LocalizationResources.AddToWishList,
                OkText = LocalizationResources.OK,
                CancelText = LocalizationResources.Cancel,
                Callback = OnListSelectionChosen
            };
        }

        /// <summary>
        /// On confirm, the product is added to the wishlist last used, or to the default list if
        /// none is stored. On decline, only that name is remembered.
        /// </summary>
        private void OnListSelectionChosen(bool confirmed)
        {
            if (confirmed)
            {
                // Read from WishlistHelper at the moment the user confirms.
                var wishlistName = _wishlistHelper.LastUsedWishlist;

                if (string.IsNullOrEmpty(wishlistName))
                {
                    wishlistName = LocalizationResources.WishListDefault;
                }

                _wishlistHelper.AddToWishlist(_product, wishlistName);
                // Cleared after a successful add, so the property holds a name only after a
                // declined dialog.
                LastUsedWishlist = null;
                Toast.ShowInfoToast(LocalizationResources.AddedToShoppingList);


            }
            else
            {
                LastUsedWishlist = _wishlistHelper.LastUsedWishlist;

            }
        }
    }
}
