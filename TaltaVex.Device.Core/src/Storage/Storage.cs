/*
 * Keeps key/value entries as rows of T in a SQLite table, turning each value into bytes with the
 * byte serializer. The constructor creates the table. SetAsync, GetAsync, ContainsAsync and
 * RemoveAsync each run on the thread pool through Task.Run and hold the connection's lock only
 * around the database call. SetAsync raises Changed once the row is written.
 */
using SQLite.Net;
using XLabs.Serialization;
using SQLite.Net.Async;
using System.Threading.Tasks;

namespace TaltaVex.Device.Core.Storage
{
    public partial class Storage<T> : IStorage where T : class, IStorageItem, new()
    {
        /// <summary>
        /// The shared locked connection and a byte serializer, where StorageJson uses a JSON
        /// serializer.
        /// </summary>
        private readonly SQLiteConnectionWithLock _sqlConnection;
        private readonly IByteSerializer _serializer;

        public Storage(SQLiteConnectionWithLock sqlConnection, IByteSerializer serializer)
        {
            _sqlConnection = sqlConnection;
            _serializer = serializer;

            // This call must stay after the assignments so initialisation sees both the connection
            // and the serializer.
            InitStorage();
        }

        public event System.EventHandler<StorageSettingItemChangedEventArgs> Changed;

        private void InitStorage()
        {
            using (_sqlConnection.Lock())
            {
                // The table for T is created while the lock is held, so the later Find,
                // InsertOrReplace and Delete calls have a table to work on.
                _sqlConnection.CreateTable<T>();
            }
        }

        public Task SetAsync(string key, object value)
        {
            return Task.Run(() =>
            {
                // The value is serialised before the lock is taken, so the lock covers only the
                // write.
                var item = new T { Key = key, Value = _serializer.SerializeToBytes(value) };
                using (_sqlConnection.Lock())
                {
                    // InsertOrReplace replaces any row that already has this key, so calling
                    // SetAsync twice with one key leaves one row holding the second value.
                    _sqlConnection.InsertOrReplace(item);
                }
                // Changed is raised after the lock is released, on the Task.Run thread, and
                // handlers receive the caller's original value rather than the stored bytes.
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
                // A key with no row returns defaultValue, which is default(TValue) when omitted,
                // for example 0 for int.
                return item == null ? defaultValue : _serializer.DeserializeFromBytes<TValue>(item.Value);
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
