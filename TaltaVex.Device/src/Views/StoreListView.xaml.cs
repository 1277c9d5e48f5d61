/*
 * Shows the stores as a list that can be sorted by name or by distance, and opens a chosen store
 * on the map page. The page resolves its StoreListViewModel from the container when it is built
 * and binds to it. When it appears, it starts loading the stores once, fills the view model's
 * sales channels from Store.Distances and asks for DistanceContent to be read again. When the view
 * model reports the stores loaded, Store.Distances is sorted by distance and that order is stored
 * in the view model.
 */
using System;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using TaltaVex.Device.Model;
using TaltaVex.Device.ViewModel;
using Autofac;
using Xamarin.Forms.Maps;
using TaltaVex.Device.AppResources;
using TaltaVex.Device.Core.Enums;
using TaltaVex.Device.Entities.Store;
using TaltaVex.Device.Helpers;

namespace TaltaVex.Device.Views
{
    public partial class StoreListView : StoreListViewXaml
    {
        #region fields


        #endregion

        #region props

        /// <summary>
        /// Write-only shortcut to the view model's CurrentSortOrder; nothing on this page reads the
        /// order back.
        /// </summary>
        private SalesChannelSortOrder SortOrder { set { viewModel.CurrentSortOrder = value; } }

        #endregion

        #region constructor, overridden methods

        public StoreListView() : base()
        {
            this.InitializeComponent();
            ((ListView)this.storesList).ItemSelected += OnItemSelected;
            // Initialize runs after InitializeComponent and resolves the view model that the
            // StoresLoaded subscription forwards to.
            Initialize();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // The first time, the stores are loaded; the list shows them when they are.
            if (!viewModel.IsInitialized)
                viewModel.InitializeAsync();

            // The sales channels are only filled when the list is empty, so the order set by
            // SortByName survives a return to the page; the channels are taken in Store.Distances'
            // order.
            if (viewModel.AllSalesChannels.Count == 0)
                viewModel.AllSalesChannels = Store.Distances.Select(x => x.SalesChannel).ToList();

            this.RefreshStoreLists();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
        }

        protected override void OnErrorInitializing(object sender, ErrorInitializingArgs args)
        {
            ShowErrorAlert(args);
        }

        private void OnStoresLoaded(object sender, EventArgs args)
        {
            StoreHelpers.SortStoreByDistance(Store.Distances);
            this.SortOrder = SalesChannelSortOrder.ByDistance;
        }

        void Initialize()
        {
            this.IsBusy = true;
            this.viewModel = ObjectContainer.Container.Resolve<StoreListViewModel>();
            this.BindingContext = viewModel;

            // The event's accessors forward to viewModel, so this subscription must come after the
            // view model is assigned above.
            this.StoresLoaded += OnStoresLoaded;

            this.IsBusy = false;
        }

        #endregion

        #region methods

        /// <summary>Told when the view model has loaded the stores.</summary>
        private event EventHandler StoresLoaded
        {
            add { viewModel.StoresLoaded += value; }
            remove { viewModel.StoresLoaded -= value; }
        }

        /// <summary>Shows the stores again, in the current order.</summary>
        private void RefreshStoreLists()
        {
            viewModel.OnPropertyChanged(nameof(StoreListViewModel.DistanceContent));
        }

        private void ShowErrorAlert(ErrorInitializingArgs args)
        {
            DisplayAlert(args.Title ?? LocalizationResources.NoNetworkTitle, args.Message, LocalizationResources.OK);
        }

        public void OnItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            // Clearing the selection at the end raises ItemSelected again with a null item; this
            // return ends that second call, and the clearing lets the same row be chosen again.
            if (e.SelectedItem is null)
                return;

            var distance = (SalesChannelDistance)e.SelectedItem;
            ObjectContainer.Container.Resolve<StoreMapViewModel>().ShowOnStoreMap(distance.SalesChannel);
            ((ListView)sender).SelectedItem = null;
        }

        public void SortByName()
        {
            if (viewModel.AllSalesChannels == null)
                return;

            var salesChannels = viewModel.AllSalesChannels.ToList();
            StoreHelpers.SortStoreByName(salesChannels);

            viewModel.AllSalesChannels = salesChannels;
            viewModel.CurrentSortOrder = SalesChannelSortOrder.ByStoreName;
        }

        public void SortByDistance()
        {
            StoreHelpers.SortStoreByDistance(Store.Distances);
            this.SortOrder = SalesChannelSortOrder.ByDistance;
            viewModel.OnPropertyChanged("DistanceContent");
        }

        public void ShowMap()
        {
            var tabs = (TabbedPage)Parent;
            tabs.CurrentPage = tabs.Children.OfType<StoreMapView>().First();
        }

        #endregion
    }
}
