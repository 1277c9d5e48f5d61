using SQLite.Net.Attributes;
using System.Runtime.CompilerServices;

namespace TaltaVex.Device.Core.Storage
{
    /// <summary>
    /// General key/value row with the same shape as SettingsItem, but it maps to its own table.
    /// </summary>
    public class StorageItem : IStorageItem
    {
        private string _key;

        private byte[] _value;

        /// <summary>
        /// Marked PrimaryKey, so each stored item has a unique key.
        /// </summary>
        [PrimaryKey]
        public string Key
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _key = value; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _key; }
        }

        public byte[] Value
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _value = value; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _value; }
        }
    }
}
