using System.Collections.Generic;
using TaltaVex.Device.Entities;

namespace TaltaVex.Device.Core.Model
{
    /// <summary>
    /// The categories as last fetched, for the language they were fetched in.
    /// </summary>
    public class CategoryCacheItem
    {
        public string LanguageId { get; set; }

        public List<CategoryItem> Categories { get; set; }
    }
}
