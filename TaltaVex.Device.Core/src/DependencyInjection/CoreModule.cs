/*
 * Registers the core's services with Autofac, almost all as single instances: a locked SQLite
 * connection on the main database, a JSON serializer, generic storage, the REST client over an
 * HttpMessageHandler, a SQLite cache on a second database file, and the repositories. Settings
 * storage comes from Storage<SettingsItem> and is handed to SettingsManager only once the
 * container is built. Both database paths lie in the folder DataFolder returns.
 */
using System;
using System.IO;
using System.Net.Http;
using Autofac;
using SQLite.Net;
using TaltaVex.Device.Core.Caching;
using TaltaVex.Device.Core.Caching.SQLite;
using TaltaVex.Device.Core.Data.Utils;
using TaltaVex.Device.Core.Networking;
using TaltaVex.Device.Core.Repositories;
using TaltaVex.Device.Core.Storage;
using XLabs.Serialization;

namespace TaltaVex.Device.Core.DependencyInjection
{
    /// <summary>
    /// Registers the core's storage, REST client and repositories. The platform registers IDevice,
    /// and may register its own HttpMessageHandler before this module.
    /// </summary>
    public class CoreModule : Module
    {
        public const string DatabaseName = "TaltaVex.db3";
        public const string CacheDatabaseName = "TaltaVexCache.db3";

        protected override void Load(ContainerBuilder builder)
        {
            // The lambda runs on first resolve, so the data folder is made then, not while the
            // module loads.
            builder.Register(c => new SQLiteConnectionWithLock(Path.Combine(DataFolder(), DatabaseName))).SingleInstance();
            builder.RegisterType<JsonSerializer>().As<IByteSerializer>().As<IJsonSerializer>().SingleInstance();
            builder.RegisterGeneric(typeof(Storage<>)).AsSelf().SingleInstance();
            builder.RegisterGeneric(typeof(StorageJson<>)).AsSelf().SingleInstance();
            // This registration is not single-instance, but the Storage<SettingsItem> it resolves
            // is, so plain and keyed IStorage resolve to one shared object.
            builder.Register(c => c.Resolve<Storage<SettingsItem>>()).As<IStorage>().Keyed<IStorage>(StorageKey.SettingsStorageKey);
            // Runs after Build; until then SettingsManager.Storage is null and its methods throw
            // NullReferenceException.
            builder.RegisterBuildCallback(c => SettingsManager.Storage = c.Resolve<IStorage>());

            // PreserveExistingDefaults keeps a handler the platform registered earlier as the
            // default; this one serves only when none was.
            builder.RegisterType<HttpClientHandler>().As<HttpMessageHandler>().SingleInstance().PreserveExistingDefaults();
            builder.RegisterType<RestClient>().As<IRestClient>().SingleInstance();
            // One registration, so ICacheProvider and IAsyncCacheProvider share one cache object.
            builder.Register(c => new SQLiteSimpleCache(Path.Combine(DataFolder(), CacheDatabaseName))).As<ICacheProvider>().As<IAsyncCacheProvider>().SingleInstance();
            builder.RegisterType<SalesChannelRepository>().As<ISalesChannelRepository>().SingleInstance();
            builder.RegisterType<CachedSalesChannelRepository>().AsSelf().SingleInstance();
            builder.RegisterType<CachedCategoryRepository>().AsSelf().SingleInstance();
            builder.RegisterType<LoyaltyMemberRepository>().As<ILoyaltyMemberRepository>().SingleInstance();
            builder.RegisterType<AppVersionRepository>().As<IAppVersionRepository>().SingleInstance();
            builder.RegisterType<CampaignRepository>().As<ICampaignRepository>().SingleInstance();
            builder.RegisterType<CategoryRepository>().As<ICategoryRepository>().SingleInstance();
            builder.RegisterType<CountryRepository>().AsSelf().SingleInstance();
            builder.RegisterType<FeedbackRepository>().As<IFeedbackRepository>().SingleInstance();
            builder.RegisterType<PdfRepository>().As<IPdfRepository>().SingleInstance();
            builder.RegisterType<ProductRepository>().As<IProductRepository>().SingleInstance();
            builder.RegisterType<WishListRepository>().As<IWishListRepository>().SingleInstance();
        }

        /// <summary>The app's data folder on the device.</summary>
        private static string DataFolder()
        {
            // CreateDirectory does nothing when the folder already exists.
            var folder = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create);
            Directory.CreateDirectory(folder);
            return folder;
        }
    }
}
