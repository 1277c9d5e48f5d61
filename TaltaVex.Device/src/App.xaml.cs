using Autofac;
using AutoMapper;
using TaltaVex.Device.Core;
using TaltaVex.Device.Core.Device;
using TaltaVex.Device.Core.Logging;
using TaltaVex.Device.Core.Message;
using TaltaVex.Device.Core.Networking;
using TaltaVex.Device.Core.Repositories;
using TaltaVex.Device.Core.Service;
using TaltaVex.Device.AppResources;
using TaltaVex.Device.Core.Storage;
using TaltaVex.Device.Core.Sync;
using TaltaVex.Device.Entities;
using TaltaVex.Device.Extensions;
using TaltaVex.Device.Resources;
using TaltaVex.Device.Services;
using TaltaVex.Device.Views;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Xamarin;
using Xamarin.Forms;

namespace TaltaVex.Device
{
    using Model;
    using ViewModel;
    public partial class App : Application
    {
        private ILocaleSetter _localeHelper;
        

        public static bool IsNetworkReachable
        {
            set;
            get;
        }

        public static App Current
        {
            set;
            get;
        }

        public App()
        {
        }

        public void Init()
        {
            Current = this;

            // Made first, so that it reads the device's language before the app sets its own.
            var localeChecker = AppContainer.Container.Resolve<ISupportedLocaleChecker>();
            _localeHelper = AppContainer.Container.Resolve<ILocaleSetter>();

            var currLocale = _localeHelper.GetCurrentLocale();
            if(currLocale == null || currLocale.LanguageCode == null || currLocale.CountryCode == null)
                _localeHelper.SetLocale(Locale.Default, true, false);

            BaseViewModel.OnAppException += OnAppExceptionOccurred;

            var app = AppContainer.Container.Resolve<IApplication>();
#if DEBUG
            app.Configurations["env"] = "test";
#else
			app.Configurations["env"] = "";
#endif
            app.Configurations["applicationVersion"] = TaltaVex.Device.Core.PlatformSpecific.GetVersion();

            var restClient = AppContainer.Container.Resolve<IRestClient>();
            restClient.ConnectionStatusChanged += RestClient_ConnectionStatusChanged;

            // Mapping
            Mapper.Initialize(cfg =>
            {
                cfg.CreateMap<Product, Product>()
                    .ForMember(opt => opt.IsInWishlist, (opt) => opt.Ignore());
                // The search's filter lists: a category among the hits filters on that category.
                cfg.CreateMap<FilterItemCategory, FilterSearchCategory>()
                    .ForMember(opt => opt.TopCategory, (opt) => opt.MapFrom(c => new FilterCategoryItem { CategoryId = c.Id, Name = c.Name, Count = c.Count }))
                    .ForMember(opt => opt.Items, (opt) => opt.MapFrom(c => new List<FilterCategoryItem> { new FilterCategoryItem { CategoryId = c.Id, Name = c.Name, Count = c.Count } }));
                cfg.CreateMap<FilterItemBrand, FilterSearchBrand>();
            });

            Start(localeChecker);
        }

        /// <summary>
        /// The start checks, then the root page. A version that the server no longer accepts shows
        /// only the update page, and a newer one is offered; with the server out of reach the app
        /// starts as it is. A device language that the app lacks is asked for.
        /// </summary>
        private async void Start(ISupportedLocaleChecker localeChecker)
        {
            AppVersionResult update = null;
            try
            {
                var version = new AppVersion { Version = AppContainer.Container.Resolve<IDevice>().GetAppDisplayVersion() };
                update = await AppContainer.Container.Resolve<IAppVersionRepository>().GetUpdateInfoAsync(version);
            }
            catch (Exception ex)
            {
                AppContainer.Container.Resolve<ILogger>().LogExceptionWarning(ex);
            }

            if (update?.UpdateRequired == true)
            {
                this.MainPage = new UpdateRequiredView();
                return;
            }

            this.MainPage = AppContainer.Container.Resolve<RootView>();
            localeChecker.Check();
            if (update?.UpdateAvailable == true)
                await this.MainPage.DisplayAlert(LocalizationResources.UpdateAvailableTitle, LocalizationResources.UpdateAvailableText, LocalizationResources.UpdateAvailableCancel);
        }


        public async void SetPosition() 
        {
            var device = AppContainer.Container.Resolve<IDevice>();

            if (await device.GetPositionAsync(1000, TimeSpan.FromMilliseconds(1000)) == null)
            {
                await Task.Delay(15000);
                if (await device.GetPositionAsync(1000, TimeSpan.FromMilliseconds(15000)) == null)
                {
                    await Task.Delay(30000);

                    await device.GetPositionAsync(1000, TimeSpan.FromMilliseconds(30000));
                }
            }
        }


        void OnAppExceptionOccurred(BaseViewModel viewModel, Exception exception)
        {
        }

        private void RestClient_ConnectionStatusChanged(object sender, ConnectionStatusEventArgs e)
        {
            Insight.Info("RestClient_ConnectionStatusChanged");
            Insight.Info("RestClient_ConnectionStatusChanged.IsConnected =" + e.IsOnline);
            IsNetworkReachable = e.IsOnline;

            if (e.IsOnline == true)
            {
                var sync = AppContainer.Container.Resolve<ISync>();
                if (!sync.IsActive)
                    sync.StartSync();
            }
        }

        /// <summary>
        /// A shared wish list's link, opened on the device: the list is shown to be kept under a
        /// name.
        /// </summary>
        protected override async void OnAppLinkRequestReceived(Uri uri)
        {
            await MainPage.Navigation.PushModalAsync(new PopupView(uri.AbsolutePath.Trim('/')));
        }

        protected override async void OnSleep()
        {
            await Task.Delay(0);
        }

        protected override async void OnResume()
        {
                var consumer = AppContainer.Container.Resolve<IMessageConsumer>();
                var depService = AppContainer.Container.Resolve<IDependencyService>();

                // Initialize dates in the stock and sales dependency service for the day
                depService.Register<DateTime>("StockDependency", DateTime.Now.Date);
                depService.Register<DateTime>("SalesDependency", DateTime.Now.Date);

            await consumer.ProcessMessages();

            if (AppContainer.Container.Resolve<ISettingsRepository>().GetLocaleAsync().Result != null)
            {
                Locale chosenLocale = AppContainer.Container.Resolve<ISettingsRepository>().GetLocaleAsync().Result;
                AppContainer.Container.Resolve<ILocalizationService>().SetLocalization(chosenLocale.LanguageCode, chosenLocale.CountryCode);
                Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo(AppContainer.Container.Resolve<ISettingsRepository>().GetLocaleAsync().Result.LanguageCode + "-" + AppContainer.Container.Resolve<ISettingsRepository>().GetLocaleAsync().Result.CountryCode);
                Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(AppContainer.Container.Resolve<ISettingsRepository>().GetLocaleAsync().Result.LanguageCode + "-" + AppContainer.Container.Resolve<ISettingsRepository>().GetLocaleAsync().Result.CountryCode);
                LocalizationResources.Culture = new System.Globalization.CultureInfo(AppContainer.Container.Resolve<ISettingsRepository>().GetLocaleAsync().Result.LanguageCode + "-" + AppContainer.Container.Resolve<ISettingsRepository>().GetLocaleAsync().Result.CountryCode);
            
            }
            var sync = AppContainer.Container.Resolve<ISync>();
            await sync.StartSync();
        }
	}
}
