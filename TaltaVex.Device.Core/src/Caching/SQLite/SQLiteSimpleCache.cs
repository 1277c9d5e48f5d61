/*
 * Keeps a string-keyed object cache in a SQLite database. Values are serialized to JSON and stored
 * as UTF-8 bytes in one table, then deserialized on read. Every table access runs inside the
 * connection's lock.
 */
namespace TaltaVex.Device.Core.Caching.SQLite
{
    using System.Text;
    using Autofac;
    using Newtonsoft.Json;
    using global::SQLite.Net;
    using global::SQLite.Net.Attributes;
    using global::SQLite.Net.Async;
    using global::SQLite.Net.Interop;
    using PrimaryKeyAttribute = global::SQLite.PrimaryKeyAttribute;

    public class SQLiteSimpleCache : SQLiteConnectionWithLock, IAsyncCacheProvider
    {
        /// <summary>
        /// The table is created under the lock before any read or write can reach it.
        /// </summary>
        public SQLiteSimpleCache(string databasePath) : base(databasePath)
        {
            using (Lock())
            {
                CreateTable<SQliteCacheTable>();
            }
        }

        public T GetCachedObjectForKey<T>(string key)
        {
            SQliteCacheTable row;
            using (Lock())
            {
                row = Find<SQliteCacheTable>(key);
            }
            // Decoding happens after the lock is released. A missing key yields default(T), such
            // as null for a class or 0 for int.
            return row == null ? default(T) : JsonConvert.DeserializeObject<T>(Encoding.UTF8.GetString(row.Blob));
        }

        public void StoreObject(string key, object value)
        {
            using (Lock())
            {
                // A null value removes the key instead of storing JSON "null". Otherwise
                // InsertOrReplace overwrites an existing row, so repeated stores do not hit the
                // primary-key failure.
                if (value == null)
                    Delete<SQliteCacheTable>(key);
                else
                    InsertOrReplace(new SQliteCacheTable(key, Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(value))));
            }
        }

        protected class SQliteCacheTable
        {

            /// <summary>
            /// SQLite.Net creates rows through a public parameterless constructor when reading
            /// query results, so this one must stay.
            /// </summary>
            public SQliteCacheTable()
            {
            }

            public SQliteCacheTable(string key, byte[] blob)
            {
                Key = key;
                Blob = blob;
            }

            /// <summary>
            /// One row per key; inserting a second row with an existing key fails.
            /// </summary>
            [PrimaryKey]
            public string Key { get; set; }

            /// <summary>
            /// Holds the UTF-8 encoded JSON text of the stored value.
            /// </summary>
            public byte[] Blob { get; set; }
        }
    }
}
