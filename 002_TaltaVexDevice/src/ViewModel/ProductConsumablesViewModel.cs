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
using TaltaVex.Device.Core.Resources;
using TaltaVex.Device.Helpers;
using TaltaVex.Device.Core.i18n;
using Xamarin.Forms;
using Autofac;

namespace TaltaVex.Device.ViewModel
{
    /// <summary>
    /// Loads the consumable products of the current product together with the selected store's
    /// stock and prices, and handles adding to a wishlist.
    /// </summary>
    public class ProductConsumablesViewModel : BaseViewModel
    {
        private readonly IProductRepository _productRepository;
        private readonly IWishListRepository _wishListRepo;
        private readonly WishlistHelper _wishlistHelper;
        private Product _product;
        private ProductDetail _productDetail;
        private ObservableCollection<Product> _products;
        private string _comsumableNextPageUrl;

        public ProductConsumablesViewModel()
        {

            AddToWishList = new Command(()=>Container.GetInstance<IUserDialogService>().Confirm(AddToWishListConfirmOptions()));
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
            set { _products = value; }
        }

        public string NextPageUrl
        {
            set { _comsumableNextPageUrl = value; }
        }

        public string LastUsedWishlist { get; private set; }

        public Command AddToWishList { get; }
        /// <summary>
        /// Returns false when offline, when there is no consumables URL, or when no results come
        /// back. Any other exception is logged and still returns true.
        /// </summary>
        private async Task<bool> ExecuteLoadProductDetailsCommand()
        {
            if (await InternetIsUnavailable())
                return false;

            var productLoadingBusyIndicator = new Busy(this);

            try
            {
                var languages = Container.Factory.Resolve<IStorage>().GetValue<AppLanguageVersion>(Constants.AppLanguageSettings);
                // The selected store comes from storage. If none is set, reading its key throws
                // and is caught below.
                var storeInfo = Container.Factory.Resolve<IStorage>().GetValue<SalesChannel>(Constants.StoreSettings);

                var url = _productDetail.Product.productRelated.ConsumableProductUrl;

                if (string.IsNullOrEmpty(url))
                    return false;

                // The base URL is extended with the page limit and an offset of zero, so only the
                // first page is loaded.
                _comsumableNextPageUrl = string.Concat(
                    url, Constants.ConsumableProductLimit,
                    Constants.Offset, Constants.NumberZero
                );

                Debug.Trace(TraceLevel.Info, $"TaltaVex.Device.Client.ProductConsumablesViewModel.ExecuteLoadProductDetailsCommand: Search consumable products {_comsumableNextPageUrl}");

                var languagestring = $"&languages={languages}";
                var storestring = $"&stores={storeInfo.Key}";
                var utstring = $"&utstring={Constants.Utstring}";
                
                var consumableProductUrl=string.Concat(_comsumableNextPageUrl, languagestring, storestring,utstring);
                var result = await _productRepository.Get(consumableProductUrl);

                if (result == null || result.list.Count == 0)
                    return false;

                // The list is cleared only after a non-empty result, so a failed fetch keeps the
                // products already shown.
                _products.Clear();

                var prices = new PriceItems();

                foreach (var item in result.list)
                {
                    //Check stock
                    var stock = await _productRepository.GetStock(item.internalItemCode);

                    prices = new PriceItems();

                    // Each item's prices are replaced for every store in its stock list, so the
                    // last store visited decides the final values. Only the stock entry for the
                    // selected store sets outOfStock.
                    foreach (var store in stock)
                    {
                        if (store.storeCode != null && store.storeCode.Equals(storeInfo.Key))
                        {
                            // Only an exact "0" counts as out of stock. A missing count leaves the
                            // item in stock.
                            item.outOfStock = store.noOfPhysicalItems != null && store.noOfPhysicalItems.Equals("0");
                        }

                        // The list is shared with the stock entry, not copied, so the RemoveAll
                        // calls below also change store.prices.
                        prices.Items = store.prices;

                        //remove if NET price null
                        prices.Items.RemoveAll(pi => pi.priceType.Equals(Constants.PriceTypeNET) && pi.value == null);
                        //remove duplicates
                        prices.Items.RemoveAll(pi => pi.priceType.Equals(Constants.PriceTypeCLP) || pi.priceType.Equals(Constants.PriceTypeAL2));
                        //Checks maximum price
                        item.storeSalesPrice = Helper.PricesMaximum(prices);

                        //remove if UK || NO && USD stock is null
                        prices.Items.RemoveAll(pi => pi.value == null && languages.Equals(AppLanguageVersion.EnglishUK) || languages.Equals(AppLanguageVersion.NorwayBokmal) && pi.value == null);

                        //remove if sales and price and no UK && USD stock 
                        prices.Items.RemoveAll(pi => (pi.priceType.Equals(Constants.PriceTypeSAL) || pi.priceType.Equals(Constants.PriceTypePRI)) && pi.value == null);

                        item.prices = prices;

                        // Because of the shared list, this also sees the entries removed above, so
                        // it can be true even when the store sent prices.
                        if (store.prices.Count == 0)
                        {
                            //Checks maximum price
                            item.storeSalesPrice = Helper.PricesMaximum(item.prices);
                        }
                    }

                    _products.Add(item);
                }

                NextPageUrl = _comsumableNextPageUrl;
            }
            catch (Exception ex)
            {
                Debug.Trace(TraceLevel.Error, $"TaltaVex.Device.ViewModel.ProductConsumablesViewModel.ExecuteLoadProductDetailsCommand: {ex}");
            }
            finally
            {
                // Disposed in finally, so the busy state ends on every path, including early
                // returns.
                productLoadingBusyIndicator.Dispose();
            }

            return true;
        }

        private DialogOptions AddToWishListConfirmOptions()
        {
            var t = Container.Factory.Resolve<ITranslator>();

            var confirmOptions = new AlertOptions
            {
                Title = t.Translate(TextResources.MoreInfoFavorites,App.AppLanguage),
                Message = t.Translate(TextResources.AddToFavorites, App.AppLanguage),
                OkText = t.Translate(TextResources.Yes, App.AppLanguage),
                CancelText = t.Translate(TextResources.No,App.AppLanguage),
                Callback = OnListSelectionChosen
            };

            return confirmOptions;
        }

        /// <summary>
        /// On confirm, the product is added to the wishlist last used for the current language, or
        /// to the default group if none is stored. On decline, only that id is remembered.
        /// </summary>
        private void OnListSelectionChosen(bool confirmed)
        {
            if (confirmed)
            {
                var lang = Container.Factory.Resolve<IStorage>().GetValue<AppLanguageVersion>(Constants.AppLanguageSettings);
                // The stored key is per language: the last-wishlist key with the language
                // appended.
                var id1 = Container.Factory.Resolve<IStorage>().GetValue<string>(Constants.LastWishlistUid + lang);

                if (string.IsNullOrEmpty(id1))
                {
                    var defaultWishlistGroup = _wishListRepo.GetDefaultWishlistGroup();
                    id1 = defaultWishlistGroup.Uid;
                }

                _wishlistHelper.AddProductToWishlist(id1, _product);
                LastUsedWishlist = null;
                Container.Factory.Resolve<IToastService>().ShortAlert(TextResources.Added);


            }
            else
            {
                var lang = Container.Factory.Resolve<IStorage>().GetValue<AppLanguageVersion>(Constants.AppLanguageSettings);
                var id1 = Container.Factory.Resolve<IStorage>().GetValue<string>(Constants.LastWishlistUid + lang);

                LastUsedWishlist = id1;

            }
        }
    }
}
