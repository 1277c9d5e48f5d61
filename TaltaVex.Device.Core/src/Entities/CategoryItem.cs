using System.Collections.Generic;

namespace TaltaVex.Device.Entities
{
    /// <summary>
    /// A product category; a top category has parent id 0.
    /// </summary>
    public class CategoryItem
    {
        public int CategoryId { get; set; }

        public int ParentId { get; set; }

        public string Name { get; set; }

        public int CategoryLevel { get; set; }

        public int CategoryNo { get; set; }

        public string VersionName { get; set; }

        public CategoryMetaInf MetaInf { get; set; }

        public string image { get; set; }
    }

    /// <summary>
    /// Info pages under a category; a category that has them is not browsed as products.
    /// </summary>
    public class CategoryMetaInf
    {
        public List<string> InfoCategories { get; set; }
    }

    public class CategoryLanguageRequest
    {
        public string languageid { get; set; }
    }

    public class CategoryRootContent
    {
        public List<CategoryItem> categories { get; set; }
    }
}
