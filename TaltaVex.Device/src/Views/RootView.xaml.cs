using Autofac;
using TaltaVex.Device.Core;
using TaltaVex.Device.Core.Device;
using TaltaVex.Device.Core.Logging;
using TaltaVex.Device.Core.Repositories;
using TaltaVex.Device.Core.Storage;
using TaltaVex.Device.Extensions;
using TaltaVex.Device.Model;
using TaltaVex.Device.Resources;
using TaltaVex.Device.AppResources;
using TaltaVex.Device.Common.Resources;
using TaltaVex.Device.Views.Category;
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
            Title = LocalizationResources.ResourceLanguage;
            // The home page is set at once: the root page must have its detail before it is shown.
            Detail = _navigationPage = new NavigationPage(new MainView());
            var menu = new MenuView();
            menu.ViewModel.MenuSelected += OnMenuSelected;
            Master = menu;
            BindingContext = this;
            NavigationPage.SetHasNavigationBar(this, false);
            Current = this;
            // A shake of the device opens the feedback form, when the user has chosen so.
            MessagingCenter.Subscribe<object>(this, MessageResources.ShakeDetected, async sender =>
            {
                if (_storage.GetValue<bool>(StorageKey.FeedbackShakeToOpenKey))
                    await Detail.Navigation.PushAsync(new Feedback.FeedbackFormView());
            });
        }

        public void OnToolbarSearchTapped(object source, EventArgs e)
        {
            HandleMenuOptionSelectedAsync(MenuType.SearchProduct);
        }

        async void OnMenuSelected(object sender, MenuType menuType)
        {
            _navigationPage = await createNavigationPageForMenuType(menuType);
            Detail = _navigationPage;
            IsPresented = false;
        }

        /// <summary>
        /// Every case, including default, returns a new NavigationPage, so the previous Detail
        /// stack is dropped on each selection.
        /// </summary>
        public async Task<NavigationPage> createNavigationPageForMenuType(MenuType menuType)
        {
            // The favorite store's id is read for every menu type, but only FavoriteStore uses it;
            // it is 0 when none is chosen.
            var favoriteStoreId = await _storage.GetFavoriteStoreAsync();
            switch(menuType){
                case MenuType.Main:
                    return new NavigationPage(new MainView());
                case MenuType.SearchProduct:
                case MenuType.ProductDetail:
                    return new NavigationPage(new SearchView());
                case MenuType.Barcode:
                    // Without a code read, the camera opens: the code it reads comes back through
                    // the home page's scan, which opens this entry again.
                    if (string.IsNullOrEmpty(await _storage.GetAsync<string>(MessageResources.SearchBarcode)))
                    {
                        await _deviceInfo.ShowScanner();
                        return (NavigationPage)Detail;
                    }
                    return new NavigationPage(new SearchView());
                case MenuType.WishList:
                    // The list last used; without one, the default list.
                    return new NavigationPage(new WishListView(new Helpers.WishlistHelper().LastUsedWishlist ?? LocalizationResources.WishListDefault));
                case MenuType.Login:
                case MenuType.SoltaRel:
                    // The cards kept on the device; without one, the page to add a card.
                    if (await _loyaltyMemberRepository.LoyaltyMemberExists() == LoyaltyMemberAddState.NonExisting)
                        return new NavigationPage(new AddLoyaltyMemberView());
                    return new NavigationPage(new LoyaltyMemberlistView());
                case MenuType.Feedback:
                    return new NavigationPage(new Feedback.FeedbackView());
                case MenuType.Store:
                    return new NavigationPage(new StoreTabbedView());
                case MenuType.FavoriteStore:
                    // The favourite store's details; without one, the page that asks for it.
                    if (favoriteStoreId > 0)
                        return new NavigationPage(new StoreDetailsView((int)favoriteStoreId));
                    return new NavigationPage(new StoreEmptyStateView());
                case MenuType.BrowseCategories:
                    return new NavigationPage(new BrowseCategoriesRootView());
                case MenuType.UserSettings:
                    return new NavigationPage(new SettingsView());
                case MenuType.About:
                    return new NavigationPage(new AboutView());

                // Unknown menu types fall back to the home page.
                default:
                    return new NavigationPage(new MainView());
            }
        }

        public async Task HandleMenuOptionSelectedAsync(MenuType menuType)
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
