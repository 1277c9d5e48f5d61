using TaltaVex.Device.Entities;

namespace TaltaVex.Device.Model
{
    /// <summary>
    /// Model for Search Brand.
    /// </summary>
    public class FilterSearchBrand
    {
        #region Public Properties

        /// <summary>
        /// Gets or sets the Name of the brand.
        /// </summary>
        /// <value>The Name of the brand.</value>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets number of articles in this Brand.
        /// </summary>
        /// <value>Number of articles in this Brand.</value>
        public long Count { get; set; }

        /// <summary>
        /// Whether the user has chosen this brand.
        /// </summary>
        public bool Selected { get; set; }

        #endregion
    }
}
