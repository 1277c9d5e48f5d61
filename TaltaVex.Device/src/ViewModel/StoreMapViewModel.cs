/*
 * Loads every store and keeps the stores sorted by name, with a map pin for each. It also decides
 * which map region to show. LoadItemsCommand fetches the stores off the UI thread and builds the
 * pins. It then centres on all stores and raises StoresLoaded, in that order, so listeners find
 * pins and a position already set. All centring goes through Center, which stores the position and
 * radius and raises PositionChanged, and the view reads CurrentPosition and Radius from it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using TaltaVex.Device.AppResources;
using TaltaVex.Device.Core;
using TaltaVex.Device.Core.Repositories;
using TaltaVex.Device.Core.Services;
using TaltaVex.Device.Entities.Store;
using TaltaVex.Device.Model;
using Xamarin.Forms;
using Xamarin.Forms.Maps;

namespace TaltaVex.Device.ViewModel
{
    public class StoreMapViewModel : BaseViewModel
    {
        private readonly IStores _stores;
        private ObservableCollection<SalesChannel> _storesList;
        private Dictionary<Pin, SalesChannel> _pinForStore;
        private Command _loadItemsCommand;
        

        public ObservableCollection<SalesChannel> Stores
        {
            get { return _storesList; }
            set
            {
                _storesList = value;
            }
        }
        public Dictionary<Pin, SalesChannel> PinForStore
        {
            get { return _pinForStore; }
            set
            {
                _pinForStore = value;
                
            }
        }
        public StoreMapViewModel()
        {
            _stores = _container.Resolve<IStores>();
        }

        public string MapHeader => LocalizationResources.TabMap;

        /// <summary>The stores that have pins, by name.</summary>
        public List<SalesChannel> AllSalesChannels => Stores?.ToList() ?? new List<SalesChannel>();

        /// <summary>Where the map is centred; null until the stores are loaded.</summary>
        public Position? CurrentPosition { get; private set; }

        /// <summary>How far the region shown reaches from its centre, in kilometres.</summary>
        public double Radius { get; private set; } = 10;

        /// <summary>Told when the centre moves.</summary>
        public event EventHandler PositionChanged;

        /// <summary>Shows all stores: the centre between them, far enough to reach each.</summary>
        public void CenterMapOnCountry()
        {
            // The centre is the plain average of all latitudes and of all longitudes. With no
            // stores, Average throws.
            var center = new Position(Stores.Average(s => s.Latitude), Stores.Average(s => s.Longitude));
            // The radius is the largest distance from the centre to any store, divided by 1000.
            // For example, a farthest store at 450 gives 0.45, which the next line raises to 1.
            var radius = Stores.Max(s => center.GetDistanceTo(new Position(s.Latitude, s.Longitude))) / 1000;
            Center(center, Math.Max(radius, 1));
        }

        public void CenterCurrentMapArea(Position position)
        {
            // Centres on the given position with a fixed radius of 5.
            Center(position, 5);
        }

        /// <summary>Shows the store close up on the map.</summary>
        public void ShowOnStoreMap(SalesChannel store)
        {
            // Radius 1 puts the single store close up.
            Center(new Position(store.Latitude, store.Longitude), 1);
        }

        private void Center(Position position, double radius)
        {
            CurrentPosition = position;
            Radius = radius;
            PositionChanged?.Invoke(this, EventArgs.Empty);
        }

        public Command LoadItemsCommand
        {
            // The command is created on first read and kept, so every read returns the same
            // instance.
            get { return _loadItemsCommand ?? (_loadItemsCommand = new Command(() => ExecuteLoadItemsCommand())); }
        }
        async void ExecuteLoadItemsCommand()
        {
            // While a load runs, further executions return at once rather than overlapping it.
            if (IsBusy)
                return;

            IsBusy = true;

            try
            {
                // The fetch runs on a pool thread. If it throws, Stores and the pins keep their
                // earlier values.
                var stores = await Task.Run(() => _stores.GetAllStores());
                Stores = null;

                Stores = new ObservableCollection<SalesChannel>(stores.OrderBy(x => x.Name));

                // Pins are built from the sorted list just assigned, before centring, so
                // StoresLoaded fires only once both are in place.
                PinForStore = await CreatePinsForStores(Stores);
                CenterMapOnCountry();

                if (StoresLoaded != null)
                {
                    StoresLoaded(this, new EventArgs());
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                // Exceptions from any step are caught and dropped above. IsBusy is cleared in
                // every case, so a later run is allowed.
                IsBusy = false;
            }
        }
        /// <summary>
        /// Each store becomes a place pin at its coordinates, labelled with its name. The store for
        /// a pin is found again by exact latitude and longitude, so stores at the same spot all map
        /// to the first of them.
        /// </summary>
        internal async Task<Dictionary<Pin, SalesChannel>> CreatePinsForStores(IEnumerable<SalesChannel> stores)
        {
            return await Task.Run(() =>
            {
                return stores.Select(store => new Pin
                {
                    Type = PinType.Place,
                    Position = new Position(store.Latitude, store.Longitude),
                    Label = store.Name
                }).ToDictionary<Pin, Pin, SalesChannel>(pin => pin, 
                pin => stores.FirstOrDefault(s => s.Latitude == pin.Position.Latitude && s.Longitude == pin.Position.Longitude));
            });
        }
        /// <summary>
        /// Raised after the pins and centre are set. It is a public field, so callers may also
        /// replace it.
        /// </summary>
        public EventHandler StoresLoaded;
    }
}
