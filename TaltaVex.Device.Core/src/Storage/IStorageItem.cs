using System.Runtime.CompilerServices;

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
        string Key { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        /// <summary>
        /// Propery for storing the value
        /// </summary>
        byte[] Value { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
    }
}
