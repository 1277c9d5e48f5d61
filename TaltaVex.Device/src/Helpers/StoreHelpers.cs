using System;
using System.Collections.Generic;
using System.Globalization;
using TaltaVex.Device.Entities.Store;

namespace TaltaVex.Device.Helpers
{
    /// <summary>
    /// The two orders of a store list: by name, as the Swedish alphabet has it, and by distance.
    /// </summary>
    public static class StoreHelpers
    {
        public static void SortStoreByName(List<SalesChannel> stores)
        {
            var order = StringComparer.Create(new CultureInfo("sv-SE"), true);
            stores.Sort((a, b) => order.Compare(a.Name, b.Name));
        }

        public static void SortStoreByDistance(List<SalesChannelDistance> stores)
        {
            stores.Sort((a, b) => a.Distance.CompareTo(b.Distance));
        }
    }
}
