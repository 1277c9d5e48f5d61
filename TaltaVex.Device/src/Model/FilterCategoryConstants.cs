namespace TaltaVex.Device.Model
{
    /// <summary>
    /// The names of the filter list's own entries.
    /// </summary>
    public static class FilterCategoryConstants
    {
        /// <summary>The entry for all hits of a search; {0} is the search value.</summary>
        public const string SearchResultsFor = "Sökresultat för \"{0}\"";

        public const string ChooseCategory = "Välj kategori";

        /// <summary>Marks an entry that stands for a brand filter.</summary>
        public const string FilterText = "Filter";
    }

    /// <summary>
    /// The keys of a chosen filter: categories and brands.
    /// </summary>
    public static class FilterConstants
    {
        public const string Category = "Category";

        public const string Brand = "Brand";
    }

    /// <summary>
    /// A chosen filter value, by name.
    /// </summary>
    public class KeyItem
    {
        public string Name { get; set; }
    }

    /// <summary>
    /// A chosen category, by its id.
    /// </summary>
    public class CategoryKey : KeyItem
    {
        public int Key { get; set; }
    }
}
