namespace TaltaVex.Device.Core.Storage
{
    /// <summary>
    /// Interface for an storageitem
    /// </summary>
    public interface IStorageItem
    {
        /// <summary>
        /// Property for storing the key
        /// </summary>
        string Key { get; set; }

        /// <summary>
        /// Propery for storing the value
        /// </summary>
        byte[] Value { get; set; }
    }
}
