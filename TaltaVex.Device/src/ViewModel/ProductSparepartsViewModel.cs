/*
 * Backs a spare parts tab. Initialization loads the spare parts for the detail's article, or else
 * for the first listed product, and replaces Products with the result. A row's add action sets
 * Product and runs AddToWishList. With no last-used list name, the helper is called with a null
 * list name. Otherwise DoAddToWishList adds to the last-used list and then clears all product
 * state.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using TaltaVex.Device.Core.Repositories;
using TaltaVex.Device.Entities;
using TaltaVex.Device.Helpers;
using TaltaVex.Device.Model;
using Xamarin.Forms;
using Autofac;
using TaltaVex.Device.Controls;

namespace TaltaVex.Device.ViewModel
{
	public class ProductSparepartsViewModel:BaseViewModel, IProductTabViewModel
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
            _wishlistHelper = new WishlistHelper();
            _wishListRepo = _container.Resolve<IWishListRepository>();
            _productRepository = _container.Resolve<IProductRepository>();       
		}

        protected override async Task OnInitializeAsync()
        {
            await LoadMore();
        }

        /// <summary>Adds the product of a row to the wish list last used.</summary>
        public void AddToShoppingList(ProductEventArgs e)
        {
            // Product must be set before the command runs, because the command reads _product
            // rather than its argument.
            Product = e.Product;
            AddToWishList.Execute(null);
        }

        public string LastUsedWishlist { get { return _wishlistHelper.LastUsedWishlist; } }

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
        /// When no detail is set, Products must hold at least one item, since its first element
        /// supplies the article id.
        /// </summary>
        async Task<bool> LoadMore() 
        {
            using Busy busy = Busy.SetBusy();

            System.Collections.Generic.List<Product> spareparts;

            // When a detail is set, its article id drives the spare parts lookup.
            if (_productDetail != null)
                spareparts= await _productRepository.GetSpareparts(_productDetail.ArticleId);

            else 
                spareparts= await _productRepository.GetSpareparts(_products[0].ArticleId);

            // Replacing the collection and raising the change gives the bound view a new list;
            // _products now holds the spare parts.
            Products = new ObservableCollection<Product>(spareparts);
            OnPropertyChanged(nameof(Products));

            return true;
        }

        public Command AddToWishList
        {
            get
            {
                return new Command(obj =>                
                {
                    // A null or whitespace last-used list counts as no list chosen. In that case
                    // the user chooses the list to add to.
                    if (string.IsNullOrWhiteSpace(LastUsedWishlist))
                    {
                        // Only a product with a product number gets an amount of 1 before the add.
                        if (_product != null && _product.ProductNumber != null)
                            _product.WishlistAmount = 1;
                        // The add is not awaited, so the command returns before it finishes, and
                        // _product is not cleared on this path.
                        _wishlistHelper.AddToWishlist(_product, null);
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
            // A toast with the OfflineHeader text is shown instead of calling the helper when
            // there is no product, detail or listed item.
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

            // With _product null and a detail set, the detail's Product is used; the list is read
            // only when both are null.
            await _wishlistHelper.AddToWishlist(_product ?? _productDetail?.Product ?? _products[0], LastUsedWishlist);

            // All three are cleared after the add, so the next add relies on new assignments.
            _product = null;
            _productDetail = null;            
            _products = null;
        }
	}
}
