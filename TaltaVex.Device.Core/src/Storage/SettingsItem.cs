/*
 * A SQLite.Net row that pairs a unique string primary key with an opaque byte-array value.
 */
using SQLite.Net.Attributes;

namespace TaltaVex.Device.Core.Storage
{
    public class SettingsItem : IStorageItem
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
