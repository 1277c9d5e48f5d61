using SQLite.Net;
using XLabs.Serialization;
using SQLite.Net.Async;
using System.Runtime.CompilerServices;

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

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Storage(SQLiteConnectionWithLock sqlConnection, IByteSerializer serializer)
        {
            _sqlConnection = sqlConnection;
            _serializer = serializer;

            // This call must stay after the assignments so initialisation sees both the connection
            // and the serializer.
            InitStorage();
        }
    }
}
