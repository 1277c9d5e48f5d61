/*
 * Collects fixed string values, grouped by feature, as static readonly fields of a class that has
 * no instance members, so reading them needs no object. Every value in the class differs from
 * every other, so no two fields compare equal. Several values differ from their field names, and
 * anything matching on them compares the value, not the name.
 */
namespace TaltaVex.Device.Common.Resources
{
    public class MessageResources
    {
        // Mainmenu
        public static readonly string HideSlideInMenu = "HideSlideInMenu";
        public static readonly string SlideInMenuEnable = "SlideInMenu";
        /// <summary>
        /// ChangeDetailPage holds NavigateToDetailsPage and SelectMenuItem holds
        /// SelectedMenuItemName, so searching for the field name will not find the string.
        /// </summary>
        public static readonly string ChangeDetailPage = "NavigateToDetailsPage";
        public static readonly string SelectMenuItem = "SelectedMenuItemName";
        public static readonly string GestureEnable = "SlideInMenuGestureEnable";

        public static readonly string SetActivityIndicatorOn = "SetActivityIndicatorOn";
        public static readonly string SetActivityIndicatorOff = "SetActivityIndicatorOff";

        // Barcode
        public static readonly string ScanResult = "ScanResult";
        public static readonly string ScanCompleted = "ScanCompleted";
        public static readonly string ScanError = "ScanError";

        // Search
        public static readonly string SearchCategoryId = "SearchCategoryId";
        public static readonly string SearchAllCategoryId = "SearchAllCategoryId";
        /// <summary>
        /// Here too the value differs from the field name: SearchBarcode is SearchWithBarcodeResult
        /// and PickScanResult is ResultItemTapped.
        /// </summary>
        public static readonly string SearchBarcode = "SearchWithBarcodeResult";
        public static readonly string PickScanResult = "ResultItemTapped";
        public static readonly string BroadSearchStarted = "BroadSearchStarted";

        // Wishlist
        public static readonly string AddToWishList = "AddToWishList";
        /// <summary>
        /// AddToWishList above shares its field name with IconResources.AddToWishList, but the two
        /// hold different strings, so qualify it with the class name when both classes are in
        /// scope.
        /// </summary>
        public static readonly string DeleteAllWishList = "DeleteAllWishlistProducts";
        public static readonly string WishListSorting = "WishListSorting";

        // Update
        public static readonly string ShowUpdateDialog = "ShowUpdateDialogService";
        public static readonly string ShowFeedbackThanksDialog = "ShowFeedbackThanksDialog";

        // Store
        public static readonly string NewStoreSetShelfInfo = "NewStoreSetShelfInfo";
        public static readonly string DeviceLocationChanged = "DeviceLocationChanged";
        public static readonly string StoreDistanceChanged = "StoreDistanceChanged";

        // Feedback
        public static readonly string SwitchShakeForFeedback = "ShakeForFeedbackEnableChange";
        /// <summary>The platform felt the device being shaken.</summary>
        public static readonly string ShakeDetected = "ShakeDetected";

        // wishlist
        public static readonly string ScanArticleAddWishList = "ScanWishlist";
        /// <summary>
        /// Compare against the NoNetwork and SomethingWentWrong values exactly as written, not
        /// against the field names.
        /// </summary>
        public static readonly string NoNetwork = "NoNetowrkPopup";
        public static readonly string SomethingWentWrong = "SomethinfWentWrong";
        public static readonly string UpdateSelectWishlist = "SelectStoreWishlist";
    }
}
