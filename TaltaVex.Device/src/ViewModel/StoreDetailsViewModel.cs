/*
 * Loads one store's details and opening hours into bindable properties for a store detail page,
 * and runs the page's actions: calling the store, routing to it, and marking it as the favourite.
 * LoadSalesChannel drives the load. It fetches and caches the store, copies it into Store, fills
 * the hour collections, sets IsFavorite and IsOpen, derives the hour strings and label values, and
 * then raises one change notification for all properties. The property setters raise no
 * notifications themselves. A counter shared by the IsOpen setter and UpdateOpeningHours records
 * how often the opening-hour labels have been reset.
 */
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Autofac;
using TaltaVex.Device.Controls;
using TaltaVex.Device.Core;
using TaltaVex.Device.Core.Device;
using TaltaVex.Device.Core.Storage;
using TaltaVex.Device.Helpers;
using TaltaVex.Device.Model;
using TaltaVex.Device.Resources;
using TaltaVex.Device.Entities.Settings;
using TaltaVex.Device.Entities.Store;
using Xamarin.Forms;

namespace TaltaVex.Device.ViewModel
{
    public class StoreDetailsViewModel : BaseViewModel
    {
        /// <summary>
        /// Raised after MakeFavoriteStore has saved this store as the favourite. LoadStore does not
        /// raise it, even when the loaded store is already the favourite.
        /// </summary>
        public event System.EventHandler FavoriteStoreChanged;

        private Command _loadSalesChannelCommand;

        private Command _navigateToStoreCommand;

        private readonly TaltaVex.Device.Core.IMapsNavigation _mapsNavigation;

        private readonly TaltaVex.Device.Core.Device.IDevice _device;

        private readonly TaltaVex.Device.Model.IStores _stores;

        private bool _isFavorite;

        private bool _isOpen;

        private readonly TaltaVex.Device.Core.Storage.IStorage _storage;

        /// <summary>
        /// Counts calls to SetupOpeningHours. UpdateOpeningHours runs that setup for an open store
        /// only while the count is zero, so repeated loads of an open store reset the labels once.
        /// </summary>
        private int _openingHoursSetupCount;

        public bool IsFavorite
        {
            get { return this._isFavorite; }
            set
            {
                if (this._isFavorite != value)
                {
                    this._isFavorite = value;
                }
            }
        }

        public bool IsOpen
        {
            get { return this._isOpen; }
            // Switching to closed resets the opening-hour labels through SetupOpeningHours.
            // Switching to open does nothing more here, because UpdateOpeningHours handles the
            // open case.
            set
            {
                if (this._isOpen != value)
                {
                    this._isOpen = value;
                    if (!value)
                    {
                        this.SetupOpeningHours();
                    }
                }
            }
        }

        public int StoreId { set; get; }

        private TaltaVex.Device.Model.StoreDetail _store;

        private System.Collections.ObjectModel.ObservableCollection<TaltaVex.Device.Entities.Store.OpeningHours> _openingHours;

        private System.Collections.ObjectModel.ObservableCollection<TaltaVex.Device.Entities.Store.HolidayHours> _holidayHours;

        private System.Collections.ObjectModel.ObservableCollection<TaltaVex.Device.Controls.NameValue> _openingHoursLabelValues;

        private string _openingDaysString;

        private string _openingHoursString;

        /// <summary>
        /// Starts as an empty detail. LoadStore copies the loaded store's values into this same
        /// instance instead of replacing it, so the setter can stay private.
        /// </summary>
        public TaltaVex.Device.Model.StoreDetail Store { private set; get; } = new TaltaVex.Device.Model.StoreDetail(null);

        public ObservableCollection<OpeningHours> OpeningHours
        {
            get
            {
                return this._openingHours;
            }
            set
            {
                if (this._openingHours != value)
                {
                    this._openingHours = value;
                }
            }
        }

        public ObservableCollection<HolidayHours> HolidayHours
        {
            get
            {
                return this._holidayHours;
            }
            set
            {
                if (this._holidayHours != value)
                {
                    this._holidayHours = value;
                }
            }
        }

        public ObservableCollection<NameValue> OpeningHoursLabelValues
        {
            get { return this._openingHoursLabelValues; }
            set
            {
                if (this._openingHoursLabelValues != value)
                {
                    this._openingHoursLabelValues = value;
                }
            }
        }

        public System.Windows.Input.ICommand StartNavigator { get; }

        public System.Windows.Input.ICommand Call { get; }

        public System.Windows.Input.ICommand SetFavoriteStore { get; }

        public Xamarin.Forms.Command LoadSalesChannel { get; }

        public Xamarin.Forms.Command NavigateToStore { get; }

        public string OpeningDaysString
        {
            private set
            {
                this._openingDaysString = value;
            }
            get
            {
                return this._openingDaysString;
            }
        }

        public string OpeningHoursString
        {
            private set
            {
                this._openingHoursString = value;
            }
            get
            {
                return this._openingHoursString;
            }
        }

        /// <summary>
        /// Clears the label values only when both hour collections exist, but it counts every call,
        /// so the counter also moves when nothing is cleared.
        /// </summary>
        private void SetupOpeningHours()
        {
            if (this.HolidayHours != null && this.OpeningHours != null)
            {
                this.OpeningHoursLabelValues = null;
            }
            this._openingHoursSetupCount++;
        }

        /// <summary>
        /// Lowers the counter but stops at zero, whereas DecrementSetupCount lowers it
        /// unconditionally.
        /// </summary>
        private void TryDecrementSetupCount()
        {
            if (this._openingHoursSetupCount != 0)
            {
                this._openingHoursSetupCount--;
            }
        }

        private void DecrementSetupCount()
        {
            this._openingHoursSetupCount--;
        }

        private async void UpdateOpeningHours()
        {
            // For an open store on its first load, the count is 0, so setup runs and the count
            // becomes 1; later loads of the same open store skip it. A closed store is reset by
            // the IsOpen setter instead.
            if (this._isOpen && this.HolidayHours != null && this.OpeningHours != null && this._openingHoursSetupCount == 0)
            {
                this.SetupOpeningHours();
            }
            if (this.HolidayHours != null && this.OpeningHours != null)
            {
                // The label values are rebuilt from both collections on every update, replacing
                // whatever the setup cleared.
                this.OpeningHoursLabelValues = DrawerHelper.GenerateOpeningHoursControl(this.OpeningHours, this.HolidayHours);
            }
            string openingHoursString = null;
            if (this.OpeningHours != null)
            {
                // Takes the hours of the first day not marked closed; for example, Open "09:00"
                // and Close "18:00" give "09:00 - 18:00". When every day is closed, firstOpenDay
                // is null, the null parts concatenate as empty text, and the result is " - ".
                OpeningHours firstOpenDay = this.OpeningHours.FirstOrDefault((OpeningHours openingHour) => !openingHour.IsClosed);
                openingHoursString = firstOpenDay?.Open + " - " + firstOpenDay?.Close;
            }
            // Without opening hours this string becomes null, while OpeningDaysString below keeps
            // its previous value.
            this.OpeningHoursString = openingHoursString;
            if (this.OpeningHours != null)
            {
                this.OpeningDaysString = this.OpeningHours.BuildOpeningDays();
            }
        }

        private async void LoadStore()
        {
            // The command field is assigned in the constructor before the command can be executed,
            // so a load started through LoadSalesChannel passes this check.
            ArgumentValidator.AssertNotNull<Command>(this._loadSalesChannelCommand, "_loadSalesChannelCommand");
            // The store is fetched once, off the UI thread, when none is cached and StoreId is
            // positive; later runs reuse the cached one. The steps below read _store, so it must
            // be set by this point.
            if (this._store == null && this.StoreId > 0)
            {
                this._store = new TaltaVex.Device.Model.StoreDetail(await Task.Run(() => this._stores.GetStoreById(this.StoreId)));
            }
            this.Store.ApplyValues(this._store);
            // The collections are filled before IsOpen is set, so that when the store switches to
            // closed, the setter finds them and clears the labels.
            this.OpeningHours = new ObservableCollection<OpeningHours>(this._store.OpeningHours);
            this.HolidayHours = new ObservableCollection<HolidayHours>(this._store.HolidayHours);
            bool isFavorite = this._store.IsFavorite();
            // A store already marked as favourite is written back to storage with false as the
            // third argument, where MakeFavoriteStore passes true.
            if (isFavorite)
            {
                this._storage.Add<long>(StorageKey.FavoriteStoreId, this._store.Id, false);
            }
            this.IsFavorite = isFavorite;
            // Today's open state is looked up by store id through IStores, not taken from the
            // opening hours loaded above.
            this.IsOpen = !this._stores.GetTodaysOpeningHours(this._store.Id).IsClosed;
            this.UpdateOpeningHours();
            // An empty name tells bindings that every property changed, which covers the setters
            // above that raise nothing themselves.
            this.OnPropertyChanged(string.Empty);
        }

        /// <summary>
        /// Makes the store the favourite, that prices and stock are shown for.
        /// </summary>
        private void MakeFavoriteStore()
        {
            // The id is saved first, then the flag is set, bindings are notified and
            // FavoriteStoreChanged is raised, so the id is already stored when handlers run.
            this._storage.Add<long>(StorageKey.FavoriteStoreId, this._store.Id, true);
            this.IsFavorite = true;
            this.OnPropertyChanged(nameof(this.IsFavorite));
            this.FavoriteStoreChanged?.Invoke(this, System.EventArgs.Empty);
        }

        /// <summary>
        /// Asks the map application for a route to the store.
        /// </summary>
        public void RequestOpenMap()
        {
            // Resolves a StoreListViewModel from the container and passes it the store position,
            // so location checks, map app choice and routing all follow its
            // RequestLocationAndNavigate.
            _container.Resolve<StoreListViewModel>().RequestLocationAndNavigate(this._store.Position);
        }

        public async void CallStore(PhoneType phoneType)
        {
            // The device parses the store's Phone value, and the result is appended to the fixed
            // prefix to form a tel: URL, which is then opened.
            string phoneUrl = "tel:+46" + this._device.ParseNoneSwedishPhoneNumber(this._store.Phone);
            await this._device.OpenUrlInApp(phoneUrl);
        }

        public StoreDetailsViewModel()
        {
            this._device = this._currentDevice;
            this._stores = _container.Resolve<IStores>();
            this._storage = _container.Resolve<IStorage>();
            this._mapsNavigation = _container.Resolve<IMapsNavigation>();
            // LoadSalesChannel and _loadSalesChannelCommand hold the same instance, and LoadStore
            // asserts on the field.
            this.LoadSalesChannel = this._loadSalesChannelCommand = new Command(this.LoadStore);
            this.NavigateToStore = this._navigateToStoreCommand = new Command(this.RequestOpenMap);
            // StartNavigator is a second name for the same NavigateToStore command.
            this.StartNavigator = this.NavigateToStore;
            this.Call = new Command(() => this.CallStore(PhoneType.Store));
            this.SetFavoriteStore = new Command(this.MakeFavoriteStore);
        }
    }
}
