/*
 * Loads every store, works out each one's distance from the device, shows the list sorted by name
 * or by distance, and starts map navigation to a given position. Distances live in the static
 * Store.Distances list, which is shared beyond this instance, while AllSalesChannels holds the
 * name order. DistanceContent reads one or the other depending on CurrentSortOrder, and the setter
 * of CurrentSortOrder tells bindings to refresh it. Sorting works on what OnInitializeAsync
 * loaded. RequestLocationAndNavigate also serves the store detail page, which resolves this view
 * model to route to a store.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using TaltaVex.Device.AppResources;
using TaltaVex.Device.Core;
using TaltaVex.Device.Core.Device;
using TaltaVex.Device.Core.Enums;
using TaltaVex.Device.Core.Services.GoogleAnalytics;
using TaltaVex.Device.Core.Storage;
using TaltaVex.Device.Entities.Store;
using TaltaVex.Device.Helpers;
using TaltaVex.Device.Model;
using TaltaVex.Device.Resources;
using Plugin.Permissions.Abstractions;
using Xamarin.ExternalMaps.Abstraction;
using Xamarin.Forms;
using Xamarin.Forms.Maps;
using Store = TaltaVex.Device.Entities.Store.Store;

namespace TaltaVex.Device.ViewModel
{
    public class StoreListViewModel : BaseViewModel
    {
        private ObservableCollection<StoreDetail> _storedetails;

        private Dictionary<Pin, StoreDetail> _pinForStore;

        private readonly TaltaVex.Device.Model.IStores _stores;

        private readonly ILocationService _locationService;

        private readonly IMapsNavigation _mapsNavigation;

        private readonly IStorage _storage;

        private readonly IDevice _device;

        private SalesChannelSortOrder _currentSortOrder;

        /// <summary>
        /// Raised at the end of OnInitializeAsync, once Stores has been filled.
        /// </summary>
        public System.EventHandler StoresLoaded;

        public ObservableCollection<StoreDetail> Stores
        {
            get
            {
                return this._storedetails;
            }
            set
            {
                this._storedetails = value;
            }
        }

        public Dictionary<Pin, StoreDetail> PinForStore
        {
            set
            {
                if (this._pinForStore != value)
                {
                    this._pinForStore = value;
                }
            }
        }

        private Command _sortAlphaCommand;

        private Command _sortDistanceCommand;

        public Command SortAlphaCommand { get; }

        public Command SortDistanceCommand { get; }

        /// <summary>The stores, in the order they were loaded or last sorted by name.</summary>
        public List<SalesChannel> AllSalesChannels { get; set; } = new List<SalesChannel>();

        /// <summary>The order the list shows the stores in.</summary>
        public SalesChannelSortOrder CurrentSortOrder
        {
            get { return _currentSortOrder; }
            set
            {
                _currentSortOrder = value;
                // Every assignment, even of the same value, tells bindings to re-read
                // DistanceContent. For example, with AllSalesChannels [A, B] and Distances sorted
                // as [B 2 km, A 5 km], DistanceContent yields A then B by name and B then A by
                // distance. A store with no distance entry is left out of the name order.
                OnPropertyChanged(nameof(DistanceContent));
            }
        }

        /// <summary>
        /// The stores with their distances, by name or by distance as the sort order says.
        /// </summary>
        public IEnumerable<SalesChannelDistance> DistanceContent => CurrentSortOrder == SalesChannelSortOrder.ByStoreName
            ? AllSalesChannels.Select(s => Store.Distances.FirstOrDefault(d => d.SalesChannel == s)).Where(d => d != null).ToList()
            : Store.Distances.ToList();

        /// <summary>
        /// Exposes a public OnPropertyChanged that forwards to the base one. Without an argument,
        /// the calling member's name is passed.
        /// </summary>
        public new void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
        }

        /// <summary>
        /// Loads the stores, with their distances from the device when its position is had.
        /// </summary>
        protected override async Task OnInitializeAsync()
        {
            try
            {
                // A failed location refresh is only logged as a warning, so the list still loads
                // using whatever position the service holds, or none.
                await this._locationService.UpdateLocation(null);
            }
            catch (Exception exception)
            {
                this._logger?.LogExceptionWarning(exception);
            }
            var stores = await Task.Run(() => this._stores.GetAllStores());
            var position = this._locationService.CurrentLatitudeLongitude;
            Store.Distances.Clear();
            // The shared distances are replaced wholesale. Without a position, every distance is 0
            // until OnStoresSorted finds one.
            Store.Distances.AddRange(stores.Select(s => new SalesChannelDistance { SalesChannel = s, Distance = position.HasValue ? position.Value.GetDistanceTo(new Position(s.Latitude, s.Longitude)) : 0 }));
            this.AllSalesChannels = stores.ToList();
            StoreHelpers.SortStoreByName(this.AllSalesChannels);
            // Each StoreDetail takes the distance of the entry built from the same store object
            // above, and the list follows the name-sorted order.
            this.Stores = new ObservableCollection<StoreDetail>(this.AllSalesChannels.Select(s => new StoreDetail(s) { Distance = Store.Distances.First(d => d.SalesChannel == s).Distance }));
            this.StoresLoaded?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Only AllSalesChannels is re-sorted. Stores and Store.Distances keep their order, and
        /// DistanceContent follows the names through the sort-order setter.
        /// </summary>
        private void SortByName()
        {
            StoreHelpers.SortStoreByName(this.AllSalesChannels);
            this.CurrentSortOrder = SalesChannelSortOrder.ByStoreName;
        }

        /// <summary>
        /// The distances follow the new position, and the list is shown by distance.
        /// </summary>
        private void OnStoresSorted()
        {
            // Distances are recomputed only when a position is known; otherwise the values from
            // the last computation are sorted as they are.
            var position = this._locationService.CurrentLatitudeLongitude;
            if (position.HasValue)
            {
                foreach (var distance in Store.Distances)
                    distance.Distance = position.Value.GetDistanceTo(new Position(distance.SalesChannel.Latitude, distance.SalesChannel.Longitude));
            }
            StoreHelpers.SortStoreByDistance(Store.Distances);
            // Stores is announced before the sort order changes, so both the list and
            // DistanceContent refresh.
            this.OnPropertyChanged(nameof(this.Stores));
            this.CurrentSortOrder = SalesChannelSortOrder.ByDistance;
        }

        public async void RequestLocationAndNavigate(Position destination)
        {
            // While the location service is off, nothing happens, including the permission checks
            // below.
            if (this._locationService.IsEnabled)
            {
                bool useLocation = await this._mapsNavigation.AskToUseLocationServices(false);
                if (useLocation)
                {
                    try
                    {
                        // A failed refresh is ignored, and navigation then starts from whatever
                        // position the service last had.
                        await this._locationService.UpdateLocation(null);
                    }
                    catch
                    {
                    }
                    try
                    {
                        List<NavigationApplication> applications = this._mapsNavigation.GetAvailableMapApplications(NavigationApplication.AppleMaps);
                        NavigationApplication selectedApplication = null;
                        if (applications != null)
                        {
                            // The stored preference is read again for every app; without one, the
                            // first app is preferred. If several apps share the preferred name, the
                            // last one in the list wins.
                            foreach (NavigationApplication app in applications)
                            {
                                if (app.Name == (this._storage.Get<string>(StorageKey.PreferredMapApplication) ?? applications[0].Name))
                                {
                                    selectedApplication = app;
                                }
                            }
                        }
                        // When no app matches, including when the list is null or empty, the
                        // offline alert is shown instead of navigating.
                        if (selectedApplication != null)
                        {
                            await this._mapsNavigation.NavigateTo(destination, this._locationService.CurrentLatitudeLongitude, NavigationMode.Driving, selectedApplication);
                        }
                        else
                        {
                            await Application.Current.MainPage.DisplayAlert(null, LocalizationResources.OfflineHeader, LocalizationResources.OK);
                        }
                    }
                    catch (Exception exception)
                    {
                        this._logger?.LogException(exception);
                        await Application.Current.MainPage.DisplayAlert(LocalizationResources.OfflineHeader, exception.Message, LocalizationResources.OK);
                    }
                }
                // This permission check runs whether or not the user agreed to use location and
                // whether or not navigation succeeded.
                PermissionStatus permissionstatus = await this._device.HasPermissionToAccessLocation();
                if (permissionstatus == PermissionStatus.Denied)
                {
                    await Application.Current.MainPage.DisplayAlert(LocalizationResources.MainNoLocation, LocalizationResources.MainNoLocationGPS, LocalizationResources.OK);
                }
                else if (permissionstatus == PermissionStatus.Disabled)
                {
                    bool permitted;
                    // Permission is requested only when a fresh check reports Unknown. Any other
                    // result leaves permitted false, and no location update follows.
                    if ((await this._device.HasPermissionToAccessLocation()) == PermissionStatus.Unknown)
                    {
                        PermissionStatus requestedStatus = await this._device.RequestPermissionToAccessLocation();
                        // Only a granted request counts as permitted.
                        permitted = (requestedStatus == PermissionStatus.Granted);
                    }
                    else
                    {
                        permitted = false;
                    }
                    if (permitted)
                    {
                        await this._locationService.UpdateLocation(null);
                    }
                }
                else if (permissionstatus == PermissionStatus.Unknown)
                {
                    await this._locationService.UpdateLocation(null);
                }
            }
        }

        /// <summary>
        /// Refreshes the position before sorting; if that call throws, neither list is re-sorted.
        /// </summary>
        private async void SortByDistance()
        {
            if (this._locationService.IsEnabled)
            {
                try
                {
                    this._googleAnalytics?.TrackEvent(GAEventCategory.Store, GAEventAction.Sort, "Distance");
                    await this._locationService.UpdateLocation(null);
                    if (this.Stores != null)
                    {
                        // Stores is ordered by the Distance each StoreDetail received at load
                        // time. OnStoresSorted then recomputes and sorts Store.Distances
                        // separately.
                        this.Stores = new ObservableCollection<StoreDetail>(from store in this.Stores
                            orderby store.Distance
                            select store);
                    }
                    this.OnStoresSorted();
                }
                catch (Exception exception)
                {
                    // These two exact messages are treated as missing GPS and shown without
                    // logging. Any other failure is logged, and its message is shown.
                    if (exception.Message == "Geolocation Connection Timeout" || exception.Message == "Geolocation Network Connection Error")
                    {
                        await Application.Current.MainPage.DisplayAlert(null, LocalizationResources.MainNoLocationGPS, LocalizationResources.OK);
                    }
                    else
                    {
                        this._logger?.LogException(exception);
                        await Application.Current.MainPage.DisplayAlert(LocalizationResources.OfflineHeader, exception.Message, LocalizationResources.OK);
                    }
                }
            }
        }

        public StoreListViewModel()
        {
            this._stores = _container.Resolve<TaltaVex.Device.Model.IStores>();
            this._locationService = _container.Resolve<ILocationService>();
            this._mapsNavigation = _container.Resolve<IMapsNavigation>();
            this._storage = _container.Resolve<IStorage>();
            this._device = this._currentDevice;
            this.SortAlphaCommand = new Command(this.SortByName);
            this.SortDistanceCommand = new Command(this.SortByDistance);
        }
    }
}
