/*
 * Backs one row of a wish list: the item's name, quantity, picked mark, prices, stock and shelf
 * text. The constructor copies values from the WishListItem and reads the favourite store id from
 * settings. It then starts loading the product without waiting. The load first fills the product
 * and prices. Only when a store is chosen does it go on to the shelves and stock, each from
 * GetShelvesAndStock. Picking, deleting and changing the quantity all call back into the parent
 * WishListViewModel, which must be set through Parent before any of them is used.
 */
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
using TaltaVex.Device.Model;
using TaltaVex.Device.Core.Data.Utils;
using TaltaVex.Device.Core.Storage;
using Autofac;
using Xamarin.Forms;

namespace TaltaVex.Device.ViewModel
{
    public class WishListItemModel : BaseViewModel
    {
        private readonly IWishListRepository _wishListRepository;
        private IProductRepository _productRepository;
        private Product _product;
        private WishlistHelper _wishlistHelper;
        private ImageSource _checkedImage;
        private ImageSource _unCheckedImage;
        /// <summary>
        /// This must be set before Pick, Delete or a parseable Quantity runs, because each of them
        /// calls into it.
        /// </summary>
        private WishListViewModel _parent;
        private PriceConverter _converter;
        private ProductDetail _productDetail;
        private StockBalance _stockBalance;
        private string _stockBalanceText;
        private string _stockBalanceImage;
        private string _shelves;
        /// <summary>
        /// The favourite store id, where 0 means none. It decides whether prices are store-specific
        /// and whether stock and shelves are loaded.
        /// </summary>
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
            _wishListRepository = _container.Resolve<IWishListRepository>();
            _productRepository = _container.Resolve<IProductRepository>();
            _converter = new PriceConverter();
        }

        /// <summary>
        /// The row of a wish list's item. Its product is loaded with the favourite store's price,
        /// stock and shelf, when a store is chosen.
        /// </summary>
        public WishListItemModel(WishListItem item, bool picked, bool sortingOrder) : this()
        {
            WishListItem = item;
            _articleId = item.ArtId;
            _name = item.Name;
            _quantity = item.Quantity.ToString();
            _isPicked = picked;
            _ordinaryPrice = item.Price;
            _stockBalance = new StockBalance { ArticleId = item.ArtId };
            // A missing setting gives 0. A stored long is narrowed to int.
            _salesChannelId = (int)SettingsManager.GetValueOrDefault<long>(StorageKey.FavoriteStoreId, 0);
            // Toggles the mark, lets the parent react through its Picked command, then refreshes
            // every binding so Image is read again.
            Pick = new Command(() =>
            {
                IsPicked = !IsPicked;
                _parent.Picked.Execute(this);
                OnPropertyChanged(string.Empty);
            });
            Delete = new Command(DeleteItem);
            // Started without waiting, so the constructor returns before the product arrives, and
            // Product stays null until then.
            LoadProductAsync();
        }

        /// <summary>The item on the list that the row shows.</summary>
        public WishListItem WishListItem { get; }

        public Product Product
        {
            get { return _product; }
        }
        public ProductDetail ProductDetail
        {
            get
            {
                // The detail is built once, from whatever _product holds at the first read, and
                // that same instance is kept afterwards.
                if (_productDetail == null)
                {
                    _productDetail = new ProductDetail(_product);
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
            get { return _shelves; }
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
                // Text that is not a whole number stays only in _quantity. It is neither saved to
                // the list nor added to the sums.
                _quantity = value;
                // A new amount is kept on the list and the sums follow it.
                if (int.TryParse(value, out var amount))
                {
                    WishListItem.Quantity = amount;
                    _wishListRepository.AddOrUpdateWishList(WishListItem, _parent.WishlistName);
                    _parent.RecalculateSum();
                }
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
        /// The file is chosen on each read from the current IsPicked.
        /// </summary>
        public ImageSource Image { get { return ImageSource.FromFile(IsPicked ? "checked.png" : "unchecked.png"); } }

        public Command Pick { get; private set; }
        public Command Delete { get; private set; }
        public string Article
        {
            get { return _article; }
            set { _article = value; }
        }

        public List<int> QuantityValues
        {
            get
            {
                // Built on first read and kept afterwards.
                if (_quantityValues == null)
                {
                    _quantityValues = new List<int>();
                    // The loop yields the amounts 0 through 100, which makes 101 entries.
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
        public string SalePriceText
        {
            // Formats the sale price with the current culture through PriceConverter.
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
        /// True exactly when LoadProductAsync found an ordinary price, meaning the product is on
        /// sale.
        /// </summary>
        public bool ShowSalePrice { get { return _salePrice != null; } }

        public ICommand ShowProduct { get; }

        /// <summary>
        /// The item is removed from the list kept on the device first, then the row from the
        /// parent, which then shows the sums without it.
        /// </summary>
        private async void DeleteItem()
        {
            await _wishListRepository.DeleteFromWishList(WishListItem, _parent.WishlistName);
            _parent.RemoveWishListItemFromListView(_articleId);
        }
        private async void Update()
        {
            // Stock is fetched again here, separately from the shelves, and only its
            // StockOnHandInfo part is kept.
            _stockBalance = (await _productRepository.GetShelvesAndStock(_articleId, _salesChannelId)).StockOnHandInfo;
            // The StoreDetail is used only to turn the stock into an icon name and a text.
            var stock = new StoreDetail(null) { Stock = _stockBalance };
            StockBalanceImage = stock.StockIcon;
            StockBalanceText = stock.StockText;
            // Only the text is announced, which is enough to refresh the row.
            OnPropertyChanged(nameof(StockBalanceText));
        }
        /// <summary>
        /// Shelves and stock depend on the loaded product, so they are fetched only after the
        /// product arrives, and only for a chosen store. A product on sale shows both prices.
        /// </summary>
        private async void LoadProductAsync()
        {
            // Uses the store-specific product when a favourite store is chosen.
            var product = _salesChannelId > 0 ? await _productRepository.Get(_articleId, _salesChannelId) : await _productRepository.Get(_articleId);
            _product = null;
            _product = product;
            // When OrdPrice is set, it becomes the ordinary price and Price becomes the sale
            // price. For example, OrdPrice 199 and Price 149 give ordinary 199 and sale 149.
            // Without OrdPrice, ordinary is Price and sale is null.
            _ordinaryPrice = product.OrdPrice ?? product.Price;
            _salePrice = product.OrdPrice.HasValue ? product.Price : (double?)null;
            Article = product.ProductNumber;
            // The empty name refreshes every binding, since the prices and article above were set
            // on fields or without notices.
            OnPropertyChanged(string.Empty);
            // Without a store, no stock or shelves are fetched, and Shelfs and the stock texts
            // stay unset.
            if (_salesChannelId == 0)
                return;
            // The shelves are awaited first. Update then runs without being awaited, and it makes
            // its own repository call.
            await LoadShelvesAndSalesChannel();
            Update();
        }
        private async Task LoadShelvesAndSalesChannel()
        {
            var productStock = await _productRepository.GetShelvesAndStock(_articleId, _salesChannelId);
            // Each shelf is its name and number; for example shelves "Gång 2" 8 and "Lager" B1
            // give "Gång 2 8/Lager B1".
            var shelves = productStock.ShelfInfo.Select(x => x.ShelfName + " " + x.ShelfNumber).ToList();

            // With no shelves, _shelves stays null and no change is raised.
            if (shelves.Count > 0)
            {
                _shelves = string.Join("/", shelves);
                OnPropertyChanged(nameof(Shelfs));
            }
        }
    }
}
