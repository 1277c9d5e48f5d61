/*
 * Has the same key-and-bytes row shape as StorageItem but its own class, so SQLite.Net maps it to
 * a separate table.
 */
using SQLite.Net.Attributes;

namespace TaltaVex.Device.Core.Storage.Test
{
    public class TestItem : IStorageItem
    {
        private string _key;
        private byte[] _value;

        [PrimaryKey]
        public string Key
        {
            set { _key = value; }
            get { return _key; }
        }

        public byte[] Value
        {
            set { _value = value; }
            get { return _value; }
        }
    }
}
