namespace TaltaVex.Device.Core.Caching.SQLite
{
    using Autofac;
    using global::SQLite.Net;
    using global::SQLite.Net.Attributes;
    using global::SQLite.Net.Async;
    using global::SQLite.Net.Interop;

    public class SQLiteSimpleCache : SQLiteConnectionWithLock, IAsyncCacheProvider
    {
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
            }

            /// <summary>
            /// One row per key; inserting a second row with an existing key fails.
            /// </summary>
            [PrimaryKey]
            public string Key { get; set; }

            public byte[] Blob { get; set; }
        }
    }
}
