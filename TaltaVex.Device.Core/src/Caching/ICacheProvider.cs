namespace TaltaVex.Device.Core.Caching
{
    /// <summary>
    /// Keeps objects by key across restarts.
    /// </summary>
    public interface ICacheProvider
    {
        /// <summary>The object stored under the key, or default when there is none.</summary>
        T GetCachedObjectForKey<T>(string key);

        /// <summary>Stores the object under the key; null removes it.</summary>
        void StoreObject(string key, object value);
    }

    /// <summary>
    /// A cache on its own connection, safe to use from any thread.
    /// </summary>
    public interface IAsyncCacheProvider : ICacheProvider
    {
    }
}
