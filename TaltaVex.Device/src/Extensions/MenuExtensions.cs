/*
 * Prepares menu entries for display. A fixed map from MenuType to an icon resource decides which
 * entries show and which icon each gets. FilterIcons yields the entries that are kept lazily, in
 * input order, and ToObservableCollection copies them into a bindable collection.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using TaltaVex.Device.Common.Resources;
using TaltaVex.Device.Model;

namespace TaltaVex.Device.Extensions
{
    public static class MenuExtensions
    {
        /// <summary>
        /// A MenuType missing from this map is left out of the menu; adding a pair here is what
        /// makes a new type show.
        /// </summary>
        private static readonly Dictionary<MenuType, string> Icons = new Dictionary<MenuType, string>
        {
            { MenuType.Main, IconResources.MenuHome },
            { MenuType.SearchProduct, IconResources.MenuSearch },
            { MenuType.Barcode, IconResources.MenuBarcode },
            { MenuType.BrowseCategories, IconResources.MenuBrowseCategories },
            { MenuType.ProductDetail, IconResources.Products },
            { MenuType.WishList, IconResources.MenuWishlist },
            { MenuType.Store, IconResources.MenuStores },
            { MenuType.FavoriteStore, IconResources.MenuFavoriteStore },
            { MenuType.Login, IconResources.MenuClubClasCard },
            { MenuType.UserSettings, IconResources.MenuSettings },
            { MenuType.Feedback, IconResources.MenuFeedback },
            { MenuType.About, IconResources.MenuAbout },
        };

        /// <summary>
        /// Gives each entry its menu icon and leaves out the entries that have none.
        /// </summary>
        public static IEnumerable<MenuItemEx> FilterIcons(this IEnumerable<MenuItemEx> items)
        {
            // Deferred: nothing is set until the result is enumerated, and each enumeration sets
            // Icon and AutomationId again on the same items.
            foreach (var item in items)
            {
                if (!Icons.TryGetValue(item.Type, out var icon))
                    continue;
                item.Icon = icon;
                // For MenuType.WishList this gives "MenuWishList".
                item.AutomationId = "Menu" + item.Type;
                yield return item;
            }
        }

        /// <summary>
        /// Enumerates the source once; after FilterIcons this is the point where the icons actually
        /// get set.
        /// </summary>
        public static ObservableCollection<T> ToObservableCollection<T>(this IEnumerable<T> items)
        {
            return new ObservableCollection<T>(items);
        }
    }
}
