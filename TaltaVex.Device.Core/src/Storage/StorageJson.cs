/*
 * Keeps key/value entries as rows of T in a SQLite table, storing each value as JSON text encoded
 * in UTF-8 bytes. The constructor creates the table. The set, get, contains and remove calls each
 * run through Task.Run and hold the connection's lock only while they touch the database. SetAsync
 * raises Changed after writing.
 */
using SQLite.Net;
using SQLite.Net.Async;
using Newtonsoft.Json;
using XLabs.Serialization;
using System.Threading.Tasks;

namespace TaltaVex.Device.Core.Storage
{
    public partial class StorageJson<T> : IStorage where T : class, IStorageItem, new()
    {
        /// <summary>
        /// A SQLiteConnectionWithLock lets this storage share one connection with other users
        /// through its lock.
        /// </summary>
        private readonly SQLiteConnectionWithLock _sqlConnection;
        private readonly IJsonSerializer _serializer;

        public StorageJson(SQLiteConnectionWithLock sqlConnection, IJsonSerializer serializer)
        {
            _sqlConnection = sqlConnection;
            _serializer = serializer;

            // Initialisation runs last, after both fields are assigned, because the setup may use
            // them.
            InitStorage();
        }

        public event System.EventHandler<StorageSettingItemChangedEventArgs> Changed;

        private void InitStorage()
        {
            using (_sqlConnection.Lock())
            {
                // The table for T is created under the lock before any other call can read or
                // write rows in it.
                _sqlConnection.CreateTable<T>();
            }
        }

        public Task SetAsync(string key, object value)
        {
            return Task.Run(() =>
            {
                // The value is turned into a JSON string and then into UTF-8 bytes, and GetAsync
                // reverses both steps in the opposite order.
                var item = new T { Key = key, Value = System.Text.Encoding.UTF8.GetBytes(_serializer.SerializeToString(value)) };
                using (_sqlConnection.Lock())
                {
                    // Because rows are replaced by key, a repeated key overwrites the earlier
                    // value instead of adding a second row.
                    _sqlConnection.InsertOrReplace(item);
                }
                // Handlers are called outside the lock, on the pool thread, with the unserialised
                // value the caller passed.
                Changed?.Invoke(this, new StorageSettingItemChangedEventArgs(new StorageSettingItem { Key = key, Value = value }));
            });
        }

        public Task<TValue> GetAsync<TValue>(string key, TValue defaultValue = default(TValue))
        {
            return Task.Run(() =>
            {
                T item;
                using (_sqlConnection.Lock())
                {
                    item = _sqlConnection.Find<T>(key);
                }
                // A missing row yields defaultValue; otherwise the bytes are decoded as UTF-8 and
                // deserialised as TValue outside the lock.
                return item == null ? defaultValue : _serializer.DeserializeFromString<TValue>(System.Text.Encoding.UTF8.GetString(item.Value));
            });
        }

        public Task<bool> ContainsAsync(string key)
        {
            return Task.Run(() =>
            {
                using (_sqlConnection.Lock())
                {
                    return _sqlConnection.Find<T>(key) != null;
                }
            });
        }

        public Task RemoveAsync(string key)
        {
            return Task.Run(() =>
            {
                using (_sqlConnection.Lock())
                {
                    _sqlConnection.Delete<T>(key);
                }
            });
        }
    }
}
