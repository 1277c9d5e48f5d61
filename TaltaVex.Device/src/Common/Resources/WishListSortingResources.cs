/*
 * Maps five WishListSortOrder values to strings through a public static dictionary.
 */
using System.Collections.Generic;

namespace TaltaVex.Device.Common.Resources
{
    public static class WishListSortingResources
    {
        /// <summary>
        /// The field is not readonly, so any caller can replace or edit its entries, and indexing a
        /// key with no entry throws KeyNotFoundException.
        /// </summary>
        public static Dictionary<WishListSortOrder, string> SortWishListDictionary = new Dictionary<WishListSortOrder, string>
            {
                { WishListSortOrder.Price, "SortWishListPrice" },
                { WishListSortOrder.Name, "SortWishListName" },
                { WishListSortOrder.Id, "SortWishListId" },
                { WishListSortOrder.Shelv, "SortWishListShelv" },
                { WishListSortOrder.Picked, "SortWishListPicked" }
            };
    }
}
