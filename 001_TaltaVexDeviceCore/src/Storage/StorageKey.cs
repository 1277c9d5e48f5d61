namespace TaltaVex.Device.Core.Storage
{
    /// <summary>
    /// The keys that values are stored under.
    /// </summary>
    public static class StorageKey
    {
        public const string FavoriteStoreId = "FavoriteStoreId";
        public const string DeviceLocationLatitude = "DeviceLocationLatitude";
        public const string DeviceLocationLongitude = "DeviceLocationLongitude";
        public const string StorePickedFromPosition = "StorePickedFromPosition";
        public const string SearchString = "SearchString";
    }
}
