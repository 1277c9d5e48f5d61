/*
 * Lists spare parts as a tab page, loading them through the view model the first time the tab is
 * selected while the view model is active. Selecting or tapping a row that holds a Product records
 * an analytics action and opens that product's page. The add-to-shopping-list event is tracked and
 * passed to the view model, and an initialization error opens a no-connection error page.
 */
using TaltaVex.Device;
using TaltaVex.Device.Controls;
using TaltaVex.Device.Model;
using TaltaVex.Device.Services.Tracking.Analytics;
using TaltaVex.Device.ViewModel;
using TaltaVex.Device.Services;
using TaltaVex.Device.Entities;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace TaltaVex.Device.Views
{
	public partial class ProductSparepartsView : ProductSparepartsViewXaml, ITabPage
    {
        public ProductSparepartsView ()
		{
            InitializeComponent();
            Initialize();
        }

        private void Initialize()
        {
        }

        /// <summary>
        /// Tracks the page each time the tab is chosen. The first load starts only if the view
        /// model is not yet initialized and is active, and that load is not awaited.
        /// </summary>
        public void OnSelected()
        {
            TrackPage();
            if (!this.ViewModel.IsInitialized && this.ViewModel.IsActive)
                this.ViewModel.InitializeAsync();
        }

        /// <summary>
        /// Handler for a row's add-to-shopping-list event; its args go to the view model unchanged.
        /// </summary>
        private void OnAddToShoppingList(object sender, ProductEventArgs e)
        {
            AnalyticsService.Current.TrackPageAction("SparePartsAddToShoppingList");
            ViewModel.AddToShoppingList(e);
        }

        public void OnItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            // The selection becomes null when it is cleared, and the list may hold rows of other
            // types. Both cases end here with no tracking or navigation.
            if (e.SelectedItem == null || !(e.SelectedItem is Entities.Product))
            {
				return;
            }

            AnalyticsService.Current.TrackPageAction("SparePartsSelectedItem");
            PageFactory.Current.ShowProduct((Entities.Product)e.SelectedItem);
        }

        /// <summary>
        /// The tap is tracked before the type check, so taps on rows that are not Products are
        /// counted but open nothing.
        /// </summary>
        public void OnItemTapped(object sender, ItemTappedEventArgs e)
        {
            AnalyticsService.Current.TrackPageAction("SparePartsItemTapped");
            var product = e.Item as Entities.Product;

            if (product != null)
            {
                PageFactory.Current.ShowProduct(product);
            }
        }

        
        protected override void OnErrorInitializing(object sender, ErrorInitializingArgs args)
        {
            PageFactory.Current.ShowErrorPage(args.Title, args.Message, ErrorPageType.NoConnectionError);
        }
	}

    public class ProductSparepartsViewXaml : BaseContentPage<ProductSparepartsViewModel>
    {
    }
}
