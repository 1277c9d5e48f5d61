using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using TaltaVex.Device.Core.Repositories;
using TaltaVex.Device.Converters;
using TaltaVex.Device.Entities;
using TaltaVex.Device.Helpers;
using TaltaVex.Device.Resx;
using TaltaVex.Device.Services;
using Xamarin.Forms;

namespace TaltaVex.Device.ViewModel
{
    /// <summary>
    /// One wish list row: shelf location, stock status, quantity, prices, and pick and delete
    /// actions, with a back reference to the owning list.
    /// </summary>
    public class WishListItemModel : BaseViewModel
    {
        private readonly IWishListRepository _wishListRepository;
        private IProductRepository _productRepository;
        private Product _product;
        private WishlistHelper _wishlistHelper;
        private ImageSource _checkedImage;
        private ImageSource _unCheckedImage;
        private WishListViewModel _parent;
        private ProductService _productService;
        private PriceConverter _converter;
        private ProductDetail _productDetail;
        private StockBalance _stockBalance;
        private string _stockBalanceText;
        private string _stockBalanceImage;
        private string _shelfId;
        private int _salesChannelId;
        private string _name;
        private string _quantity;
        private bool _isPicked;
        private long _articleId;
        private List<int> _quantityValues;
        private double? _salePrice;
        private double _ordinaryPrice;
        private string _article;

        public WishListViewModel Parent
        {
            set { _parent = value; }
        }

        public WishListItemModel()
        {
        }

        public Product Product
        {
            get { return _product; }
        }
        /// <summary>
        /// Created and loaded on first read, so the first access to this property starts the
        /// product load.
        /// </summary>
        public ProductDetail ProductDetail
        {
            get
            {
                if (_productDetail == null)
                {
                    _productDetail = new ProductDetail(_productService);
                    _productDetail.LoadProduct();
                }
                
                return _productDetail;
                
            }
            set
            {
                _productDetail = value;
            }
        }
        public StockBalance StockBalance
        {
            get { return _stockBalance; }
            set
            {
                _stockBalance = value;
                
            }
        }
        public string StockBalanceText
        {
            get { return _stockBalanceText; }
            set
            {
                _stockBalanceText = value;

            }
        }
        public string StockBalanceImage
        {
            get { return _stockBalanceImage; }
            set
            {
                _stockBalanceImage = value;

            }
        }
        public string Shelfs
        {
            get { return _shelfId; }
        }
        public string Name
        {
            get { return _name; }
            set
            {
                _name = value;
                
            }
        }
        public int SalesChannelId
        {
            set
            {
                _salesChannelId = value;
                
            }
        }
        public string Quantity
        {
            get { return _quantity; }
            set
            {
                _quantity = value;
                
            }
        }

        public bool IsPicked
        {
            get { return _isPicked; }
            set
            {
                _isPicked = value;
                
            }
        }

        public long ArticleId
        {
            get { return _articleId; }
            set
            {
                _articleId = value;
                
            }
        }

        /// <summary>
        /// A new image source is produced on every read, following the current IsPicked value.
        /// </summary>
        public ImageSource Image { get { return ImageSource.FromFile(IsPicked ? "checked.png" : "unchecked.png"); } }

        public Command Pick { get; private set; }
        public Command Delete { get; private set; }
        public string Article
        {
            get { return _article; }
            set { _article = value; }
        }

        /// <summary>
        /// Built once on first read with the choices 0 to 100 inclusive, 101 entries, for the
        /// quantity picker.
        /// </summary>
        public List<int> QuantityValues
        {
            get
            {
                if (_quantityValues == null)
                {
                    _quantityValues = new List<int>();
                    for (var i = 0; i < 101; i++)
                    {
                        _quantityValues.Add(i);
                    }
                }
                return _quantityValues;
            }
            private set
            {
                _quantityValues = value;
            }
        }

        public double? SalePrice
        {
            get { return _salePrice; }
            set
            {
                _salePrice = value;
                
            }
        }
        /// <summary>
        /// Formatted with the current culture; a missing sale price is handed to the converter as
        /// null.
        /// </summary>
        public string SalePriceText
        {
            get { return _converter.Convert(SalePrice, typeof(string), null, CultureInfo.CurrentCulture) as string; }
        }

        public double OrdinaryPrice
        {
            get { return _ordinaryPrice; }
            set
            {
                _ordinaryPrice = value;
                
            }
        }
        public string OrdinaryPriceText
        {
            get
            {
                return _converter.Convert(_ordinaryPrice, typeof(string), null, CultureInfo.CurrentCulture) as string;
            }
        }

        /// <summary>
        /// A sale price is shown only when one is set, so a null sale price hides the sale line.
        /// </summary>
        public bool ShowSalePrice { get { return _salePrice != null; } }

        public ICommand ShowProduct { get; }

        /// <summary>
        /// The row is removed from the repository first, then queued in the parent's DeleteItems
        /// before the parent refreshes, so the refresh already sees it as deleted.
        /// </summary>
        private async void DeleteItem()
        {
            var result = await _wishListRepository.DeleteFromWishList(_stockBalance);
            _parent.DeleteItems.Add(this);
            await _parent.RefreshItems();
        }
        /// <summary>
        /// Stock is fetched into the shared StockBalance first, and only then are its image and
        /// text copied out for display.
        /// </summary>
        private async void Update()
        {
            await _productService.GetStockBalanceAsync(_stockBalance);
            StockBalanceImage = _stockBalance.StockBalanceImage;
            StockBalanceText = _stockBalance.StockBalanceText;
        }
        /// <summary>
        /// Shelves depend on the loaded product, so they are fetched only after the product
        /// arrives.
        /// </summary>
        private async void LoadProductAsync()
        {
            var product = await _productRepository.LoadByArticleAsync(_stockBalance.ArticleId);
            _product = null;
            _product = product;
            await LoadShelvesAndSalesChannel();
        }
        private async Task LoadShelvesAndSalesChannel()
        {
            var productStock = await _productService.GetShelvesAndStockAsync(_product);
            // Missing shelf ids become empty strings, so a shelf without an id still takes a slot
            // between separators; for example shelves A1, null and B2 give "A1//B2".
            var shelves = productStock.Shelfs.Select(x => x.ShelfId ?? string.Empty).ToList();

            // With no shelves the previous shelf text is kept rather than cleared.
            if (shelves.Count > 0)
            {
                _shelfId = string.Join("/", shelves);
            }
        }
    }
}
