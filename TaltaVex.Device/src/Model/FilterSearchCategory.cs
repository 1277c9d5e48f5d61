using System.Collections.Generic;
using TaltaVex.Device.AppResources;
using TaltaVex.Device.Entities;




namespace TaltaVex.Device.Model
{
    /// <summary>
    /// Model for Search Category, contains the selected Top Category and its subcategories.
    /// </summary>
    public class FilterSearchCategory
    {
        /// <summary>
        /// Backing fields; TotalArticlesCount is recomputed only through the TopCategory setter.
        /// </summary>
        private FilterCategoryItem _topCategory;
        private List<FilterCategoryItem> _subCategories;
        #region Public Properties

        /// <summary>
        /// Gets or sets the Top Category.
        /// </summary>
        /// <value>The Top Category.</value>
        public FilterCategoryItem TopCategory
        {
            get { return _topCategory; }
            set
            {
                // Setting TopCategory to null throws here, because Count is read before the field
                // is assigned. A count of 0 or below selects the "no items" text.
                if (value.Count > 0)
                {
                    // Only the "{1}" placeholder is replaced, so a Count of 42 puts "42" where
                    // "{1}" appears in the resource string.
                    TotalArticlesCount = value.Count + " " + LocalizationResources.Items;
                }
                else
                {
                    TotalArticlesCount = LocalizationResources.NoSearchResults;
                }
                // The text is updated before the field, so TotalArticlesCount always matches the
                // last assigned category.
                _topCategory = value;
            }
        }

        /// <summary>
        /// Gets or sets the Subcategories.
        /// </summary>
        /// <value>The subcategories</value>
        public List<FilterCategoryItem> SubCategories
        {
            get { return _subCategories; }
            set { _subCategories = value; }
        }

        /// <summary>
        ///  Gets total number of articles for the current subcategory.
        /// </summary>
        public string TotalArticlesCount { get; private set; }

        /// <summary>
        /// The entry's name in the filter.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Whether the user has chosen this entry.
        /// </summary>
        public bool Selected { get; set; }

        /// <summary>
        /// What choosing the entry filters on.
        /// </summary>
        public List<FilterCategoryItem> Items { get; set; }
        #endregion
    }
}
