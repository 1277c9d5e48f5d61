/*
 * Shows the stores as pins on a map and keeps the map centred on the view model's current position
 * while the page is visible. Pins are added once the view model reports the stores loaded. When
 * the page appears, it starts that load if no stores are held yet, subscribes to position changes
 * and centres the map at once; when it disappears, it unsubscribes.
 */
using System;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Maps;
using Xamarin.Forms.Xaml;
using TaltaVex.Device.ViewModel;
using TaltaVex.Device.Entities.Store;

using TaltaVex.Device.Model;


namespace TaltaVex.Device.Views
{
    public partial class StoreMapView : StoreMapViewXaml
    {

        #region static members

        private static StoreMapView _current;

        public static StoreMapView Current { set { _current = value; } }

        #endregion

        #region constructor

        public StoreMapView() : base()
        {
            InitializeComponent();
            viewModel.StoresLoaded += OnStoresLoaded;
        }
        #endregion

        #region methods

        /// <summary>
        /// The first time, the stores are loaded; then the map follows the view model's centre.
        /// </summary>
        protected override void OnAppearing()
        {
            base.OnAppearing();
            if (viewModel.Stores == null)
                viewModel.LoadItemsCommand.Execute(null);
            EnableGps();
            OnPositionChanged(this, EventArgs.Empty);
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            DisableGps();
        }

        /// <summary>
        /// Undoes EnableGps; OnDisappearing calls it so that position changes stop moving the map
        /// while the page is hidden.
        /// </summary>
        public void DisableGps()
        {
            viewModel.PositionChanged -= OnPositionChanged;
            map.IsShowingUser = false;
        }

        public void EnableGps()
        {
            map.IsShowingUser = true;
            viewModel.PositionChanged += OnPositionChanged;
        }

        private void OnStoresLoaded(object sender, EventArgs args)
        {
            viewModel.AllSalesChannels.ForEach(s => AddPinToMap(s));
        }

        private void AddPinToMap(SalesChannel store)
        {
            // PinForStore pairs each pin with its store; First throws when no pin belongs to the
            // store.
            map.Pins.Add(viewModel.PinForStore.First(p => p.Value == store).Key);
        }

        /// <summary>Shows the region around the view model's centre.</summary>
        private void OnPositionChanged(object sender, EventArgs args)
        {
            if (viewModel.CurrentPosition.HasValue)
                map.MoveToRegion(MapSpan.FromCenterAndRadius(viewModel.CurrentPosition.Value, Distance.FromKilometers(viewModel.Radius)));
        }

        public void ShowByName()
        {
            viewModel.CenterMapOnCountry();
        }

        public void ShowByDistance()
        {
            // This needs a known position: Value throws when CurrentPosition is empty, unlike
            // OnPositionChanged, which checks HasValue.
            viewModel.CenterCurrentMapArea(viewModel.CurrentPosition.Value);
        }

        #endregion
    }
}
