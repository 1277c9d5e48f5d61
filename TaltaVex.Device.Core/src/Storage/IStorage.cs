using System.Threading.Tasks;

namespace TaltaVex.Device.Core.Storage
{
    /// <summary>
    /// Interface for storage
    /// </summary>
    public interface IStorage
    {
        /// <summary>
        /// Method to store async.
        /// </summary>
        /// <param name="key">Key to save under.</param>
        /// <param name="value">Value to save.</param>
        /// <returns>A <see cref="Task"/>.</returns>
        Task SetAsync(string key, object value);

        /// <summary>
        /// Method to retreive from store.
        /// </summary>
        /// <typeparam name="T">Genetic type.</typeparam>
        /// <param name="key">Key to get.</param>
        /// <param name="defaultValue">Optional default value.</param>
        /// <returns>A <see cref="Task{T}"/>.</returns>
        Task<T> GetAsync<T>(string key, T defaultValue = default(T));

        /// <summary>
        /// Method to check if it contains a key.
        /// </summary>
        /// <param name="key">Key to check if contains in store.</param>
        /// <returns>A <see cref="Task"/>.</returns>
        Task<bool> ContainsAsync(string key);

        /// <summary>
        /// Method to remove from store.
        /// </summary>
        /// <param name="key">Key to delete from store.</param>
        /// <returns>A <see cref="Task"/>.</returns>
        Task RemoveAsync(string key);

        /// <summary>
        /// Raised after a value is set.
        /// </summary>
        event System.EventHandler<StorageSettingItemChangedEventArgs> Changed;
    }
}
