namespace TaltaVex.Device.Core.Constants
{
    public static class WishlistStorageKeys
    {
        /// <summary>All wish lists on the device, by name.</summary>
        public const string WishLists = "WishLists";
    }
}
