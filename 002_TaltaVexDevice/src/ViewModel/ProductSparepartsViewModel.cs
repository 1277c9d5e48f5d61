using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using TaltaVex.Device.Core.Repositories;
using TaltaVex.Device.Entities;
using TaltaVex.Device.Helpers;
using TaltaVex.Device.Model;
using Xamarin.Forms;
using TaltaVex.Device.Localization;

namespace TaltaVex.Device.ViewModel
{
	public class ProductSparepartsViewModel:BaseViewModel
	{
        readonly IProductRepository _productRepository;
        readonly IWishListRepository _wishListRepo;
        readonly WishlistHelper _wishlistHelper;

        private Product _product;
        public Product Product
        {
            set { _product = value; }
        }

        private ProductDetail _productDetail;
        public ProductDetail ProductDetail
        {
            set { _productDetail = value; }
        }

        public ProductSparepartsViewModel()
		{
            _wishlistHelper = CreateWishListHelper();
            _wishListRepo = CreateWishListRepository();       
		}

        public string LastUsedWishlist { get { return WishlistHelper.LastWishListUserUsed; } }

        private ObservableCollection<Product> _products;
		public ObservableCollection<Product> Products
		{
			set { _products = value; }
		}

        string _nextPageUrl;
        public string NextPageUrl
        {
            set { _nextPageUrl = value; }
        }

        async Task<bool> LoadMore() 
        {
            Busy busy = Busy.SetBusy();

            System.Collections.Generic.List<Product> t;

            // When a detail is set, its article number drives an accessories lookup.
            if (_productDetail != null)
                t= await _productRepository.GetProductAccessories(_productDetail.PrimaryArticleNumber);

            else 
                t= await _productRepository.GetProductSpareparts(_products[0].PrimaryArticleNumber, _nextPageUrl);

            busy.Hide();

            return true;
        }

        public Command AddToWishList
        {
            get
            {
                return new Command(obj =>                
                {
                    // A null or whitespace last-used list counts as no list chosen. In that case
                    // this command only sets the amount and adds nothing.
                    if (string.IsNullOrWhiteSpace(LastUsedWishlist))
                    {
                        // The amount is set to 1 only for a product that has an article number.
                        if (_product != null && _product.ProductPrimaryArticleNumber != null)
                            _product.WishlistAmount = 1;
                    }

                    else
                    {
                        DoAddToWishList();
                    }
                });
            }
        }

        /// <summary>
        /// As async void, this lets exceptions escape the command rather than return to its caller.
        /// </summary>
        private async void DoAddToWishList()
        {          
            if (_product == null && _productDetail == null && _products == null)
            {
                Toasts.Forms.Plugin.Abstractions.ToastNotification.Notify(new Toasts.Forms.Plugin.Abstractions.ToastOptions()
                {
                    MessageOptions = new Toasts.Forms.Plugin.Abstractions.MessageOptions()
                    {
                        Message = AppResources.ProductAccessoriesVM_WishListError
                    }
                });

                return;
            }

            // Store is preferred, and PopupStore is used only when Store is null.
            var store = Store ?? PopupStore;

            // The item is picked in order: product, then detail, then the first listed product.
            await WishlistFactory.AddToWishlistWithHandle(_wishListRepo, store, _product ?? _productDetail ?? _products[0], LastUsedWishlist);

            // Selection state is reset after each add, so the next add needs new input.
            _product = null;
            _productDetail = null;            
            _products = null;
        }
	}
}
