using SQLite.Net;
using SQLite.Net.Async;
using Newtonsoft.Json;
using XLabs.Serialization;
using System.Runtime.CompilerServices;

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

        [MethodImpl(MethodImplOptions.NoInlining)]
        public StorageJson(SQLiteConnectionWithLock sqlConnection, IJsonSerializer serializer)
        {
            _sqlConnection = sqlConnection;
            _serializer = serializer;

            // Initialisation runs last, after both fields are assigned, because the setup may use
            // them.
            InitStorage();
        }
    }
}
