/*
 * Drives the home page: it finds the store nearest the device, shows it in the embedded store
 * panel, and turns menu taps, searches and barcode scans into page changes on the root view.
 * UpdateNearestStore writes the device position to settings and then calls
 * OnDevicePositionChanged. That method reads the position back, asks IStores for the nearest
 * store, reconciles its two distance figures and publishes the result through StoreViewModel,
 * settings, MessagingCenter and NearestStoreChanged. The scanner reports back through a
 * MessagingCenter subscription. ScanCompleted, Find, NavigateTo, MoreInfo and SelectedMenu all end
 * in OnMenuTypeClicked, which swaps RootView.Current.Detail. OnInitializeAsync checks that the web
 * API host is reachable before the first lookup.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using TaltaVex.Device.Core;
using Xamarin.Forms;
using TaltaVex.Device.Model;
using Autofac;
using TaltaVex.Device.Core.Services;
using TaltaVex.Device.Core.Services.GoogleAnalytics;
using TaltaVex.Device.Core.Storage;
using Xamarin.Forms.Maps;
using TaltaVex.Device.Entities.Store;
using TaltaVex.Device.Common.Resources;
using TaltaVex.Device.Services;
using TaltaVex.Device.Views;
using TaltaVex.Device.AppResources;
using Plugin.Connectivity;

namespace TaltaVex.Device.ViewModel
{
    public partial class MainViewModel : BaseViewModel
    {
        private readonly IStores _stores;
        private readonly IQRCodeScanner _scanner;
        private readonly IMapsNavigation _mapsNavigation;
        /// <summary>
        /// Searches need more text than this: ToggleProducts requires a length above 2, so at least
        /// three characters.
        /// </summary>
        private const int _shortLength = 2;
        private Command _scanCommand;
        private readonly Core.Storage.IStorage _settings;
        /// <summary>
        /// The nearest store found last, null until a lookup succeeds and again after one returns
        /// none; StartNavigator, Call and StoreDistance all read it when they run.
        /// </summary>
        private SalesChannel _store;
        public event EventHandler<EventArgs> NearestStoreChanged;
        private string _searchString;
        /// <summary>
        /// Set from outside and invoked at the start of every completed scan, if set.
        /// </summary>
        private Action _cameraIsNotValid;
        /// <summary>
        /// Still false when the constructor runs, so its setup block runs for every new instance;
        /// afterwards it records the last value given to ShowStore.
        /// </summary>
        private bool _showStore;

        public MainViewModel()
        {
            if (!_showStore)
            {
                _stores = AppContainer.Container.Resolve<IStores>();
                _scanner = AppContainer.Container.Resolve<IQRCodeScanner>();
                _mapsNavigation = AppContainer.Container.Resolve<IMapsNavigation>();
                _settings = AppContainer.Container.Resolve<Core.Storage.IStorage>();
                // ScanCompleted receives each code sent under the ScanCompleted message, and the
                // subscription is tied to this instance.
                MessagingCenter.Subscribe<object, string>(this,
                    MessageResources.ScanCompleted,
                    ScanCompleted);

                NavigateTo = new Command<MenuType>(OnMenuTypeClicked);
                Scan = new Command(() => OnCodeScanner());
                // The camera itself is opened through _currentDevice; Scan reaches this command
                // through OnCodeScanner.
                _scanCommand = new Command(async () => await _currentDevice.ShowScanner());

                Search = new Command(Find);
                ShowProducts = new Command(ToggleProducts);
                ShowStores = new Command(ToggleStores);
                CheckSupportedLocale = new Command(AppContainer.Container.Resolve<ISupportedLocaleChecker>().Check);
                // Resolves a StoreListViewModel on each run and navigates to the coordinates that
                // _store holds at that moment.
                StartNavigator = new Command(() => AppContainer.Container.Resolve<StoreListViewModel>().RequestLocationAndNavigate(new Position(_store.Latitude, _store.Longitude)));
                // Dials by opening a tel: URI built from +46 and the store's phone number as
                // ParseNoneSwedishPhoneNumber returns it.
                Call = new Command(async () => await _currentDevice.OpenUrlInApp("tel:+46" + _currentDevice.ParseNoneSwedishPhoneNumber(_store.Phone)));
                MoreInfo = new Command(() => OnMenuTypeClicked(MenuType.Store));

                // Each position change that the device reports starts a new nearest-store lookup.
                _currentDevice.DevicePositionChanged += OnDevicePositionChanged;
            }
        }

        /// <summary>
        /// Runs both from the device's DevicePositionChanged event and directly from
        /// UpdateNearestStore, and takes the position from settings rather than from its arguments,
        /// so both paths use the coordinates stored last.
        /// </summary>
        private async void OnDevicePositionChanged(object sender, EventArgs e)
        {
            var lat = _settings.GetValue<double>(StorageKey.DeviceLocationLatitude);
            var lon = _settings.GetValue<double>(StorageKey.DeviceLocationLongitude);

            _store = await _stores.GetNearestStore(lat,lon,50000);
            if (_store != null)
            {
                // Two distances are kept: Distance runs from the store's coordinates to the stored
                // position, and DistanceToDevice is as _currentDevice measures it; both are
                // truncated to int.
                _store.Distance = (int)_store.Address.Coordinates.GetDistanceTo(new Xamarin.Forms.Maps.Position(lat,lon));
                _store.DistanceToDevice = (int)_currentDevice.GetDistanceToDevice(_store.Name,_store.Address.Coordinates.Latitude,_store.Address.Coordinates.Longitude);
                // The two steps below pick the figure shown. A Distance of 0 takes
                // DistanceToDevice; otherwise a nonzero DistanceToDevice replaces it only when
                // smaller. Example: 800 and 300 give 300, 800 and 900 keep 800, 0 and 120 give
                // 120, and 800 and 0 keep 800.
                if (_store.Distance == 0)
                {
                    _store.Distance = _store.DistanceToDevice;
                }
                // Check that DistanceToDevice is a valid value
                if (_store.DistanceToDevice != 0 && _store.Distance > 0 && _store.DistanceToDevice < _store.Distance)
                {
                    _store.Distance = _store.DistanceToDevice;
                }
                // The panel gets the store first; the ShowStore setter then hands it over again,
                // clears the panel's searching state and refreshes it.
                StoreViewModel.Store = _store;
                ShowStore = true;

                _settings.SetValue<SalesChannel>(StorageKey.StorePickedFromPosition, _store);
                MessagingCenter.Send<object,SalesChannel>(this, MessageResources.DeviceLocationChanged, _store);

                if (NearestStoreChanged != null)
                    NearestStoreChanged(this, e);
            }

            // The searching state ends whether or not a store was found.
            ShowSearchingStore = false;
            StoreViewModel.ShowSearchingStore = ShowSearchingStore;

            if (_store != null)
            {
                // Listeners of StoreDistanceChanged receive the store's name and both distance
                // figures.
                var storeDistanceMessage = new StoreDistanceMessage {Title=_store.Name,StoreDistance=_store.Distance,DistanceToDevice=_store.DistanceToDevice};
                MessagingCenter.Send<object,StoreDistanceMessage>(this, MessageResources.StoreDistanceChanged, storeDistanceMessage);
            }

            // These run even when the lookup found nothing, so settings and DeviceLocationChanged
            // listeners then receive null.
            _settings.SetValue<SalesChannel>(StorageKey.StorePickedFromPosition, _store);
            MessagingCenter.Send<object, SalesChannel>(this, MessageResources.DeviceLocationChanged, _store);

            // Raised with the incoming event arguments, which are EventArgs.Empty when the call
            // came from UpdateNearestStore.
            if (NearestStoreChanged != null)
                NearestStoreChanged(this, e);
        }

        public string SearchString
        {
            set { _searchString = value; }
            get { return _searchString; }
        }

        public SalesChannel Store
        {
            set { _store = value; }
            get { return _store; }
        }

        /// <summary>The store panel on the home page.</summary>
        public StoreViewModel StoreViewModel { get; } = new StoreViewModel();

        public Command<MenuType> NavigateTo { get; private set; }
        public Command Scan { get; private set; }

        public Action CameraIsNotValid
        {
            set { _cameraIsNotValid = value; }
            get { return _cameraIsNotValid; }
        }

        public Command Search { get; private set; }
        public Command ShowProducts { get; private set; }
        public Command ShowStores { get; private set; }

        /// <summary>
        /// The figure shown for the store: 0 without a store, otherwise Distance, falling back to
        /// DistanceToDevice when Distance is 0.
        /// </summary>
        public int StoreDistance
        {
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
        /// Write-only. True with a known store fills the panel with that store; any other case
        /// hides the store and gives the panel the searching state that ShowSearchingStore holds.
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
                        StoreViewModel.Refresh();
                    }
                }
                else
                {
                    if (StoreViewModel != null)
                    {
                        StoreViewModel.ShowSearchingStore = ShowSearchingStore;
                        StoreViewModel.ShowStore = false;
                        StoreViewModel.Refresh();
                    }
                }
            }
        }

        /// <summary>
        /// Write-only: picking an entry opens its page, and null, as when a selection is cleared,
        /// does nothing.
        /// </summary>
        public MenuItemEx SelectedMenu
        {
            set
            {
                if (value != null)
                {
                    OnMenuTypeClicked(value.Type);
                }
            }
        }

        /// <summary>
        /// Hands a code from the scanner to the search's barcode path, which opens the product or
        /// tells that none was found. The scanner modal is popped.
        /// </summary>
        private void ScanCompleted(object scanner, string arg)
        {
            //Show speed indicator
            MessagingCenter.Send<object>(this, MessageResources.SetActivityIndicatorOn);

            // Runs before the search, so the caller's camera handling happens for every scan.
            if (_cameraIsNotValid != null)
                _cameraIsNotValid();

            _googleAnalytics?.TrackEvent(GAEventCategory.Product, GAEventAction.Scan, arg);
            // The code is stored in settings before the barcode page is requested.
            _settings.SetValue(MessageResources.SearchBarcode, arg);
            OnMenuTypeClicked(MenuType.Barcode);

            /* Close the scanning menu page */
            if (Application.Current.MainPage.Navigation.ModalStack.Count > 0)
                Application.Current.MainPage.Navigation.PopModalAsync();
        }

        /// <summary>
        /// Opens the page of a menu entry in the root page, as the side menu does. async void:
        /// failures are logged here, because nothing awaits this method.
        /// </summary>
        private async void OnMenuTypeClicked(MenuType menuType)
        {
            try
            {
                // The root page builds a new navigation page for the entry, and that page replaces
                // the whole detail area.
                RootView.Current.Detail = await RootView.Current.createNavigationPageForMenuType(menuType);
            }
            catch (Exception ex)
            {
                // With no logger the failure is dropped and the current page stays.
                _logger?.LogException(ex);
            }
        }

        private void ToggleProducts()
        {
            // Only iOS trims the text, so on other platforms surrounding spaces count toward the
            // length: "  ab" passes there, but on iOS it becomes "ab" and fails.
            if (Xamarin.Forms.Device.RuntimePlatform == Xamarin.Forms.Device.iOS)
            {
                _searchString = _searchString?.Trim();
            }

            // Null text counts as length 0 and shows the alert.
            var resultLength = _searchString?.Length ?? 0;

            if (resultLength > _shortLength)
                Find();
            else
            {
                AppContainer.Container.Resolve<IUserDialogService>().Alert(new AlertOptions
                {
                    Message = LocalizationResources.SearchMinimumThree,
                    OkText = LocalizationResources.OK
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
        /// Keeps the search text for the search page and opens it.
        /// </summary>
        private void Find()
        {
            // Any running scan is cancelled before the search page opens.
            _scanner.Cancel();

            MessagingCenter.Send(new object(), MessageResources.BroadSearchStarted);
            // The search page gets the text through settings, stored here before the page is
            // requested.
            _settings.SetValue(StorageKey.SearchString, _searchString);
            // Makes the ShowProducts command re-query whether it can run.
            ShowProducts.ChangeCanExecute();
            OnMenuTypeClicked(MenuType.SearchProduct);
        }

        /// <summary>
        /// The home page needs the web API; when it is out of reach, the page goes offline.
        /// Otherwise it shows the nearest store.
        /// </summary>
        protected override async Task OnInitializeAsync()
        {
            // Only the host and port of the API's base URL are probed.
            var api = new Uri(Keys.BaseApiUrl);
            // No connection, or an unreachable host, throws here, so the nearest-store lookup
            // below does not run and the caller of OnInitializeAsync receives the exception.
            if (!CrossConnectivity.Current.IsConnected || !await CrossConnectivity.Current.IsRemoteReachable(api.Host, api.Port))
                throw new System.Net.Http.HttpRequestException(LocalizationResources.NoNetworkMessage);
            // The nearest store, from where the device is.
            await UpdateNearestStore();
        }

        /// <summary>
        /// Looks up the nearest store again from the last known position.
        /// </summary>
        private async Task UpdateNearestStore()
        {
            // Both flags are set before the position request so the panel shows searching while it
            // waits; OnDevicePositionChanged clears them.
            ShowSearchingStore = true;
            StoreViewModel.ShowSearchingStore = true;
            // May return no value; the stored coordinates then stay as they were.
            var position = await _currentDevice.GetPositionAsync(1000, TimeSpan.FromSeconds(15));
            if (position.HasValue)
            {
                _settings.SetValue(StorageKey.DeviceLocationLatitude, position.Value.Latitude);
                _settings.SetValue(StorageKey.DeviceLocationLongitude, position.Value.Longitude);
            }
            // Called directly, so a lookup runs even without a fresh position.
            OnDevicePositionChanged(this, EventArgs.Empty);
        }
    }
}
