/*
 * Gives the app one place to read image names, grouped by screen, as static readonly strings set
 * by the type's initializer before first use. Values come in two forms, file names ending in .png
 * and bare names with no extension, and each is handed back exactly as written. Several fields
 * share a value, but each holds its own literal, so editing one leaves its twins unchanged.
 * Because the fields are readonly rather than const, other assemblies read the value at run time
 * instead of copying it in when they compile.
 */
using System;

namespace TaltaVex.Device.Common.Resources
{
    public static class IconResources
    {
        // Global   
        public static readonly string Location = "ic_pin_active_32.png";
        /// <summary>
        /// Phone, Scan, Basket and Checked are bare names, while Location, set just above, is the
        /// only entry in this group with a .png extension.
        /// </summary>
        public static readonly string Phone = "Phone";
        public static readonly string Scan = "Scan";
        public static readonly string Basket = "Basket";
        public static readonly string Checked = "Checked";

        // MainMenu
        public static readonly string Menu = "Hamburger";
        public static readonly string MenuHome = "MenuHome";
        /// <summary>
        /// Same file as ActionBarBarcode and the Stores group's Barcode; changing this literal
        /// leaves those two on the old image.
        /// </summary>
        public static readonly string MenuBarcode = "ic_barcode_24.png";
        public static readonly string MenuFavoriteStore = "ic_favorite_store_on_24.png";
        public static readonly string MenuFeedback = "ic_message_24.png";
        /// <summary>
        /// MenuSearch, ActionBarShoppingList and ActionBarSearch all hold ic_search_32.png, so the
        /// three stay alike only while all three literals match.
        /// </summary>
        public static readonly string MenuSearch = "ic_search_32.png";
        public static readonly string MenuSettings = "ic_settings_24.png";
        public static readonly string MenuWishlist = "ic_heart_on_24.png";
        public static readonly string MenuStores = "StoresView";
        public static readonly string MenuBrowseCategories = "ViewCategories";
        public static readonly string MenuClubClasCard = "ClubCard";
        public static readonly string MenuAbout = "AboutContent";

        // ActionBar
        public static readonly string ActionBarShoppingList = "ic_search_32.png";
        /// <summary>
        /// ActionBarShoppingList just above holds this same search file.
        /// </summary>
        public static readonly string ActionBarSearch = "ic_search_32.png";
        public static readonly string ActionBarOverflow = "overflow96.png";
        public static readonly string ActionBarFilter = "ic_filter_24.png";
        public static readonly string ActionBarShare = "ShareIcon.png";
        public static readonly string ActionBarBarcode = "ic_barcode_24.png";
        public static readonly string ActionBarBarcodeCheck = "ic_barcode_check_24.png";
        public static readonly string ActionBarAddCard = "AddCard";

        // ShoppingCart
        public static readonly string EmptyCart = "ShoppingCartEmptyState";
        /// <summary>
        /// WishListDeleteRow holds this same ShoppingCartDelete string.
        /// </summary>
        public static readonly string Delete = "ShoppingCartDelete";

        // Category
        public static readonly string CategoryNext = "CategoryListNext";

        // ProductDetails
        public static readonly string StarEmpty = "StarEmpty";
        public static readonly string StarHalf = "StarHalf";
        public static readonly string StarFull = "StarFull";
        public static readonly string Plus = "ProductDetailsPlus";
        public static readonly string Minus = "ProductDetailsMinus";
        /// <summary>
        /// FavoriteOn and FavoriteOff are the _32 heart files; the Menu group uses a _24 heart, and
        /// the ProductInformation and Wishlist groups use _20 hearts.
        /// </summary>
        public static readonly string FavoriteOn = "ic_heart_on_32.png";
        public static readonly string FavoriteOff = "ic_heart_off_32.png";

        // Stores
        public static readonly string OpenDot = "ic_dot_open_20.png";
        public static readonly string ClosedDot = "ic_dot_closed_20.png";
        public static readonly string StoreEmptyState = "EmptyMap";
        /// <summary>
        /// Repeats the barcode file of MenuBarcode and ActionBarBarcode under a Stores-group name.
        /// </summary>
        public static readonly string Barcode = "ic_barcode_24.png";
        public static readonly string Products = "ic_search_72.png";
        public static readonly string FindStore = "ic_store_72.png";
        public static readonly string Route = "Route";

        // Searchview
        public static readonly string Up = "SearchUp";
        public static readonly string Prev = "SearchPrev";
        public static readonly string Next = "SearchNext";
        public static readonly string ZoomImage = "Zoom";

        // ProductInformation
        public static readonly string AddToWishList = "ic_heart_off_20.png";
        /// <summary>
        /// The three stock fields map in, low and out of stock to values ending in Green, Yellow
        /// and Red.
        /// </summary>
        public static readonly string InStock = "ProductInformationGreen";
        public static readonly string LowStock = "ProductInformationYellow";
        public static readonly string OutOfStock = "ProductInformationRed";

        // Categories
        public static readonly string CategoryElectrical = "ElectricalIcon.png";
        /// <summary>
        /// Category file names follow no single pattern: most end in Icon.png, while
        /// CategoryLeisure and CategoryOffice use ic_nav_ names, so each value has to be read here
        /// rather than built from the category name.
        /// </summary>
        public static readonly string CategoryHardware = "HardwareIcon.png";
        public static readonly string CategoryMultimedia = "MultimediaIcon.png";
        public static readonly string CategoryHome = "homeandcookIcon.png";
        public static readonly string CategoryLeisure = "ic_nav_quickA4.png";
        public static readonly string CategorySparepart = "SparepartsIcon.png";
        public static readonly string CategoryOffice = "ic_nav_ferret.png";

        // Wishlist
        public static readonly string WishListEmptyState = "WishListEmptyState";
        /// <summary>
        /// WishListChecked holds the same heart file as AddToWishList in the ProductInformation
        /// group.
        /// </summary>
        public static readonly string WishListChecked = "ic_heart_off_20.png";
        public static readonly string WishListUnchecked = "ic_check_20.png";
        public static readonly string WishListDeleteRow = "ShoppingCartDelete";
        public static readonly string WishListDeleteAll = "ic_delete_32.png";
        public static readonly string WishListSort = "ic_sort_32.png";


        /// <summary>
        /// Stands outside any group comment and is the only _48 search file; the others use _32 and
        /// _72.
        /// </summary>
        public static readonly string SearchEmptyState = "search_48.png";

        //Store page 
        public static readonly string OfflineState = "Connectivity-off-64.png";

        #region Language and Icon Files
        // Icon Flags
        public static readonly string FlagSweden = "SwedenFlag.png";
        public static readonly string FlagNorway = "NorwayFlag.png";
        public static readonly string FlagFinland = "FinlandFlag.png";
        /// <summary>
        /// The combined Finland and Sweden flag is its own file, separate from FlagFinland and
        /// FlagSweden.
        /// </summary>
        public static readonly string FlagFinlandSweden = "FinlandSwedenFlag.png";
        public static readonly string FlagUnitedKingdom = "UnitedKingdonFlag.png";
        public static readonly string FlagGermany = "GermanyFlag.png";
        #endregion
    }

}
