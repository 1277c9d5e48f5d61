using System.Collections.Generic;
using TaltaVex.Device.Entities.Store;

namespace TaltaVex.Device.Core.Model
{
    /// <summary>
    /// The stores as last fetched, for the language they were fetched in.
    /// </summary>
    public class StoresCacheItem
    {
        public string LanguageId { get; set; }

        public List<SalesChannel> SalesChannels { get; set; }
    }
}
