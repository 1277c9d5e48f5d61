using TaltaVex.Device.Core.Models;
using System.Collections.Generic;

namespace TaltaVex.Device.Common.Resources
{
    /// <summary>
    /// Maps each wishlist sort order to a text key, not to display text; the key is looked up in
    /// the localized resources.
    /// </summary>
    public static class WishListSortingResources
    {
        /// <summary>
        /// The field is public and not read-only, so any caller can replace or change the map.
        /// Looking up an order that has no entry throws KeyNotFoundException.
        /// </summary>
        public static Dictionary<WishListSortOrder, string> SortWishListDictionary = new Dictionary<WishListSortOrder, string>
            {
                { WishListSortOrder.NameAscending, "SortOptionFirstLabel" },
                { WishListSortOrder.NameDescending, "SortOptionSecondLabel" },
                { WishListSortOrder.DateAscending, "SortOptionThirdLabel" },
                { WishListSortOrder.DateDescending, "SortOptionFourthLabel" }
            };
    }
}
