namespace TaltaVex.Device.Core.Storage
{
    /// <summary>
    /// The keys that values are stored under.
    /// </summary>
    public static class StorageKey
    {
        public const string FavoriteStoreId = "FavoriteStoreId";
    }
}
