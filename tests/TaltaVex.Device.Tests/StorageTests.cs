/*
 * Exercises device storage against the app's SQLite database: key-value storage in its bytes and
 * JSON forms, the locale written at start, concurrent writers, and the store-list cache across a
 * simulated restart. Storage and repositories come from the app container, except where a test
 * builds its own instances to read the database file directly or to cut off the network.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using Autofac;
using SQLite.Net;
using TaltaVex.Device.Core;
using TaltaVex.Device.Core.Caching;
using TaltaVex.Device.Core.DependencyInjection;
using TaltaVex.Device.Core.Device;
using TaltaVex.Device.Core.Model;
using TaltaVex.Device.Core.Networking;
using TaltaVex.Device.Core.Repositories;
using TaltaVex.Device.Core.Storage;
using TaltaVex.Device.Core.Storage.Test;
using TaltaVex.Device.Services;
using XLabs.Serialization;
using Xunit;

namespace TaltaVex.Device.Tests
{
    [Collection("app")]
    public class StorageTests
    {
        private readonly AppFixture _app;

        public StorageTests(AppFixture app)
        {
            _app = app;
        }

        /// <summary>
        /// Runs the key-value theory once for each storage implementation.
        /// </summary>
        public static TheoryData<string> Kinds => new TheoryData<string> { "bytes", "json" };

        private static IStorage Storage(string kind) => kind == "bytes"
            ? AppContainer.Container.Resolve<Storage<StorageItem>>()
            : AppContainer.Container.Resolve<StorageJson<StorageItem>>();

        [Theory]
        [MemberData(nameof(Kinds))]
        public async Task SetGetContainsAndRemoveKeepValuesByKey(string kind)
        {
            var storage = Storage(kind);
            // A key per kind keeps the two theory runs apart.
            var key = "list-" + kind;

            Assert.False(await storage.ContainsAsync(key));
            // A missing key gives back the default that was passed in, here 7.
            Assert.Equal(7, await storage.GetAsync(key, 7));

            StorageSettingItem changed = null;
            // The handler keeps the item from the last Changed event, so its key can be checked
            // after the first write.
            storage.Changed += (sender, e) => changed = e.StorageSettingItem;
            await storage.SetAsync(key, new Locale("nb", "NO"));
            Assert.Equal(key, changed.Key);
            // Writing the same key again overwrites it: the read sees the second country code.
            await storage.SetAsync(key, new Locale("da", "DK"));
            Assert.True(await storage.ContainsAsync(key));
            Assert.Equal("DK", (await storage.GetAsync<Locale>(key)).CountryCode);

            await storage.RemoveAsync(key);
            Assert.False(await storage.ContainsAsync(key));
            // After removal, a typed read without a default returns null.
            Assert.Null(await storage.GetAsync<Locale>(key));
        }

        [Fact]
        public void TheLocaleSavedAtStartIsInTheDatabaseFileForTheNextStart()
        {
            // Opens the fixture's database file on a new connection, as the next start would.
            var file = Path.Combine(_app.DataDirectory, CoreModule.DatabaseName);
            using (var connection = new SQLiteConnectionWithLock(file))
            {
                var settings = new Storage<SettingsItem>(connection, new JsonSerializer());
                Assert.Equal("SE", settings.GetValue<Locale>(LocaleService.LocaleKey).CountryCode);
            }
        }

        [Fact]
        public async Task ConcurrentWritersReadBackWhatTheyWrote()
        {
            // Run reports whether concurrent writers through this storage each read back their own
            // values.
            var check = new SqliteThreadSafetyTest(AppContainer.Container.Resolve<Storage<TestItem>>());
            Assert.True(await check.Run());
        }

        [Fact]
        public async Task StoreCacheServesAfterARestartAndInvalidateSendsTheNextReadToTheServer()
        {
            var cache = AppContainer.Container.Resolve<ICacheProvider>();
            var device = AppContainer.Container.Resolve<IDevice>();
            var stores = AppContainer.Container.Resolve<CachedSalesChannelRepository>();
            Assert.Equal(3, (await stores.GetAll()).Count);
            // The read fills the cache under "salesChannels" with all three stores.
            Assert.Equal(3, cache.GetCachedObjectForKey<StoresCacheItem>("salesChannels").SalesChannels.Count);

            // As after a restart, with the server out of reach: the stored copy is served.
            var unreachable = new SalesChannelRepository(new UnreachableRestClient());
            var restarted = new CachedSalesChannelRepository(unreachable, cache, device);
            Assert.Equal("TaltaVex Göteborg", (await restarted.GetById(2)).Name);

            // Invalidate empties the cache entry, so GetAll goes to the client and surfaces its
            // HttpRequestException.
            restarted.Invalidate();
            Assert.Null(cache.GetCachedObjectForKey<StoresCacheItem>("salesChannels"));
            await Assert.ThrowsAsync<HttpRequestException>(() => restarted.GetAll());
        }

        /// <summary>A server that cannot be reached.</summary>
        private class UnreachableRestClient : IRestClient
        {
            public event EventHandler<ConnectionStatusEventArgs> ConnectionStatusChanged;

            public Task<T> GetAsync<T>(string url) => throw new HttpRequestException("unreachable");

            public Task PostAsync(string url, object content) => throw new HttpRequestException("unreachable");

            public Task<T> PostAsync<T>(string url, object content) => throw new HttpRequestException("unreachable");

            public Task DeleteAsync(string url) => throw new HttpRequestException("unreachable");

            public Task<TResponse> SendPostRequest<TRequest, TResponse>(TRequest request) => throw new HttpRequestException("unreachable");

            public Task SendPostRequest(object request) => throw new HttpRequestException("unreachable");

            public Task<string> DownloadImage(string url) => throw new HttpRequestException("unreachable");
        }
    }
}
