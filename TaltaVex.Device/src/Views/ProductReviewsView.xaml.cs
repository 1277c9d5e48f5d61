/*
 * Shows a product's reviews as a tab page. The view model loads them the first time the tab is
 * selected, and more are fetched as the last review scrolls into view. A load error opens a
 * no-connection error page.
 */
using System;
using TaltaVex.Device;
using TaltaVex.Device.Controls;
using TaltaVex.Device.Model;
using TaltaVex.Device.ViewModel;
using TaltaVex.Device.Services;
using TaltaVex.Device.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace TaltaVex.Device.Views
{
	public partial class ProductReviewsView : ProductReviewsViewXaml, ITabPage
    {
        public ProductReviewsView()
		{
            InitializeComponent();
            Initialize();
		}      

        private void Initialize()
        {
        }

        /// <summary>
        /// Records a page view each time this tab is selected; the first time, the reviews load.
        /// </summary>
        public void OnSelected()
        {
            TrackPage();
            if (!this.ViewModel.IsInitialized && this.ViewModel.IsActive)
                this.ViewModel.InitializeAsync();
        }

        
        /// <summary>
        /// This is the paging trigger. When the row coming into view is the last in Reviews
        /// according to IsLastItem, the view model is asked for more reviews; any other row does
        /// nothing.
        /// </summary>
        public void OnItemAppearing(object sender, ItemVisibilityEventArgs args)
        {
            if (ViewModel.Reviews.IsLastItem(args.Item))
            {
                ViewModel.LoadMoreReviews();
            }
        }

        /// <summary>
        /// Clears the selection on each tap so no review stays highlighted.
        /// </summary>
        public void ReviewTapped(object sender, EventArgs e)
        {
            ((ListView)sender).SelectedItem = null;
        }
        

        /// <summary>
        /// The base page calls this when the view model fails to initialize. The title and message
        /// from the args are shown on an error page of the no-connection kind.
        /// </summary>
        protected override void OnErrorInitializing(object sender, ErrorInitializingArgs args)
        {
            PageFactory.Current.ShowErrorPage(args.Title, args.Message, ErrorPageType.NoConnectionError);
        }
    }

    public class ProductReviewsViewXaml : BaseContentPage<ProductReviewsViewModel>
    {
        
    }
}
