using System.Collections.Generic;
using TaltaVex.Device.Core.Data;
using TaltaVex.Device.Entities;




namespace TaltaVex.Device.Model
{
    /// <summary>
    /// This class is a view of a Category item and is used in the CategoryDetailPage.
    /// </summary>
    public class CategoryDetail : ObservableObject
    {
        /// <summary>
        /// Plain fields with no change notification, even though the class derives from
        /// ObservableObject. Bindings see only the values present when they first read.
        /// </summary>
        private string _name;
        private string _fullPath;
        private string _id;

        /// <summary>
        /// Gets or sets the Category Name.
        /// </summary>
        /// <value>The name of the Category item.</value>
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// Gets or sets the Category Full Path. E.g. Categio>MenuGroup1>Category1>Category2
        /// </summary>
        /// <value>The category full path.</value>
        public string FullPath
        {
            get { return _fullPath; }
            set { _fullPath = value; }
        }

        /// <summary>
        /// Gets or sets the Category Id.
        /// </summary>
        /// <value>The category ID.</value>
        public string Id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// The category itself.
        /// </summary>
        public CategoryItem Category { get; set; }

        /// <summary>
        /// The categories right below it.
        /// </summary>
        public List<CategoryItem> Categories { get; set; }
    }
}
