using TaltaVex.Device.Core.Storage;

namespace TaltaVex.Device.Core.Data.Utils
{
    /// <summary>
    /// The settings storage for callers that read and write it by key, without waiting. The
    /// container gives it its storage when it is built.
    /// </summary>
    public static class SettingsManager
    {
        public static IStorage Storage { get; set; }

        public static T GetValueOrDefault<T>(string key, T defaultValue)
        {
            return Storage.GetAsync(key, defaultValue).GetAwaiter().GetResult();
        }

        public static void SetValue<T>(string key, T value)
        {
            Storage.SetValue(key, value);
        }

        public static class Keys
        {
            /// <summary>The name of the wish list in use.</summary>
            public const string WishlistActiveWishlist = "WishlistActiveWishlist";

            /// <summary>The name of the user's main wish list.</summary>
            public const string WishlistMainWishlist = "WishlistMainWishlist";
        }
    }
}
