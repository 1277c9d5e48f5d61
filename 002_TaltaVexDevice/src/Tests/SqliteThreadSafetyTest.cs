using System;
using TaltaVex.Device.Core.Data;
using TaltaVex.Device.Core.Repositories;
using TaltaVex.Device.Core.Storage;
using TaltaVex.Device.Core.Settings;
using TaltaVex.Device.Core.Storage.Test;
using System.Runtime.CompilerServices;
using System.Diagnostics;

namespace TaltaVex.Device.Tests
{
    public class SqliteThreadSafetyTest
    {
        private readonly IStorage _storage1;
        private bool _error;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqliteThreadSafetyTest(Core.Storage.Storage<TestItem> storage1)
        {
            _storage1 = storage1;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CallSetAsyncTest1()
        {
            CallSetAsync("1");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CallSetAsyncTest2()
        {
            CallSetAsync("2");
        }

        /// <summary>
        /// Stores an item under the key and then checks it exists and reads back; any failure sets
        /// the shared error flag.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private async void CallSetAsync(string key)
        {
            await _storage1.SetAsync(key, new TestItem());

            if (await _storage1.ExistsAsync(key) == false)
            {
                _error = true;
                Debug.WriteLine("Fail: " + key);
            }

            if (await _storage1.GetAsync<string>(key) == null)
            {
                _error = true;
                Debug.WriteLine("Fail: " + key);
            }
        }
    }
}
