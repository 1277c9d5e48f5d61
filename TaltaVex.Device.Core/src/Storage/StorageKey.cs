namespace TaltaVex.Device.Core.Storage
{
    /// <summary>
    /// The keys that values are stored under.
    /// </summary>
    public static class StorageKey
    {
        /// <summary>The key the settings storage is registered under.</summary>
        public const string SettingsStorageKey = "Settings";
        public const string FavoriteStoreId = "FavoriteStoreId";
        public const string DeviceLocationLatitude = "DeviceLocationLatitude";
        public const string DeviceLocationLongitude = "DeviceLocationLongitude";
        public const string StorePickedFromPosition = "StorePickedFromPosition";
        public const string SearchString = "SearchString";
        public const string PreferredMapApplication = "PreferredMapApplication";
        public const string FeedbackShakeToOpenKey = "FeedbackShakeToOpen";
        public const string Feedback = "Feedback";
    }
}
