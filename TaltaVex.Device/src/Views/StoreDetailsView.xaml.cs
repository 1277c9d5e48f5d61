/*
 * Shows one store's details: the constructor passes the store id to the view model and starts the
 * load, and the button handlers pass map and call requests on to that view model.
 */
using System;
using TaltaVex.Device.Controls;
using TaltaVex.Device.Model;
using TaltaVex.Device.Services;
using TaltaVex.Device.Services.Tracking.Analytics;
using TaltaVex.Device.ViewModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TaltaVex.Device.Views
{
    public partial class StoreDetailsView : StoreDetailsViewXaml
    {

        /// <summary>
        /// The view model loads the store with the id.
        /// </summary>
        public StoreDetailsView(int storeId)
        {
            InitializeComponent();
            ViewModel.StoreId = storeId;
            // The id is set on the line before, so it is in place when this load command runs.
            ViewModel.LoadSalesChannel.Execute(null);
        }

        public void OnLocationButtonClicked(object sender, EventArgs args)
        {
            // The map can only open once the store has loaded.
            if (ViewModel.Store != null)
            {
                ViewModel.RequestOpenMap();
            }
        }

        public void OnCallButtonClicked(object sender,EventArgs args)
        {
            AnalyticsService.Current.TrackPageAction("StoreDetailsCall");
            // Unlike the map button, this handler does not check that Store has loaded.
            ViewModel.CallStore(PhoneType.Store);
        }
    }

    /// <summary>
    /// Closes the generic base over StoreDetailsViewModel, giving the XAML partial class a
    /// non-generic base.
    /// </summary>
    public class StoreDetailsViewXaml : BaseContentPage<StoreDetailsViewModel>
    {

    }
}
