using System.Collections.Generic;

namespace TaltaVex.Device.Entities
{
    public enum SearchType
    {
        Text,
        Barcode,
        Category
    }

    public enum SearchSortOrder
    {
        Relevance,
        NameAscending,
        NameDescending,
        PriceAscending,
        PriceDescending
    }

    /// <summary>
    /// A product search: the value is a text, a barcode or a category id, by type; the filters,
    /// sort and page narrow it.
    /// </summary>
    public class SearchParameters
    {
        public SearchParameters()
        {
            Categories = new List<int>();
            FilterBrands = new List<string>();
            PageSize = 25;
        }

        public string Value { get; set; }

        public SearchType Type { get; set; }

        /// <summary>Counts the requests, so that a late answer to an older one can be told apart.</summary>
        public int ListId { get; set; }

        public int StartIndex { get; set; }

        public int PageSize { get; set; }

        public SearchSortOrder SortOrder { get; set; }

        public bool IsFilterMode { get; set; }

        public bool FilterCategories { get; set; }

        public List<int> Categories { get; set; }

        public List<string> FilterBrands { get; set; }

        /// <summary>The price range; 0 leaves that end open.</summary>
        public int MinPrice { get; set; }

        public int MaxPrice { get; set; }

        /// <summary>Whether the user left the filtered hits for all of them.</summary>
        public bool SearchResultCanceled { get; set; }

        /// <summary>Whether the filter narrows by a text of its own.</summary>
        public bool FilterContainsText { get; set; }

        /// <summary>Whether the filter narrows to given products.</summary>
        public bool FilterContainsProduct { get; set; }

        /// <summary>The store whose prices and stock the hits carry; 0 for none.</summary>
        public int SalesChannelId { get; set; }

        /// <summary>
        /// Starts again from the first page for the value and type, with the default sort, no
        /// categories and an open price range. The brand filters stay: callers clear them.
        /// </summary>
        public void CopySearchParameters(string value, SearchType type)
        {
            Value = value;
            Type = type;
            StartIndex = 0;
            SortOrder = SearchSortOrder.Relevance;
            IsFilterMode = false;
            FilterCategories = false;
            Categories = new List<int>();
            MinPrice = 0;
            MaxPrice = 0;
        }
    }

    /// <summary>
    /// One page of hits, the number of all hits, and the categories and brands among them.
    /// </summary>
    public class ProductSearchResult
    {
        public ProductSearchResult()
        {
            Result = new List<Product>();
        }

        public bool HasItems { get; set; }

        public List<Product> Result { get; set; }

        public int TotalHits { get; set; }

        public FilterItems FilterItems { get; set; }
    }

    public class FilterItems
    {
        public List<FilterItemCategory> FilterCategories { get; set; }

        public List<FilterItemBrand> FilterBrands { get; set; }
    }

    public class FilterItemCategory
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public int Count { get; set; }
    }

    public class FilterItemBrand
    {
        public string Name { get; set; }

        public int Count { get; set; }
    }
}
