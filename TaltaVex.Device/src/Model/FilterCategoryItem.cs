namespace TaltaVex.Device.Model
{
    /// <summary>
    /// This class is a wrapper class for CategoryItem. In addition to the parent class, this class has Count property as well.
    /// </summary>
    public class FilterCategoryItem : Device.Entities.CategoryItem
    {
        /// <summary>
        /// Count is a plain stored value; nothing here checks it against the category's actual
        /// contents.
        /// </summary>
        private int _count;
        /// <summary>
        /// Gets or sets additional data for this class.
        /// </summary>
        /// <value>Number of articles in this category.</value>
        public int Count
        {
            get { return _count; }
            set { _count = value; }
        }

        /// <summary>
        /// Whether the item is a category or a brand.
        /// </summary>
        public FilterType Type { get; set; }
    }
}
