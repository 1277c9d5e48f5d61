using System.Threading.Tasks;

namespace TaltaVex.Device.Core.Storage
{
    /// <summary>
    /// The other call shapes that callers use on <see cref="IStorage"/>.
    /// </summary>
    public static class StorageExtensions
    {
        public static Task SaveAsync(this IStorage storage, string key, object value)
        {
            return storage.SetAsync(key, value);
        }

        public static Task<bool> ExistsAsync(this IStorage storage, string key)
        {
            return storage.ContainsAsync(key);
        }

        /// <summary>Writes a value without waiting for it.</summary>
        public static void Save(this IStorage storage, string key, object value)
        {
            storage.SetAsync(key, value);
        }

        public static Task SaveValue(this IStorage storage, string key, object value)
        {
            return storage.SetAsync(key, value);
        }

        public static Task<T> GetSetting<T>(this IStorage storage, string key, T defaultValue)
        {
            return storage.GetAsync(key, defaultValue);
        }

        public static T Get<T>(this IStorage storage, string key)
        {
            return storage.GetValue<T>(key);
        }

        /// <summary>Writes a value; <paramref name="wait"/> waits for it.</summary>
        public static void Add<T>(this IStorage storage, string key, T value, bool wait)
        {
            var task = storage.SetAsync(key, value);
            if (wait)
                task.GetAwaiter().GetResult();
        }

        /// <summary>Removes the key and reports whether it is gone.</summary>
        public static async Task<bool> InvalidateAsync(this IStorage storage, string key)
        {
            await storage.RemoveAsync(key);
            return !await storage.ContainsAsync(key);
        }

        /// <summary>Reads a value, waiting for it.</summary>
        public static T GetValue<T>(this IStorage storage, string key)
        {
            return storage.GetAsync<T>(key).GetAwaiter().GetResult();
        }

        /// <summary>Writes a value, waiting for it.</summary>
        public static void SetValue<T>(this IStorage storage, string key, T value)
        {
            storage.SetAsync(key, value).GetAwaiter().GetResult();
        }

        /// <summary>The favourite store's id, or 0 when none is chosen.</summary>
        public static Task<long> GetFavoriteStoreAsync(this IStorage storage)
        {
            return storage.GetAsync<long>(StorageKey.FavoriteStoreId);
        }
    }
}
