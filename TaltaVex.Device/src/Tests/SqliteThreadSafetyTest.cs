/*
 * Checks that the storage can serve two writers at once. Run starts two thread-pool tasks; each
 * writes a new TestItem under its own key ("1" or "2"), then checks that the key exists and that
 * the item reads back. Any failed check logs the key and sets a shared error flag. Run returns
 * false when the flag is set.
 */
using System;
using TaltaVex.Device.Core.Repositories;
using TaltaVex.Device.Core.Storage;
using TaltaVex.Device.Core.Storage.Test;
using System.Diagnostics;
using System.Threading.Tasks;

namespace TaltaVex.Device.Tests
{
    public class SqliteThreadSafetyTest
    {
        private readonly IStorage _storage;
        /// <summary>
        /// Only ever set to true and never reset, so once any run on this instance fails, every
        /// later Run on it also returns false.
        /// </summary>
        private bool _error;

        public SqliteThreadSafetyTest(Core.Storage.Storage<TestItem> storage)
        {
            _storage = storage;
        }

        /// <summary>
        /// Runs both writers at once; true when each could read back what it wrote.
        /// </summary>
        public async Task<bool> Run()
        {
            await Task.WhenAll(Task.Run(CallSetAsyncTest1), Task.Run(CallSetAsyncTest2));
            return !_error;
        }

        private Task CallSetAsyncTest1()
        {
            return CallSetAsync("1");
        }

        private Task CallSetAsyncTest2()
        {
            return CallSetAsync("2");
        }

        private async Task CallSetAsync(string key)
        {
            await _storage.SetAsync(key, new TestItem());

            // Existence and a read are checked separately, so one key can log two failures.
            if (await _storage.ExistsAsync(key) == false)
            {
                _error = true;
                Debug.WriteLine("Fail: " + key);
            }

            if (await _storage.GetAsync<TestItem>(key) == null)
            {
                _error = true;
                Debug.WriteLine("Fail: " + key);
            }
        }
    }
}
