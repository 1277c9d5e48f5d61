using System;
using Autofac;
using TaltaVex.Device.Core;
using TaltaVex.Device.Core.DependencyInjection;
using TaltaVex.Device.Core.Logging;
using TaltaVex.Device.Core.Message;
using TaltaVex.Device.Core.Service;
using TaltaVex.Device.Core.Services;
using TaltaVex.Device.Core.Sync;
using TaltaVex.Device.Logging;
using TaltaVex.Device.Model;
using TaltaVex.Device.Services;
using TaltaVex.Device.ViewModel;
using TaltaVex.Device.Views;

namespace TaltaVex.Device
{
    /// <summary>
    /// The app's one container. The platform registers its own services (IDevice, the HTTP
    /// handler, the scanner...) through <paramref name="registerPlatform"/>; the app adds its own.
    /// </summary>
    public static class AppContainer
    {
        public static IContainer Container { get; private set; }

        public static IContainer Build(Action<ContainerBuilder> registerPlatform)
        {
            var builder = new ContainerBuilder();
            registerPlatform(builder);
            builder.RegisterModule<CoreModule>();

            builder.RegisterType<InsightsLogger>().As<ILogger>().SingleInstance();
            builder.RegisterType<GoogleAnalyticsService>().As<IGoogleAnalyticsService>().SingleInstance();
            builder.RegisterType<UserDialogService>().As<IUserDialogService>().SingleInstance();
            builder.RegisterType<SupportedLocaleChecker>().As<ISupportedLocaleChecker>().SingleInstance();
            builder.RegisterType<LocaleService>().As<ILocaleSetter>().As<ISettingsRepository>().As<ILocalizationService>().SingleInstance();
            builder.RegisterType<ApplicationConfiguration>().As<IApplication>().SingleInstance();
            builder.RegisterType<DependencyService>().As<IDependencyService>().SingleInstance();
            builder.RegisterType<MessageConsumer>().As<IMessageConsumer>().SingleInstance();
            builder.RegisterType<Sync>().As<ISync>().SingleInstance();
            builder.RegisterType<Stores>().As<IStores>().SingleInstance();
            builder.RegisterType<AppSettings>().AsSelf().SingleInstance();
            builder.RegisterType<Categories>().As<ICategories>();
            builder.RegisterType<LocationService>().As<Core.Device.ILocationService>().SingleInstance();
            builder.RegisterType<FileService>().As<Core.Device.IFileService>().SingleInstance();
            builder.RegisterType<RootView>().AsSelf();
            builder.RegisterAssemblyTypes(typeof(AppContainer).Assembly)
                .Where(t => typeof(BaseViewModel).IsAssignableFrom(t) && !t.IsAbstract)
                .AsSelf();
            // One home page view model: the scanner's and the position's events reach it once.
            builder.RegisterType<MainViewModel>().AsSelf().SingleInstance();
            // One store list and one map: a store tapped in the list shows on the map.
            builder.RegisterType<StoreListViewModel>().AsSelf().SingleInstance();
            builder.RegisterType<StoreMapViewModel>().AsSelf().SingleInstance();
            // One wish list chooser and one popup: a list the popup creates reaches the chooser.
            builder.RegisterType<SelectWishlistViewModel>().AsSelf().SingleInstance();
            builder.RegisterType<PopupViewModel>().AsSelf().SingleInstance();

            Container = builder.Build();
            return Container;
        }
    }
}
