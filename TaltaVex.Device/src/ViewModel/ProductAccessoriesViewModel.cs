/*
 * Backs a product tab that lists accessories and adds a product to a wish list. Initialization
 * loads the list once. It asks the repository for the accessories of the product detail's article,
 * or else of the first listed product, and replaces Products with the result. The add command
 * opens the popup supplied through ShowPopupAddToWishlist when no last-used list name exists, and
 * otherwise adds directly to that list. The popup path clears the detail and the list; the direct
 * path clears all three product fields once the add completes.
 */
using System;
using TaltaVex.Device.Model;
using System.Threading.Tasks;
using TaltaVex.Device.Core.Repositories;
using System.Collections.ObjectModel;
using TaltaVex.Device.Entities;
using System.Windows.Input;
using Xamarin.Forms;
using TaltaVex.Device.Helpers;
using Autofac;

namespace TaltaVex.Device.ViewModel
{
    public class ProductAccessoriesViewModel : BaseViewModel, IProductTabViewModel
    {
        readonly IProductRepository _productRepository;
        readonly IWishListRepository _wishListRepo;
        /// <summary>
        /// Created here rather than resolved from the container; it supplies both the last-used
        /// list name and the add itself.
        /// </summary>
        readonly WishlistHelper _wishlistHelper;

        public ProductAccessoriesViewModel()
        {
            _wishlistHelper = new WishlistHelper();
            _wishListRepo = _container.Resolve<IWishListRepository>();
            _productRepository = _container.Resolve<IProductRepository>();
        }

        protected override async Task OnInitializeAsync()
        {
            await LoadMore();
        }

        /// <summary>Whether the add-to-wish-list popup has been opened.</summary>
        public bool IsPopupShown { get; set; }

        /// <summary>
        /// Read from the helper on every access, so each command run decides on the current value.
        /// </summary>
        public string LastUsedWishlist { get { return _wishlistHelper.LastUsedWishlist; } }

        private Action _showPopupAddToWishlist;
        public ICommand PopupAddToWishlistCommand
        {
            // A new Command is built on each get; running it invokes the action given to
            // ShowPopupAddToWishlist, which must be set first or the call throws
            // NullReferenceException.
            get { return new Command(obj => _showPopupAddToWishlist()); }
        }

        public Action ShowPopupAddToWishlist
        {
            set
            {
                _showPopupAddToWishlist = value;
            }
        }

        private ProductDetail _productDetail;
        public ProductDetail ProductDetail
        {
            set { _productDetail = value; }
        }


        Product _product;
        /// <summary>
        /// Write-only, like ProductDetail and NextPageUrl; the owner sets these and the class reads
        /// the fields.
        /// </summary>
        public Product Product
        {
            set { _product = value; }
        }

        private ObservableCollection<Product> _products;
        public ObservableCollection<Product> Products
        {
            get { return _products; }
            set { _products = value; }
        }

        string _nextPageUrl;
        public string NextPageUrl
        {
            set { _nextPageUrl = value; }
        }

        /// <summary>
        /// The source is chosen by state: the product detail first, then the first listed product
        /// with the stored next page URL, and otherwise none.
        /// </summary>
        async Task<bool> LoadMore()
        {
            // The busy indicator stays up until whichever request was chosen returns or fails.
            using Busy busy = Busy.SetBusy();

            System.Collections.Generic.List<Product> accessories;

            // With a detail of article "A1" set, accessories of "A1" are fetched even if Products
            // already holds items; an empty list gives an empty result without a request.
            if (_productDetail != null)
                accessories = await _productRepository.GetAccessories(_productDetail.ArticleId);

            else if (_products != null && _products.Count > 0)
                accessories = await _productRepository.GetAccessories(_products[0].ArticleId);

            else
                accessories = new System.Collections.Generic.List<Product>();

            // After this, _products holds the accessories, so a later load with no detail would
            // ask for the accessories of the first accessory.
            Products = new ObservableCollection<Product>(accessories);
            OnPropertyChanged(nameof(Products));

            return true;
        }

        void AddToWishlistPopup()
        {
            // This class never resets the flag, so the popup opens at most once per instance
            // unless another caller clears IsPopupShown.
            if (!IsPopupShown)
            {
                IsPopupShown = true;
                // With both cleared, a later direct add can only use _product, and DoAddToWishList
                // shows the toast if that is null too.
                _productDetail = null;
                _products = null;
                _showPopupAddToWishlist();
            }
        }

        public Command AddToWishList
        {
            get
            {
                return new Command(obj =>
                {
                    if (string.IsNullOrWhiteSpace(LastUsedWishlist))
                    {
                        // Only a product with a product number gets an amount of 1 before the
                        // popup opens.
                        if (_product != null && _product.ProductNumber != null)
                            _product.WishlistAmount = 1;

                        AddToWishlistPopup();
                    }

                    else
                    {
                        DoAddToWishList();
                    }
                });
            }
        }



        private async void DoAddToWishList()
        {
            // With nothing to add, the user sees a toast using the OfflineHeader text and the
            // helper is not called.
            if (_product == null && _productDetail == null && (_products == null || _products.Count == 0))
            {
                Toasts.Forms.Plugin.Abstractions.ToastNotification.Notify(new Toasts.Forms.Plugin.Abstractions.ToastOptions()
                {
                    MessageOptions = new Toasts.Forms.Plugin.Abstractions.MessageOptions()
                    {
                        Message = AppResources.LocalizationResources.OfflineHeader
                    }
                });

                return;
            }

            // The item is picked in order: product, then detail, then the first listed product.
            // The list is indexed only when the other two are null, and then it holds an item.
            await _wishlistHelper.AddToWishlist(_product ?? _productDetail?.Product ?? _products[0], LastUsedWishlist);

            // Cleared only after the add completes, so the next add needs fresh product state.
            _product = null;
            _productDetail = null;            
            _products = null;
        }
    }
}
