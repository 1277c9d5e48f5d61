// The chain's web API stand-in: the shapes of its data files and of the requests it reads.
using System;
using System.Collections.Generic;

namespace TaltaVex.Api
{
    public class ProductData
    {
        public long ArticleId { get; set; }
        public string ProductNumber { get; set; }
        public string Name { get; set; }
        public string Brand { get; set; }
        public string Description { get; set; }
        public int CategoryId { get; set; }
        public string Ean { get; set; }
        public string Uom { get; set; }
        public double Price { get; set; }
        public List<NameValue> Attributes { get; set; } = new();
        public List<DocumentData> Documents { get; set; } = new();
        public List<long> Accessories { get; set; } = new();
        public List<long> Spareparts { get; set; } = new();
        public List<long> Consumables { get; set; } = new();
        public List<long> Variants { get; set; } = new();
        public Dictionary<int, StoreStock> Stores { get; set; } = new();
        public List<string> Images { get; set; } = new();
        public List<string> Videos { get; set; } = new();
        public List<PriceTier> StaffledPrices { get; set; } = new();
    }

    public record PriceTier(int MinimumQuantity, double ChannelPrice, double CustomerPrice);

    public record NameValue(string Name, string Value);

    public record DocumentData(string Type, string Name, string File);

    public class StoreStock
    {
        public double Price { get; set; }
        public double? OrdPrice { get; set; }
        public int Stock { get; set; }
        public List<Shelf> Shelves { get; set; } = new();
    }

    public record Shelf(string ShelfName, string ShelfNumber);

    public class CategoryData
    {
        public int CategoryId { get; set; }
        public int ParentId { get; set; }
        public Dictionary<string, string> Names { get; set; }
        public int CategoryLevel { get; set; }
        public int CategoryNo { get; set; }
        public string VersionName { get; set; }
        public string Image { get; set; }
    }

    public record Review(string Author, string Title, string Text, DateTime Date, int Score);

    public record Answer(string Author, string Text, DateTime Date);

    public record Question(string Author, string Text, DateTime Date, List<Answer> Responses);

    public record MemberData(string CardNumber, string ZipCode, string Name, int Points, string Type, bool Blacklisted);

    public record AppVersionData(string MinimumVersion, string LatestVersion);

    /// <summary>The app's search request; the enums travel as numbers.</summary>
    public class SearchRequest
    {
        public string Value { get; set; }
        public int Type { get; set; }
        public int StartIndex { get; set; }
        public int PageSize { get; set; }
        public int SortOrder { get; set; }
        public List<int> Categories { get; set; } = new();
        public List<string> FilterBrands { get; set; } = new();
        public int MinPrice { get; set; }
        public int MaxPrice { get; set; }
        public int SalesChannelId { get; set; }
    }

    public record ShoppingListItem(long ArticleId, int Quantity);

    public record Feedback(string Name, string Email, string Type, DateTime Date, string Message);

    public record Screenshot(byte[] Image);

    public record VersionRequest(VersionValue Version);

    public record VersionValue(string Version);

    public record LanguageRequest(string LanguageId, string Version);

    public record CardRequest(string CardNumber, string ZipCode, bool VatBreakdown);
}
