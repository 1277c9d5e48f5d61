using SQLite.Net.Attributes;
using System.Runtime.CompilerServices;

namespace TaltaVex.Device.Core.Storage.Test
{
    /// <summary>
    /// Row type of the same key/value shape used for storage tests, kept in its own table.
    /// </summary>
    public class TestItem : IStorageItem
    {
        private string _key;
        private byte[] _value;

        /// <summary>
        /// Marked PrimaryKey, so a test row with a reused key conflicts.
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
