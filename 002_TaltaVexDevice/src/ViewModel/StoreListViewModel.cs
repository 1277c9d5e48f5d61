using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using TaltaVex.Device.Core.Device;
using TaltaVex.Device.Core.Enums;
using TaltaVex.Device.Core.Settings;
using TaltaVex.Device.Core.Share;
using TaltaVex.Device.Core.Storage;
using TaltaVex.Device.Model;
using TaltaVex.Device.Resources;
using TaltaVex.Device.Settings;
using TaltaVex.Device.Utility;
using TaltaVex.Device.Navigation;
using Plugin.Permissions.Abstractions;
using Xamarin.ExternalMaps.Abstraction;
using Xamarin.ExternalMaps.Concrete;
using Xamarin.Forms;
using Xamarin.Forms.Maps;
using Store = TaltaVex.Device.Entities.Store.Store;

namespace TaltaVex.Device.ViewModel
{
    /// <summary>
    /// View model for the shop list: sorting by name or by distance, map pins, and navigation that
    /// needs location access.
    /// </summary>
    public class StoreListViewModel : BaseViewModel
    {
        private ObservableCollection<StoreDetail> _storedetails;

        /// <summary>
        /// Maps each map pin back to the shop it marks.
        /// </summary>
        private Dictionary<Pin, StoreDetail> _pinForStore;

        private readonly TaltaVex.Device.Model.IStores _stores;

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
                bool flag = this._pinForStore == value;
                if (!(flag))
                {
                    this._pinForStore = value;
                }
            }
        }

        private Command _sortAlphaCommand;

        private Command _sortDistanceCommand;

        public Command SortAlphaCommand { get; }

        public Command SortDistanceCommand { get; }

        /// <summary>
        /// Does nothing when the location service is disabled. Navigation is attempted only after
        /// the user agrees to use location. The permission check below runs whether or not they
        /// agreed.
        /// </summary>
        private async void RequestLocationAndNavigate()
        {
            bool flag = !this._locationService.IsEnabled;
            if (!flag)
            {
                bool useLocation = await this._mapsNavigation.AskToUseLocationServices(false);
                if (useLocation)
                {
                    // A failed position lookup is swallowed so that choosing a map app and
                    // navigating is still attempted.
                    try
                    {
                        await this._locationService.TrySetGetLocation(null);
                    }
                    catch
                    {
                    }
                    try
                    {
                        List<NavigationApplication> applications = this._mapsNavigation.GetAvailableMapApplications(NavigationApplication.AppleMaps);
                        NavigationApplication selectedApplication = null;
                        bool flag3 = applications != null;
                        if (flag3)
                        {
                            // The stored preference is read again for every app. If several apps
                            // share the preferred name, the last one in the list wins.
                            foreach (NavigationApplication app in applications)
                            {
                                bool flag4 = app.Name == this._storage.Get<string>(StorageKey.PreferredMapApplication);
                                if (flag4)
                                {
                                    selectedApplication = app;
                                }
                            }
                        }
                        // When no installed app matches the stored preference, the user is told no
                        // application was found instead of being sent to a default.
                        bool flag5 = selectedApplication != null;
                        if (flag5)
                        {
                            await this._mapsNavigation.NavigateTo(ExternalMapsHelper.StockholmPosition(), this._locationService.CurrentLatitudeLongitude, NavigationMode.Driving, selectedApplication);
                        }
                        else
                        {
                            string message = this._localizeRepository.Find("popup_message_navigate_application_not_found");
                            NotificationHelper.Alert(null, message);
                        }
                    }
                    catch (Exception exception)
                    {
                        new Insighter().TrackError(exception);
                        Toast.ShowErrorToast(this._localizeRepository.Find("error_message_something_went_wrong"));
                    }
                }
                PermissionStatus permissionstatus = await this._device.HasPermissionToAccessLocation();
                // Denied shows a dialog with a settings button, since the app cannot ask again
                // itself.
                if (permissionstatus == PermissionStatus.Denied)
                {
                    string title = this._localizeRepository.Find("action_title_no_anwsered_settings");
                    string message = this._localizeRepository.Find("permission_location_store_navigation_msg");
                    MessageModel messageModel = new MessageModel(title, message, null, null, null, null, null, false, false, null);
                    LightDialogEventArgs dialogArgs = new LightDialogEventArgs(messageModel);
                    dialogArgs.SettingsButtonConfirm = true;
                    await TaltaVex.Device.Utility.Dialog.Instance().ShowMessageWaitForResponse(dialogArgs);
                }
                else if (permissionstatus == PermissionStatus.Disabled)
                {
                    // Permission is read a second time here. A request is made only when that
                    // second read returns Unknown.
                    bool flag6 = (await this._device.HasPermissionToAccessLocation()) == PermissionStatus.Unknown;
                    bool permitted;
                    if (flag6)
                    {
                        PermissionStatus requestedStatus = await this._device.RequestPermissionToAccessLocation();
                        // Only a requested status of Unknown counts as permitted, matching the
                        // Unknown branch below, which also fetches a position.
                        permitted = (requestedStatus == PermissionStatus.Unknown);
                    }
                    else
                    {
                        permitted = false;
                    }
                    if (permitted)
                    {
                        await this._locationService.TrySetGetLocation(null);
                    }
                }
                else if (permissionstatus == PermissionStatus.Unknown)
                {
                    await this._locationService.TrySetGetLocation(null);
                }
            }
        }

        /// <summary>
        /// Does nothing when the location service is disabled. The position is refreshed before
        /// sorting so that each shop's Distance reflects where the user is now.
        /// </summary>
        private async void SortByDistance()
        {
            bool flag = !this._locationService.IsEnabled;
            if (!flag)
            {
                try
                {
                    Insighter.Current.SetAttribute("Action", "Sort Distance");
                    Insighter.Current.Report(0);
                    await this._locationService.TrySetGetLocation(null);
                    bool flag2 = this.Stores != null;
                    if (flag2)
                    {
                        // A new collection replaces Stores rather than reordering it in place.
                        // LINQ orderby is stable, so shops at equal distance keep their previous
                        // relative order.
                        this.Stores = new ObservableCollection<StoreDetail>(from store in this.Stores
                            orderby store.Distance
                            select store);
                    }
                    // Runs even when Stores is null, so listeners are notified after every
                    // successful location refresh.
                    this.OnStoresSorted();
                    Insighter.Current.SetAttribute("Action", "");
                }
                catch (Exception exception)
                {
                    // These two exact exception messages are treated as connectivity problems and
                    // shown as an alert without being tracked. Any other text, even a small
                    // wording change, falls through to error tracking and the generic toast.
                    bool flag3 = exception.Message == "Geolocation Connection Timeout" || exception.Message == "Geolocation Network Connection Error";
                    if (flag3)
                    {
                        string message = this._localizeRepository.Find("error_message_unable_to_get_position_check_connection");
                        NotificationHelper.AlertWithTitle(null, null, message, null);
                    }
                    else
                    {
                        new Insighter().TrackError(exception);
                        string message2 = this._localizeRepository.Find("error_message_something_went_wrong");
                        Toast.ShowErrorToast(message2);
                    }
                    // Cleared on the failure path too, so the "Sort Distance" action attribute
                    // never outlives this call.
                    Insighter.Current.SetAttribute("Action", "");
                }
            }
        }

        public StoreListViewModel()
        {
        }
    }
}
