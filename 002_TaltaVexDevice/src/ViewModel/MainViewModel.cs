using System;
using System.Linq;
using TaltaVex.Device.Core;
using Xamarin.Forms;
using TaltaVex.Device.Model;
using Autofac;
using TaltaVex.Device.View;
using Plugin.Geolocator.Abstractions;
using TaltaVex.Device.Core.Services;
using TaltaVex.Device.Core.Storage;
using Plugin.Connectivity;
using TaltaVex.Device.Core.Connectivity;
using TaltaVex.Device.Core.i18n;
using Plugin.Geolocator;
using TaltaVex.Device.Entities;
using Toasts.Forms.Plugin.Abstractions;
using Plugin.Permissions;
using Plugin.Permissions.Abstractions;
using Plugin.Share;
using Plugin.Share.Abstractions;
using Xamarin.Forms.Maps;
using TaltaVex.Device.Entities.Store;
using TaltaVex.Device.Core.Repositories;
using TaltaVex.Device.Entities.FindInStore;
using Xamarin.Insights;
using TaltaVex.Device.Core.Analytics;
using TaltaVex.Device.Core.ViewModel;

namespace TaltaVex.Device.ViewModel
{
    public partial class MainViewModel : BaseViewModel
    {
        private readonly IStores _stores;
        private readonly IQRCodeScanner _scanner;
        private readonly IMapsNavigation _mapsNavigation;
        private Command _scanCommand;
        private readonly Core.Storage.IStorage _settings;
        private SalesChannel _store;
        public event EventHandler<EventArgs> ShortSearchStringEvent;
        private string _searchString;
        private Action _cameraIsNotValid;
        private bool _showStore;

        /// <summary>
        /// Services, commands and the position subscription are all set up here, so every command
        /// property is non-null once construction finishes.
        /// </summary>
        public MainViewModel()
        {
            if (!_showStore)
            {
                _stores = Container.Factory.Resolve<IAppSettings>().Stores;
                _scanner = Container.Factory.Resolve<IQRCodeScanner>();
                _mapsNavigation = Container.Factory.Resolve<IMapsNavigation>();
                _settings = Container.Factory.Resolve<Core.Storage.IStorage>();
                // Scan results arrive through MessagingCenter with a string payload holding the
                // scanned code, which ScanCompleted receives as its argument.
                MessagingCenter.Subscribe<object, string>(this,
                    MessageConstants.ScanCompleted,
                    ScanCompleted);

                NavigateTo = new Command<MenuType>(OnMenuTypeClicked);
                Scan = new Command(() => OnCodeScanner());
                _scanCommand = new Command(async () => await Container.GetInstance<IDeviceInfo>().ShowScanner());

                Search = new Command(Find);
                ShowProducts = new Command(ToggleProducts);
                ShowStores = new Command(ToggleStores);
                CheckSupportedLocale = new Command(Container.Factory.Resolve<ISupportedLocaleChecker>().Check);

                var deviceInfo = Container.Factory.Resolve<IDeviceInfo>();
                // The handler is attached to the shared IDeviceInfo instance, so every new
                // MainViewModel adds another subscription to the same event.
                deviceInfo.DevicePositionChanged += _deviceInfo_DevicePositionChanged;
            }
        }

        /// <summary>
        /// Looks up the store nearest to the saved device coordinates and publishes the result. The
        /// handler is async void, so an exception thrown after the first await cannot be caught by
        /// the event raiser.
        /// </summary>
        private async void _deviceInfo_DevicePositionChanged(object sender, EventArgs e)
        {
            var lat = _settings.GetValue<double>(Constants.DeviceLocationLatitude);
            var lon = _settings.GetValue<double>(Constants.DeviceLocationLongitude);

            // The last argument is the search radius passed to GetNearestStore. If no store lies
            // within it, the result is null and the store-specific steps below are skipped.
            _store = await _stores.GetNearestStore(lat,lon,50000);
            if (_store != null)
            {
                var deviceInfo = Container.Factory.Resolve<IDeviceInfo>();

                // The distance is cast to int, so any fraction is dropped. For example, 1234.9
                // becomes 1234.
                _store.Distance = (int)_store.Address.Coordinates.GetDistanceTo(new Xamarin.Forms.Maps.Position(lat,lon));
                _store.DistanceToDevice = (int)deviceInfo.GetDistanceToDevice(_store.Name,_store.Address.Coordinates.Latitude,_store.Address.Coordinates.Longitude);
                // A zero map distance falls back to the device-reported distance, so StoreDistance
                // is not left at 0 while another measure exists.
                if (_store.Distance == 0)
                {
                    _store.Distance = _store.DistanceToDevice;
                }
                // Check that DistanceToDevice is a valid value
                if (_store.DistanceToDevice != 0 && _store.Distance > 0 && _store.DistanceToDevice < _store.Distance)
                {
                    _store.Distance = _store.DistanceToDevice;
                }
                StoreViewModel.Store = _store;
                ShowStore = true;

                _settings.SetValue<SalesChannel>(Constants.StorePickedFromPosition, _store);
                MessagingCenter.Send<object,SalesChannel>(this, MessageConstants.DeviceLocationChanged, _store);

                if (ShortSearchStringEvent != null)
                    ShortSearchStringEvent(this, e);
            }

            // The searching flag is cleared whether or not a store was found, so the spinner state
            // on StoreViewModel always ends the search.
            ShowSearchingStore = false;
            StoreViewModel.ShowSearchingStore = ShowSearchingStore;

            if (_store != null)
            {
                var storeDistanceMessage = new StoreDistanceMessage {Title=_store.Name,StoreDistance=_store.Distance,DistanceToDevice=_store.DistanceToDevice};
                MessagingCenter.Send<object,StoreDistanceMessage>(this, MessageConstants.StoreDistanceChanged, storeDistanceMessage);
            }

            // This runs even when _store is null, so the stored setting and the
            // DeviceLocationChanged message can both carry null. Listeners must handle a null
            // store.
            _settings.SetValue<SalesChannel>(Constants.StorePickedFromPosition, _store);
            MessagingCenter.Send<object, SalesChannel>(this, MessageConstants.DeviceLocationChanged, _store);

            if (ShortSearchStringEvent != null)
                ShortSearchStringEvent(this, e);
        }

        public string SearchString
        {
            set { _searchString = value; }
        }

        public SalesChannel Store
        {
            set { _store = value; }
        }

        public Command<MenuType> NavigateTo { get; private set; }
        public Command Scan { get; private set; }

        public Action CameraIsNotValid
        {
            set { _cameraIsNotValid = value; }
        }

        public Command Search { get; private set; }
        public Command ShowProducts { get; private set; }
        public Command ShowStores { get; private set; }

        public int StoreDistance
        {
            // A Distance of 0 is treated as unknown and replaced by DistanceToDevice. With no
            // store the result is 0.
            get { return _store == null ? 0 : (_store.Distance == 0 ? _store.DistanceToDevice : _store.Distance); }
        }

        public string StoreDistanceText
        {
            get { return "View map"; }
        }

        public System.Windows.Input.ICommand StartNavigator { get; private set; }

        public System.Windows.Input.ICommand Call { get; private set; }

        /// <summary>
        /// Check the locale is valid
        /// </summary>
        public System.Windows.Input.ICommand CheckSupportedLocale { get; private set; }

        /// <summary>
        /// Displays the More Information page.
        /// </summary>
        public System.Windows.Input.ICommand MoreInfo { get; private set; }

        public bool ShowSearchingStore { get; private set; }

        /// <summary>
        /// Setting true only takes effect when a store is known. Otherwise the store panel is
        /// hidden and shows the current searching flag. Both paths do nothing if StoreViewModel is
        /// null.
        /// </summary>
        public bool ShowStore
        {
            set
            {
                _showStore = value;
                if (value && _store != null)
                {
                    if (StoreViewModel != null)
                    {
                        StoreViewModel.ShowSearchingStore = false;
                        StoreViewModel.Store = _store;
                        StoreViewModel.ShowStore = true;
                        StoreViewModel.Execute();
                    }
                }
                else
                {
                    if (StoreViewModel != null)
                    {
                        StoreViewModel.ShowSearchingStore = ShowSearchingStore;
                        StoreViewModel.ShowStore = false;
                        StoreViewModel.Execute();
                    }
                }
            }
        }

        /// <summary>
        /// Selecting a menu entry navigates at once. A null selection, such as clearing the list
        /// selection, is ignored.
        /// </summary>
        public MenuItemEx SelectedMenu
        {
            set
            {
                if (value != null)
                {
                    OnMenuTypeClicked(value.MenuType);
                }
            }
        }

        /// <summary>
        /// Handles a code from the scanner. A known product is tracked and opened on the product
        /// page; an unknown one raises an alert. The scanner modal is popped in both cases.
        /// </summary>
        private void ScanCompleted(object scanner, string arg)
        {
            //Show speed indicator
            MessagingCenter.Send<object>(this, MessageConstants.SetActivityIndicatorOn);

            // The camera callback runs before the lookup, on every scan.
            if (_cameraIsNotValid != null)
                _cameraIsNotValid();

            var scannedProductRepo = Container.Factory.Resolve<IScannedProductRepository>();
            var product = scannedProductRepo.GetScannedProduct(arg);
            if (product != null)
            {
                // Analytics are only tracked when a sales channel is selected. Tracking failures
                // are logged and never stop navigation to the product.
                if (_stores.SalesChannel == null)
                {
                    Debug.Trace(TraceLevel.Warning, "TaltaVex.Device.MainViewModel.ScanCompleted: _stores.SelectedStore is null, Could not track scan");
                }
                else
                {
                    try
                    {
                        Debug.Trace(TraceLevel.Info, "TaltaVex.Device.MainViewModel.ScanCompleted: Tracking scanned product");

                        Insights.Track(Constants.BarcodeScanned,
                            GetScannedProperties(product, _scanner.UseFrontCamera),
                            null);
                    }
                    catch (Exception ex)
                    {
                        Debug.Trace(TraceLevel.Error, "TaltaVex.Device.MainViewModel.ScanCompleted: Could not track scan, exception {0}", ex);
                    }
                }

                var productRepo = Container.Factory.Resolve<IProductRepository>();

                // The product key and its loaded product are registered in the container before
                // navigation, so the product page can resolve them.
                Container.RegisterInstance(new ProductKey(product.Key));
                Container.RegisterInstance(productRepo.GetProduct(product.Key));

                OnMenuTypeClicked(MenuType.Product);
            }
            else
            {
                // The activity indicator is only switched off here. On the success path, the page
                // that is opened is left to turn it off.
                MessagingCenter.Send<object>(this, MessageConstants.SetActivityIndicatorOff);
                /* Wasn't able to get any product no results */
                var language = Container.Factory.Resolve<Core.Storage.IStorage>().GetValue<AppLanguageVersion>(Constants.AppLanguageSettings);
                var translator = Container.Factory.Resolve<ITranslator>();

                /* Alert the user */
                Container.Factory.Resolve<IUserDialogService>().Alert(new AlertOptions
                {
                    Title = string.Concat(translator.Translate("moreInfoAboutScan", language), " \n", arg),
                    OkText = translator.Translate("yes", language),
                    Message = translator.Translate("noPriceFound", language)
                });
            }
            /* Close the scanning menu page */
            App.Instance.MainPage.Navigation.PopModalAsync();
        }

        /// <summary>
        /// async void: every case catches its own exceptions, because nothing awaits this method.
        /// </summary>
        private async void OnMenuTypeClicked(MenuType menuType)
        {
            switch (menuType)
            {
                case MenuType.Scanner:
                    /* Open default scanning menu page */
                    try
                    {
                        // The scanner menu is announced before the camera permission request. The
                        // returned status is not checked, so the page opens whether the permission
                        // was granted or refused.
                        MessagingCenter.Send(new object(), "openScannerMenu");

                        var cameraStatus = await CrossPermissions.Current.RequestPermissionsAsync(Permission.Camera);

                        /* Open the menu page */
                        await App.Instance.MainPage.Navigation.PushModalAsync(new CodeScannerPage(), false);
                    }
                    catch (Exception ex)
                    {
                        Debug.Trace(TraceLevel.Error, "TaltaVex.Device.MainPage.OnMenuTypeClicked: Could not open camera for barcode scanning, exception {0}", ex);

                        // Any failure while opening the scanner is reported through this message
                        // instead of being rethrown.
                        MessagingCenter.Send(new object(), "cameraIsNotValid");
                    }
                    break;

                case MenuType.Product:
                    // Every page case returns early without navigating when there is no internet
                    // connection.
                    try { if (await InternetIsUnavailable()) return; PushAsync<ProductPage>(); Scan.ChangeCanExecute(); }
                    catch (Exception ex) { Debug.Trace(TraceLevel.Error, "++DevTeam: BUG: MainViewModel:OnMenuTypeClicked:MenuType.Product: Caught exception {0} ++", ex); }
                    break;

                case MenuType.Recipe:
                    try { if (await InternetIsUnavailable()) return; PushAsync<RecipesPage>(); }
                    catch (Exception ex) { Debug.Trace(TraceLevel.Error, "++DevTeam: BUG: MainViewModel:OnMenuTypeClicked:MenuType.Recipe: Caught exception {0} ++", ex); }
                    break;

                case MenuType.Navigator:
                    try { if (await InternetIsUnavailable()) return; PushAsync<NavigationPage>(); }
                    catch (Exception ex) { Debug.Trace(TraceLevel.Error, "++DevTeam: BUG: MainViewModel:OnMenuTypeClicked:MenuType.Navigator: Caught exception {0} ++", ex); }
                    break;

                case MenuType.Favorites:
                    try { if (await InternetIsUnavailable()) return; PushAsync<WishlistGroupsPage>(); }
                    catch (Exception ex) { Debug.Trace(TraceLevel.Error, "++DevTeam: BUG: MainViewModel:OnMenuTypeClicked:MenuType.Favorites: Caught exception {0} ++", ex); }
                    break;

                case MenuType.Language:
                    try { if (await InternetIsUnavailable()) return; PushAsync<LanguagesPage>(); }
                    catch (Exception ex) { Debug.Trace(TraceLevel.Error, "++DevTeam: BUG: MainViewModel:OnMenuTypeClicked:MenuType.Language: Caught exception {0} ++", ex); }
                    break;

                case MenuType.Store:
                    try {

                        if (await InternetIsUnavailable()) return; PushAsync<ClosestStorePage>();
                        break;
                    }
                    catch (Exception ex) { Debug.Trace(TraceLevel.Error, "++DevTeam: BUG: MainViewModel:OnMenuTypeClicked:MenuType.Store: Caught exception {0} ++", ex); }
                    break;

                case MenuType.Stores:
                    try {

                        if (await InternetIsUnavailable()) return; PushAsync<StoreListPage>();
                        break;
                    }
                    catch
                    (Exception ex) { Debug.Trace(TraceLevel.Error, "++DevTeam: BUG: MainViewModel:OnMenuTypeClicked:MenuType.Stores: Caught exception {0} ++", ex); }
                    break;

                case MenuType.More:
                    try { if (await InternetIsUnavailable()) return; PushAsync<MoreInfoPage>(); }
                    catch (Exception ex) { Debug.Trace(TraceLevel.Error, "++DevTeam: BUG: MainViewModel:OnMenuTypeClicked:MenuType.More: Caught exception {0} ++", ex); }
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// A search only runs when the string is longer than _shortLength. A null string counts as
        /// length 0 and gets the out-of-range alert.
        /// </summary>
        private void ToggleProducts()
        {
            if (DeviceInfo.Platform == "iOS")
            {
                // Only on iOS is the input trimmed before its length is checked, so on other
                // platforms surrounding spaces count toward the minimum.
                _searchString = _searchString?.Trim();
            }

            var resultLength = _searchString?.Length ?? 0;

            if (resultLength > _shortLength)
                Find();
            else
            {
                var translator = Container.Factory.Resolve<ITranslator>();

                Container.Factory.Resolve<IUserDialogService>().Alert(new AlertOptions
                {
                    Title = translator.Translate("gettingWrongResults",App.AppLanguage),
                    Message = translator.Translate("gettingOutOfRangeResults",App.AppLanguage)
                });
            }
        }

        private async void ToggleStores()
        {
            await UpdateNearestStore();
        }

        private void OnCodeScanner()
        {
            _scanCommand.Execute(null);
        }

        /// <summary>
        /// Builds the product search URL, registers it in the container for ProductsPage to pick
        /// up, and then pushes that page.
        /// </summary>
        private async void Find()
        {
            if (await InternetIsUnavailable())
                return;

            //Show small spinner
            MessagingCenter.Send<object>(this, MessageConstants.SetActivityIndicatorOn);

            // Any running scan is cancelled before the search page opens.
            _scanner.Cancel();

            MessagingCenter.Send(new object(), MessageConstants.BroadSearchStarted);
            Debug.Trace(TraceLevel.Info, "TaltaVex.Device.MainPage.OnFind: search for products {0}", _searchString);
            // The search text is followed by '|'-separated product field names, then fixed paging
            // of offset 0 and limit 25 for the first page.
            var nextPageUrl = string.Format(@"{0} {1}|{2}|{3}|{4}|{5}|{6}|{7}|{8}&offset=0&limit=25&clearance=false&bundle=false",
                    Constants.SearchProductNextUrl,
                    _searchString,
                    nameof(Product.internalItemCode),
                    nameof(Product.name),
                    nameof(Product.minPrice),
                    nameof(Product.minPriceStoreName),
                    nameof(Product.supplierItemCode),
                    nameof(Product.assortedBrand),
                    nameof(Product.departmentCode));

            var language = Container.Factory.Resolve<Core.Storage.IStorage>().GetValue<AppLanguageVersion>(Constants.AppLanguageSettings);

            // The current language is broadcast before the results page opens, so listeners hold
            // it when results load.
            MessagingCenter.Send<object, AppLanguageVersion>(this, MessageConstants.StoreLanguageChanged, language);

            // The URL is registered as a plain string instance, so it is the value a later string
            // resolution returns.
            Container.RegisterInstance(nextPageUrl);
            ShowProducts.ChangeCanExecute();
            await App.Instance.MainPage.Navigation.PushAsync(new ProductsPage());
        }

        /// <summary>
        /// Pages come from the container, so each TPage must be registered there. async void: push
        /// failures are not seen by the caller.
        /// </summary>
        private async void PushAsync<TPage>() where TPage : Page
        {
            var nextPage = Container.GetInstance<TPage>();
            await App.Instance.MainPage.Navigation.PushAsync(nextPage);
        }
    }
}
