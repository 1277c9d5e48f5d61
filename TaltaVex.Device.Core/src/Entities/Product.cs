using System.Collections.Generic;

namespace TaltaVex.Device.Entities
{
    /// <summary>
    /// An article, as search and the product page show it. Price and stock are the store's when the
    /// product was asked for with a store.
    /// </summary>
    public class Product
    {
        public long ArticleId { get; set; }

        public string ProductNumber { get; set; }

        public string Name { get; set; }

        public string Brand { get; set; }

        public string Description { get; set; }

        public int CategoryId { get; set; }

        /// <summary>The barcode.</summary>
        public string Ean { get; set; }

        /// <summary>Unit of measure.</summary>
        public string Uom { get; set; }

        public double Price { get; set; }

        /// <summary>The ordinary price while the article is on sale, else null.</summary>
        public double? OrdPrice { get; set; }

        public List<string> Images { get; set; }

        public List<ProductAttribute> Attributes { get; set; }

        public List<Document> Documents { get; set; }

        public double Rating { get; set; }

        public int ReviewCount { get; set; }

        /// <summary>Items in the store asked for; null when no store was given.</summary>
        public int? Stock { get; set; }

        public bool IsInStock { get; set; }

        /// <summary>Whether the article is on a wish list; set on the device, not by the server.</summary>
        public bool IsInWishlist { get; set; }

        /// <summary>How many to put on a wish list; set on the device, not by the server.</summary>
        public int WishlistAmount { get; set; }

        /// <summary>Addresses of films about the article.</summary>
        public List<string> Videos { get; set; }

        /// <summary>Lower prices from a quantity on, as the chain sets them.</summary>
        public List<PriceItem> StaffledPrices { get; set; }

        /// <summary>Lower prices from a quantity on, as the store sets them.</summary>
        public List<PriceItem> Prices { get; set; }
    }

    /// <summary>
    /// A price from a quantity on: the channel's price and the customer's.
    /// </summary>
    public class PriceItem
    {
        public int MinimumQuantity { get; set; }

        public double ChannelPrice { get; set; }

        public double CustomerPrice { get; set; }

        public double Amount { get; set; }

        public string CurrencySymbol { get; set; }
    }

    /// <summary>A product's grade from its reviews.</summary>
    public class Rating
    {
        public double Score { get; set; }

        public int Count { get; set; }
    }

    /// <summary>What sets a variant apart, such as its colour.</summary>
    public class VariantAttribute
    {
        public string Name { get; set; }

        public string Value { get; set; }
    }

    public enum SalesStatus
    {
        Normal,
        Discontinued
    }

    public class ProductAttribute
    {
        public string Name { get; set; }

        public string Value { get; set; }
    }

    /// <summary>
    /// A file about the product, such as a PDF manual, at an absolute address.
    /// </summary>
    public class Document
    {
        public string Type { get; set; }

        public string Name { get; set; }

        public string Url { get; set; }
    }

    /// <summary>
    /// Where in a store the article stands.
    /// </summary>
    public class ShelfItem
    {
        public string ShelfName { get; set; }

        public string ShelfNumber { get; set; }
    }

    public class StockBalance
    {
        public long ArticleId { get; set; }

        public int SalesChannelId { get; set; }

        public int Quantity { get; set; }
    }

    /// <summary>
    /// The shelves and the stock of one article in one store.
    /// </summary>
    public class ProductShelvesAndStock
    {
        public int SalesChannelId { get; set; }

        public List<ShelfItem> ShelfInfo { get; set; }

        public StockBalance StockOnHandInfo { get; set; }
    }
}
