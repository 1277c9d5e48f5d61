using Autofac;
using TaltaVex.Device.Core;
using TaltaVex.Device.Core.Device;
using TaltaVex.Device.Core.Logging;
using TaltaVex.Device.Core.Repositories;
using TaltaVex.Device.Core.Storage;
using TaltaVex.Device.Core.Threading;
using TaltaVex.Device.Extensions;
using TaltaVex.Device.Model;
using TaltaVex.Device.Resources;
using TaltaVex.Device.UI.Settings.Features;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace TaltaVex.Device.Views
{
    public class RootView : MasterDetailPage
    {
        NavigationPage _navigationPage;
        IStorage _storage;
        IDevice _deviceInfo;
        ILoyaltyMemberRepository _loyaltyMemberRepository;
        public static RootView Current { get; private set; }

        /// <summary>
        /// Sets the static Current, so the most recently built instance replaces any earlier one.
        /// </summary>
        public RootView(Storage<SettingsItem> storage, ILoyaltyMemberRepository loyaltyMemberRepository)
        {
            _storage = storage;
            _loyaltyMemberRepository = loyaltyMemberRepository;
            _deviceInfo = AppContainer.Container.Resolve<IDevice>();
            Title = AppResources.LanguageId;
            // Not awaited: Detail may still be unset when the constructor returns, and a failure
            // in the favorite-store lookup goes unobserved.
            HandleMenuOptionSelectedAsync(MenuType.Home);
            Master = new MenuTabView();
            BindingContext = this;
            NavigationPage.SetHasNavigationBar(this, false);
            Current = this;
        }

        public void OnToolbarSearchTapped(object source, EventArgs e)
        {
            HandleMenuOptionSelectedAsync(MenuType.Search);
        }

        async void handle_options_menuSelected(object sender, MenuType arg)
        {
            _navigationPage = await createNavigationPageForMenuType(arg);
            Detail = _navigationPage;
            IsPresented = false;
        }

        /// <summary>
        /// Every case, including default, returns a new NavigationPage, so the previous Detail
        /// stack is dropped on each selection.
        /// </summary>
        public async Task<NavigationPage> createNavigationPageForMenuType(MenuType menuType)
        {
            // The favorite store is read for every menu type, but only StoreDetails uses it;
            // there, a null store throws when StoreCode is read.
            var store = await _storage.GetFavoriteStoreAsync();
            switch(menuType){
                case MenuType.Search:
                    // Search, Orders, ConferenceRooms, Settings, Store, ChangeStore, StoreDetails
                    // and Stock are given the menuType they were opened with.
                    return new NavigationPage(new Search.View(menuType));
                case MenuType.Home:
                    return new NavigationPage(new StartView());
                case MenuType.EventsActivities:
                    return new NavigationPage(new MyEventsView(_storage, _deviceInfo, _loyaltyMemberRepository));
                case MenuType.MyProducts:
                    return new NavigationPage(new MyProductsView());
                case MenuType.Orders:
                    return new NavigationPage(new Orders.View(menuType));
                case MenuType.Scan:
                    return new NavigationPage(new Product.ScanProductCode.View());
                case MenuType.BuildInformation:
                    return new NavigationPage(new BuildInformationView());
                case MenuType.CustomerService:
                    return new NavigationPage(new CustomerServiceView());
                case MenuType.ConferenceRooms:
                    return new NavigationPage(new ConferenceRooms.View(menuType));
                case MenuType.Settings:
                    return new NavigationPage(new Settings.View(menuType, _storage, AppContainer.Container.Resolve<INavigator>()));
                case MenuType.Store:
                    return new NavigationPage(new MyStore.View(menuType));
                case MenuType.ChangeStore:
                    return new NavigationPage(new MyStore.Change.View(menuType));
                case MenuType.StoreDetails:
                    return new NavigationPage(new Stores.Details.View(menuType, store.StoreCode));
                case MenuType.StockQueries:
                    return new NavigationPage(new Stock.View(menuType));
                
                // Unknown menu types fall back to the home page.
                default:
                    return new NavigationPage(new StartView());
            }
        }

        async Task HandleMenuOptionSelectedAsync(MenuType menuType)
        {
            // Detail and IsPresented are set only after the page is built; setting IsPresented to
            // false closes the side menu.
            _navigationPage = await createNavigationPageForMenuType (menuType);
            Detail = _navigationPage;
            IsPresented = false;
        }

        void HandleFavoriteStoreSelected(object sender)
        {
            HandleMenuOptionSelectedAsync(MenuType.Store);
        }

        void OnMenuPanStateChanged (object sender, bool arg)
        {
            // Pan state can change off the UI thread, so the menu visibility is set through the
            // dispatcher.
            Dispatcher.BeginInvokeOnMainThread(()=>IsPresented = arg);
        }
    }
}
