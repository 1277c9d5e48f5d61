/*
 * Builds the product page's view model from a Product. The constructor copies the product's
 * identity, texts, price, rating, images, barcode, stock and documents into backing fields, makes
 * the prices into PriceItem values with the "kr" symbol, and splits the documents into manuals and
 * safety sheets. Most properties are plain fields whose setters raise no change notice. Only
 * changes inside the Shelves collection raise one, and ManualNotifyProperty lets other code raise
 * one by name. CategoryId, ShelvesText, ImageList and NoShelve are computed from those fields each
 * time they are read.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Text;
using TaltaVex.Device.Core.Data;
using TaltaVex.Device.Entities;
using TaltaVex.Device.Entities.RatingAndReviews;
using Xamarin.Forms;

namespace TaltaVex.Device.Model
{
    /// <summary>
    /// This class is a view of a product item and is used in the ProductDetailPage.
    /// </summary>
    public class ProductDetail : ObservableObject
    {
        private long _articleId;
        private string _article;
        private string _headerText;
        private string _bodyText;
        private string _fbiText;
        private string _unitPrice;
        private PriceItem _ordinaryPrice;
        private PriceItem _salesPrice;
        private Rating _rating;
        private List<string> _images;
        private List<string> _barcodes;
        private List<PriceItem> _prices;
        private ObservableCollection<ShelfItem> _shelves;
        private List<ProductAttribute> _attributes;

        private bool _isSparepart;
        /// <summary>
        /// Starts as the number of SalesStatus.Normal, so a view from either constructor has a
        /// status until Status is set.
        /// </summary>
        private int _status = (int)Device.Entities.SalesStatus.Normal;

        private bool _hasSpareparts;
        private bool _hasAccessories;
        private bool _hasConsumableSupply;

        private bool _isClubClasPrice;
        private bool _isClasOfficePrice;
        private StockBalance _stockBalance;
        private long _baseArticleId;
        private bool _isBaseProduct;
        private List<long> _variants;
        private List<VariantAttribute> _variantAttributes;
        private List<Device.Entities.Document> _manuals;
        private List<Device.Entities.Document> _safetysheets;
        private List<int> _categoryIds;

        /// <summary>
        /// Leaves every field at its default: lists are null and the status is Normal. Product
        /// stays null because it is get-only and only the other constructor sets it.
        /// </summary>
        public ProductDetail()
        {
        }

        /// <summary>
        /// The page's view of a product: its texts, prices, stock and documents.
        /// </summary>
        public ProductDetail(Product product)
        {
            Product = product;
            _articleId = product.ArticleId;
            _article = product.ProductNumber;
            _headerText = product.Name;
            _bodyText = product.Description;
            // The list starts with the one category the product has; CategoryId reads its first
            // entry.
            _categoryIds = new List<int> { product.CategoryId };
            // Both prices get the fixed "kr" symbol, which PriceConverter shows after the amount;
            // for example, 129 becomes "129.00 kr".
            _salesPrice = new PriceItem { Amount = product.Price, CurrencySymbol = "kr" };
            // Without an ordinary price the field stays null, so no comparison price exists.
            _ordinaryPrice = product.OrdPrice.HasValue ? new PriceItem { Amount = product.OrdPrice.Value, CurrencySymbol = "kr" } : null;
            _rating = new Rating { Score = product.Rating, Count = product.ReviewCount };
            // The product's own lists are assigned, not copied, so a change made through either
            // object shows in both.
            _images = product.Images;
            // The list holds a single barcode, the EAN; a null EAN gives a list that contains
            // null.
            _barcodes = new List<string> { product.Ean };
            _prices = product.Prices;
            _attributes = product.Attributes;
            // A missing stock value gives a null StockBalance rather than a zero quantity.
            _stockBalance = product.Stock.HasValue ? new StockBalance { ArticleId = product.ArticleId, Quantity = product.Stock.Value } : null;
            // Documents are split on Type: only the exact value "Safetysheet" goes to the safety
            // sheets, and every other type, null included, goes to the manuals. Null Documents
            // leaves both lists null.
            _manuals = product.Documents?.Where(d => d.Type != "Safetysheet").ToList();
            _safetysheets = product.Documents?.Where(d => d.Type == "Safetysheet").ToList();
        }

        /// <summary>The product that the view is of.</summary>
        public Product Product { get; }

        /// <summary>The reviews shown with the product, when they are loaded.</summary>
        public List<Review> Reviews { get; set; }

        /// <summary>The questions shown with the product, when they are loaded.</summary>
        public List<Question> QnA { get; set; }

        #region Public Properties

        public long ArticleId
        {
            get { return _articleId; }
            set { _articleId = value; }
        }

        public string Article
        {
            get { return _article; }
            set { _article = value; }
        }

        public string HeaderText
        {
            get { return _headerText; }
            set { _headerText = value; }
        }

        public string BodyText
        {
            get { return _bodyText; }
            set { _bodyText = value; }
        }

        public string FbiText
        {
            get { return _fbiText; }
            set { _fbiText = value; }
        }

        public List<int> CategoryIds
        {
            get { return _categoryIds; }
            set { _categoryIds = value; }
        }

        public int? CategoryId
        {
            get
            {
                // A null or empty list gives null; otherwise this returns the first id, so {42, 7}
                // gives 42.
                if (_categoryIds != null && _categoryIds.Count > 0)
                    return _categoryIds.FirstOrDefault();

                return null;
            }
        }

        /// <summary>
        /// Computed on each read; setting UnitPrice raises no notice for this property.
        /// </summary>
        public bool UnitPriceVisible => !string.IsNullOrEmpty(this.UnitPrice);

        public string UnitPrice
        {
            get { return _unitPrice; }
            set { _unitPrice = value; }
        }

        public PriceItem OrdinaryPrice
        {
            get { return _ordinaryPrice; }
            set { _ordinaryPrice = value; }
        }

        public PriceItem SalesPrice
        {
            get { return _salesPrice; }
            set { _salesPrice = value; }
        }

        public Rating Rating
        {
            get { return _rating; }
            set { _rating = value; }
        }

        public List<string> Images
        {
            get { return _images; }
            set { _images = value; }
        }

        public List<string> Barcodes
        {
            get { return _barcodes; }
            set { _barcodes = value; }
        }

        public List<PriceItem> Prices
        {
            get { return _prices; }
            set { _prices = value; }
        }

        public ObservableCollection<ShelfItem> Shelves
        {
            get { return _shelves; }
            set
            {
                // Assigning null throws on the subscription line. Each assignment moves the handler
                // from the previous collection to the new one.
                if (_shelves != null)
                    _shelves.CollectionChanged -= Shelves_CollectionChanged;
                _shelves = value;
                _shelves.CollectionChanged += Shelves_CollectionChanged;
            }
        }

        /// <summary>
        /// Any add, remove or replace in the current collection raises a notice for Shelves only.
        /// ShelvesText and NoShelve are derived from the same collection but get no notice of their
        /// own.
        /// </summary>
        private void Shelves_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            NotifyPropertyChange("Shelves");
        }

        public string ShelvesText
        {
            get
            {
                // No shelves, or an empty collection, gives an empty string, in step with
                // NoShelve.
                if (_shelves == null || _shelves.Count == 0)
                    return string.Empty;

                var builder = new StringBuilder();
                for (int i = 0; i < _shelves.Count; ++i)
                {
                    var shelf = _shelves[i];
                    // Each shelf is written as its name and number, with a comma only between
                    // entries: (A, 12) and (B, 3) give "A 12, B 3".
                    builder.Append(string.Format("{0} {1}", shelf.ShelfName, shelf.ShelfNumber));
                    if (i < _shelves.Count - 1)
                        builder.Append(", ");
                }
                return builder.ToString();
            }
        }

        public List<string> ShelvesSimplified { get; private set; }

        public List<ProductAttribute> Attributes
        {
            get { return _attributes; }
            set { _attributes = value; }
        }

        public ObservableCollection<string> ImageList
        {
            get
            {
                // A new collection is built on every read, so changes to it are not kept on this
                // object.
                var imagesList = new ObservableCollection<string>();

                if (_images != null && _images.Count > 0)
                {
                    foreach (var image in _images)
                    {
                        // An image whose URL does not contain the host string in this line becomes
                        // an empty string, which keeps its position in the list.
                        imagesList.Add(image.Contains("optimizedimages.shop.example") ? image : "");
                    }
                }

                // The list is never empty: with no images it holds one empty entry.
                if (imagesList.Count == 0)
                    imagesList.Add("");

                return imagesList;
            }
        }

        public bool IsSparePart
        {
            get { return _isSparepart; }
            set { _isSparepart = value; }
        }

        public int Status
        {
            get { return _status; }
            set { _status = value; }
        }

        public bool HasSpareparts
        {
            get { return _hasSpareparts; }
            set { _hasSpareparts = value; }
        }

        public bool HasAccessories
        {
            get { return _hasAccessories; }
            set { _hasAccessories = value; }
        }

        public bool HasConsumableSupply
        {
            get { return _hasConsumableSupply; }
            set { _hasConsumableSupply = value; }
        }

        public bool IsClubClasPrice
        {
            get { return _isClubClasPrice; }
            set { _isClubClasPrice = value; }
        }

        public bool IsClasOfficePrice
        {
            get { return _isClasOfficePrice; }
            set { _isClasOfficePrice = value; }
        }

        /// <summary>
        /// True exactly when ShelvesText would be empty.
        /// </summary>
        public bool NoShelve => _shelves == null || _shelves.Count == 0;

        /// <summary>
        /// Lets code outside the class raise a change notice by property name, for the many
        /// properties whose setters raise none.
        /// </summary>
        public void ManualNotifyProperty(string propertyName)
        {
            NotifyPropertyChange(propertyName);
        }
        #endregion


        public StockBalance StockBalance
        {
            get { return _stockBalance; }
            set { _stockBalance = value; }
        }

        public long BaseArticleId
        {
            get { return _baseArticleId; }
            set { _baseArticleId = value; }
        }

        public bool IsBaseProduct
        {
            get { return _isBaseProduct; }
            set { _isBaseProduct = value; }
        }

        public List<long> Variants
        {
            get { return _variants; }
            set { _variants = value; }
        }

        public List<VariantAttribute> VariantAttributes
        {
            get { return _variantAttributes; }
            set { _variantAttributes = value; }
        }

        public List<Device.Entities.Document> Manuals
        {
            get {  return _manuals; }
            set {  _manuals = value; }
        }

        public List<Device.Entities.Document> Safetysheets
        {
            get { return _safetysheets; }
            set { _safetysheets = value; }
        }
    }
}
