/*
 * Drives the search results page. On appearing it wires the view model, the category filter and
 * the price slider events, then runs the first search or reruns the last one. On disappearing it
 * unhooks those events, empties the results and turns every panel flag off. DoLayoutVisibility
 * chooses the panels from the search phrase, so with no phrase only the category panel shows. The
 * sort panel closes by sliding the content grid out while its pop-up fades, results page in as the
 * last row appears, and row taps open the product page after an analytics action is tracked.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;
using TaltaVex.Device.Controls;
using TaltaVex.Device.Entities;
using TaltaVex.Device.Extensions;
using TaltaVex.Device.Model;
using TaltaVex.Device.Services;
using TaltaVex.Device.Services.Tracking.Analytics;
using TaltaVex.Device.ViewModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TaltaVex.Device.Views
{
    public partial class SearchView : SearchViewXaml
    {
        /// <summary>
        /// Which of the two overlaid panels is in front, as read from the view model by ActiveView.
        /// </summary>
        private enum ActiveViews
        {
            List,
            Sort
        }

        public SearchView()
		{
            InitializeComponent();
		}

        /// <summary>The panel in front: the sort panel while it is open, else the list.</summary>
        private ActiveViews ActiveView => ((SearchViewModel)BindingContext).IsSortPanelVisible ? ActiveViews.Sort : ActiveViews.List;

        /// <summary>The width of a result row: the page's.</summary>
        private int ViewCellWidth => (int)Width;

        /// <summary>
        /// Opens the product's page.
        /// </summary>
        private void RequestProductNavigation(Entities.Product product)
        {
            PageFactory.Current.ShowProduct(product);
        }

        
        /// <summary>
        /// Tracked on every selection change, including a change to null; only a Product opens a
        /// page.
        /// </summary>
        public void OnItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            AnalyticsService.Current.TrackPageAction("SearchItemSelected");
            var product = e.SelectedItem as Entities.Product;

            if (product != null)
            {
                RequestProductNavigation(product);
            }
        }

        public void OnSlideLeftTapped(object sender, ItemTappedEventArgs e)
        {
            AnalyticsService.Current.TrackPageAction("SearchSlideLeftTapped");

            var viewModel = (SearchViewModel)BindingContext;

            // This runs before ActiveView is read. With an empty search phrase it closes the sort
            // panel, so the tap then takes the else branch and no slide plays.
            DoLayoutVisibility();
            
            var content = Content as Grid;

            Rectangle bounds = content.Bounds;

            if (ActiveView == ActiveViews.Sort)
            {
                // Falls back to ViewCellWidth when the grid is not hosted in a SwipeFrame.
                int width = content.Parent is SwipeFrame ? (int)((SwipeFrame)content.Parent).Width : ViewCellWidth;
                // Slides the grid left by the full width in 100 ms, for example to x = -360 in a
                // 360-wide frame, while the sort pop-up fades out over the same time.
                var slide = content.TranslateTo(-width, 0, 100);
                var fade = _sortPopUpView.FadeTo(0, 100);

                // The panel flags change only after both animations finish. The continuation runs
                // on the captured UI context because these properties are bound to the page.
                Task.WhenAll(slide, fade).ContinueWith(t =>
                {
                    if (viewModel != null)
                    {
                        viewModel.IsSortPanelVisible = false;
                        viewModel.IsListViewEnabled = true;
                    }
                }, TaskScheduler.FromCurrentSynchronizationContext());
            }
            else
            {
                // With the list in front, the grid's translation is set to its bounds' X and Y in
                // 10 ms.
                content.TranslateTo(bounds.X, bounds.Y, 10);
            }
        }     

        private void OnAddToShoppingList(object sender, ProductEventArgs e)
        {
            AnalyticsService.Current.TrackPageAction("SearchAddToShoppingList");
            SearchViewModel viewModel = (SearchViewModel)BindingContext;
            viewModel.AddToShoppingList(e);
        }

        public void OnItemTapped(object sender, ItemTappedEventArgs e)
        {
            AnalyticsService.Current.TrackPageAction("SearchItemTapped");
            var product = e.Item as Entities.Product;

            if (product != null)
            {
                RequestProductNavigation(product);
            }
        }

        /// <summary>
        /// Paging trigger: when the appearing row is the last one according to IsLastItem, the next
        /// page of products is requested. A null product list is skipped.
        /// </summary>
        public void OnItemAppearing(object sender, ItemVisibilityEventArgs args)
        {
            SearchViewModel viewModel = (SearchViewModel)BindingContext;

            if (viewModel.Products == null) return;

            if (viewModel.Products.IsLastItem(args.Item))
            {
                    viewModel.LoadMoreProducts();
                }
            }

        protected override void OnAppearing()
        {
            // Hooks are added only when the context is a SearchViewModel. Each one is removed in
            // OnDisappearing, so repeated visits don't stack handlers.
            if (BindingContext is SearchViewModel)
            {
                var viewModel = (SearchViewModel)BindingContext;
                _categoryFilterView.ViewModel = viewModel;
                _filterSlideInPanel.RangeSliderChosenValue += _filterSlideInPanel_RangeSliderChosenValue;

                viewModel.OnSearchResultLoaded += OnSearchResultLoaded;
                // Runs before any loading, so for an empty phrase the category panel shows at
                // once.
                DoLayoutVisibility();

                // The first time, the search that the page was opened for; after that, the
                // search again, as the list was cleared when the page was left.
                if (!viewModel.IsInitialized)
                    viewModel.InitializeAsync();
                else if (viewModel.SearchParameters != null)
                    viewModel.LoadSearchResults.Execute(null);
            }
            
            base.OnAppearing();
        }

	    protected override void TrackPage(Dictionary<string, string> metadata)
	    {
 	        base.TrackPage(metadata);
	    }

	    protected override void OnDisappearing()
        {
            base.OnDisappearing();

            SearchViewModel viewModel = (SearchViewModel)BindingContext;

            if(viewModel != null)
            {
                viewModel.OnSearchResultLoaded -= OnSearchResultLoaded;
                viewModel.Products?.Clear();
                // This is a chained assignment: each listed view model flag and both filter panel
                // switches end up false.
                viewModel.IsListViewEnabled = viewModel.IsSortPanelVisible = viewModel.IsFilterPanelVisible = viewModel.IsSearchResultVisible = viewModel.IsEmptyPageVisible = _filterSlideInPanel.RangeSliderEnabled = _filterSlideInPanel.ExpandingListViewEnabled = false;

                _filterSlideInPanel.RangeSliderChosenValue -= _filterSlideInPanel_RangeSliderChosenValue;
                _filterSlideInPanel.Bindings.Clear();
            }
        }

        /// <summary>
        /// Raised by the view model when results arrive; the panels are chosen again from the
        /// current search phrase.
        /// </summary>
        protected void OnSearchResultLoaded(object sender, EventArgs args)
        {
            DoLayoutVisibility();
        }

        /// <summary>
        /// With no phrase, the category panel is shown and the list, empty page, filter and sort
        /// panels are turned off. With a phrase, only the category panel is hidden and the other
        /// flags keep their values.
        /// </summary>
        private void DoLayoutVisibility()
        {
            var viewModel = (SearchViewModel)BindingContext;

            if (String.IsNullOrEmpty(viewModel.SearchPhrase))
            {
                viewModel.IsCategoryPanelVisible = true;
                viewModel.IsListViewEnabled = false;
                viewModel.IsEmptyPageVisible = false;
                viewModel.IsFilterPanelVisible = false;
                viewModel.IsSortPanelVisible = false;
                viewModel.IsListViewEnabled = false;
            }
            else
            {
                viewModel.IsCategoryPanelVisible = false;
            }        
        }
        /// <summary>
        /// Ignored while facets are still loading. The filter panel is toggled, and opening it
        /// closes the sort panel: filter closed with sort open becomes filter open with sort
        /// closed.
        /// </summary>
        public void OnFilterTapped(object sender, ItemTappedEventArgs e)
        {
            AnalyticsService.Current.TrackPageAction("SearchFilterTapped");
            var viewModel = (SearchViewModel) BindingContext;
            if (viewModel != null && !viewModel.IsFacetLoading)
            {
                viewModel.IsFilterPanelVisible = !viewModel.IsFilterPanelVisible;

                if (viewModel.IsFilterPanelVisible)
                {
                    viewModel.IsSortPanelVisible = false;
                }
            }
        }

        /// <summary>
        /// Price slider handler: a change of MinValue or of MaxValue each tracks its own action,
        /// and other property names are ignored.
        /// </summary>
        private void _filterSlideInPanel_RangeSliderChosenValue(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == RangeSlider.MinValueProperty.PropertyName)
            {
                AnalyticsService.Current.TrackPageAction("SearchPriceMinValue");
            }
            else if (e.PropertyName == RangeSlider.MaxValueProperty.PropertyName)
            {
                AnalyticsService.Current.TrackPageAction("SearchPriceMaxValue");
            }
        }


        /// <summary>
        /// Shows the initialization error's title and message on an error page of the no-connection
        /// kind.
        /// </summary>
        protected override void OnErrorInitializing(object sender, ErrorInitializingArgs args)
        {
            PageFactory.Current.ShowErrorPage(args.Title, args.Message, ErrorPageType.NoConnectionError);
        }
    }

    public class SearchViewXaml : BaseSlideInContentPage<SearchViewModel>
    {
    }
}
