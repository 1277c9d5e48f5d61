using System;

namespace TaltaVex.Device.Core.Storage
{
    /// <summary>
    /// A value as it was set, under its key.
    /// </summary>
    public class StorageSettingItem
    {
        public string Key { get; set; }

        public object Value { get; set; }
    }

    public class StorageSettingItemChangedEventArgs : EventArgs
    {
        public StorageSettingItemChangedEventArgs(StorageSettingItem item)
        {
            StorageSettingItem = item;
        }

        public StorageSettingItem StorageSettingItem { get; }
    }
}
