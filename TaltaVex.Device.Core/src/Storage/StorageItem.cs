/*
 * A SQLite.Net row with a string primary key and a raw byte-array value; being its own class, it
 * maps to its own table.
 */
using SQLite.Net.Attributes;

namespace TaltaVex.Device.Core.Storage
{
    public class StorageItem : IStorageItem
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
