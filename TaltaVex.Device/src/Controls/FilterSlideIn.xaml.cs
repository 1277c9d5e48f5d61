/*
 * Runs a slide-in search filter panel bound to a SearchViewModel. On each non-null binding context
 * it detaches from the previous view model, builds a new price range slider, subscribes to the
 * category and brand collections of both ChosenFilter and Filter, and reapplies the global state.
 * Any change in those collections clears and rebuilds the matching row of pills through
 * CounterPillFactory. Tapping a pill toggles its entry in Filter and calls UpdateFilter. Slider
 * moves feed UpdatePriceFilter, and tapping the tab labels switches between the category and brand
 * layouts.
 */
using TaltaVex.Device.Common;
using TaltaVex.Device.Controls.SlideIn;
using TaltaVex.Device.Entities;
using TaltaVex.Device.Model;
using TaltaVex.Device.ViewModel;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TaltaVex.Device.Controls
{
	public partial class FilterSlideIn : SlideInView
	{
		/// <summary>
		/// Set on each non-null rebinding and read by every handler; only the X and label tap
		/// handlers check it for null.
		/// </summary>
		private SearchViewModel _viewModel;

		/// <summary>
		/// Points at the slider currently in absoluteLayout, so the next rebinding can remove it
		/// and unhook it.
		/// </summary>
		private RangeSlider RangeSlider;

		/// <summary>
		/// Holds the highlighted tab label between taps; SetSelectedLabel updates it through its
		/// ref parameter.
		/// </summary>
		private Label lastLabelTouched;

		public event EventHandler<ItemTappedEventArgs> LeftStackTapped;

		public event EventHandler<ItemTappedEventArgs> ChosenFilterTapped;

		/// <summary>
		/// Raised only for left or right value changes, with the slider's own property-change args.
		/// </summary>
		public event EventHandler<PropertyChangedEventArgs> RangeSliderChosenValue;

		public bool RangeSliderEnabled { get; set; }

		public bool ExpandingListViewEnabled { get; set; }

		public IList<BindingBase> Bindings { get; } = new List<BindingBase>();

		public FilterSlideIn()
		{
			InitializeComponent();
		}

		protected override void OnBindingContextChanged()
		{
			base.OnBindingContextChanged();
			// Passing null args works because the handler never reads them.
			ViewModel_PropertyChanged(this, null);
		}

		private void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (BindingContext != null)
			{
				// The view model bound before lets go of this view, and its slider is taken away.
				if (_viewModel != null)
				{
					// Without this cleanup every rebinding would add another slider and another
					// set of handlers, so one collection change would rebuild the pills several
					// times.
					absoluteLayout.Children.Remove(RangeSlider);
					RangeSlider.PropertyChanged -= Slider_PropertyChanged;
					_viewModel.ChosenFilter.Categories.CollectionChanged -= FilterCategories_CollectionChanged;
					_viewModel.ChosenFilter.Brands.CollectionChanged -= FilterBrands_CollectionChanged;
					_viewModel.Filter.Categories.CollectionChanged -= FilterCategories_CollectionChanged;
					_viewModel.Filter.Brands.CollectionChanged -= FilterBrands_CollectionChanged;
				}
				// The context is expected to be the SearchViewModel, because its members are read
				// directly below.
				_viewModel = BindingContext as SearchViewModel;
				// CreateRangeSlider casts the prices to int, so a MinPrice of 19.99 becomes 19.
				CreateRangeSlider(_viewModel.MinPrice, _viewModel.MaxPrice);
				// ChosenFilter and Filter share the same two handlers, which rebuild from the view
				// model and not from the sender, so a change in either redraws the same pills.
				_viewModel.ChosenFilter.Categories.CollectionChanged += FilterCategories_CollectionChanged;
				_viewModel.ChosenFilter.Brands.CollectionChanged += FilterBrands_CollectionChanged;
				_viewModel.Filter.Categories.CollectionChanged += FilterCategories_CollectionChanged;
				_viewModel.Filter.Brands.CollectionChanged += FilterBrands_CollectionChanged;
				// Max is reset to MaxPrice on every rebinding.
				_viewModel.Max = _viewModel.MaxPrice;

				// The state is applied after the handlers are attached, so any collection changes
				// it makes also redraw the pills.
				this._viewModel.ApplyState(GlobalStateHandler.GetState());
			}
		}

		/// <summary>
		/// The price filter is updated whether or not anyone subscribes to RangeSliderChosenValue.
		/// </summary>
		private void Slider_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// The chosen range narrows the search.
			if (e.PropertyName == RangeSlider.RightValueProperty.PropertyName || e.PropertyName == RangeSlider.LeftValueProperty.PropertyName)
				_viewModel.UpdatePriceFilter(RangeSlider.LeftValue, RangeSlider.RightValue);

			if (RangeSliderChosenValue != null)
			{
				// Only the chosen range is forwarded. Every other slider property change is
				// dropped.
				if (e.PropertyName == RangeSlider.RightValueProperty.PropertyName || e.PropertyName == RangeSlider.LeftValueProperty.PropertyName)
					RangeSliderChosenValue(this, e);
			}
		}

		/// <summary>
		/// Rebuilds the category pills from scratch on any change: the layout is cleared,
		/// FilterCategories is copied, and CounterPillFactory's views are stored in CategoriesView
		/// and added to the layout.
		/// </summary>
		private void FilterCategories_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			if (BindingContext != null)
			{
				if (FilterCategoryLayout.Children != null)
					FilterCategoryLayout.Children.Clear();

				// The copy lets one item be left out without touching the view model's list.
				var categoriesCopy = new ObservableCollection<FilterSearchCategory>(_viewModel.FilterCategories);
				// Only the first removed item is looked at, matched by Name. With no match,
				// Remove(null) returns false and the copy stays as it was.
				if (e.OldItems != null && e.OldItems.Count > 0)
				{
					// Removing a category named Shoes gives OldItems [Shoes], so its pill is
					// dropped even if FilterCategories still lists it; an Add, or the Reset raised
					// by Clear, carries no OldItems and drops nothing.
					var first = e.OldItems[0] as FilterSearchCategory;
					var itemToRemove = categoriesCopy.FirstOrDefault(x => x.Name == first.Name);
					categoriesCopy.Remove(itemToRemove);
				}
				_viewModel.CategoriesView = new ObservableCollection<View>(CounterPillFactory.GetLayoutCategoryFilter(categoriesCopy, _viewModel.SelectedCategoriesView, pills_StateChanged, ExitFilter_Tapped));

				if (_viewModel.CategoriesView.Count > 0)
				{
					foreach (var child in _viewModel.CategoriesView)
					{
						FilterCategoryLayout.Children.Add(child);
					}
				}
				// The global state is applied again after each rebuild.
				_viewModel.ApplyState(GlobalStateHandler.GetState());
			}
		}

		/// <summary>
		/// Brand version of the category handler, using FilterBrands, BrandsView and
		/// FilterBrandLayout.
		/// </summary>
		private void FilterBrands_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			if (BindingContext != null)
			{
				if (FilterBrandLayout.Children != null)
					FilterBrandLayout.Children.Clear();

				var brandsCopy = new ObservableCollection<FilterSearchBrand>(_viewModel.FilterBrands);
				if (e.OldItems != null && e.OldItems.Count > 0)
				{
					var first = e.OldItems[0] as FilterSearchBrand;
					var itemToRemove = brandsCopy.FirstOrDefault(x => x.Name == first.Name);
					brandsCopy.Remove(itemToRemove);
				}
				_viewModel.BrandsView = new ObservableCollection<View>(CounterPillFactory.GetLayoutBrandFilter(brandsCopy, _viewModel.SelectedBrandsView, pills_StateChanged, ExitFilter_Tapped));

				if (_viewModel.BrandsView.Count > 0)
				{
					foreach (var child in _viewModel.BrandsView)
					{
						FilterBrandLayout.Children.Add(child);
					}
				}
				_viewModel.ApplyState(GlobalStateHandler.GetState());
			}
		}

		public void OnLeftStackTapped(object sender, EventArgs e)
		{
			// e is cast with as, so subscribers get null args when the tap did not come with
			// ItemTappedEventArgs.
			if (LeftStackTapped != null)
				LeftStackTapped(this, (e) as ItemTappedEventArgs);
		}

		public void OnChosenFilterTapped(object sender, EventArgs e)
		{
			if (ChosenFilterTapped != null)
				ChosenFilterTapped(this, (e) as ItemTappedEventArgs);
		}

		/// <summary>
		/// The previous label is restyled as unselected and the other layout hidden before the new
		/// label is highlighted. The ref parameter lets the caller's field keep track of the last
		/// label.
		/// </summary>
		private void SetSelectedLabel(ref Label lastLabelUsed, ref StackLayout chosenLayout, Label labelTouched)
		{
			// On the first tap there is no previous label, so the other layout keeps its
			// visibility.
			if (lastLabelUsed != null)
			{
				lastLabelUsed.BackgroundColor = Color.White;
				lastLabelUsed.TextColor = Color.DarkGray;
				lastLabelUsed.FontAttributes = FontAttributes.None;
				(chosenLayout == CategoriesLayout ? BrandsLayout : CategoriesLayout).IsVisible = false;
			}
			labelTouched.BackgroundColor = Color.DarkGray;
			labelTouched.TextColor = Color.Black;
			labelTouched.FontAttributes = FontAttributes.Bold;
			chosenLayout.IsVisible = true;
			lastLabelUsed = labelTouched;
		}

		/// <summary>
		/// Clears both the category and the brand filters; each Clear raises the collection
		/// handlers, which redraw both pill rows.
		/// </summary>
		public void OnCategoryXTapped(object sender, EventArgs e)
		{
			if (_viewModel != null)
			{
				// Hides the BoxViews in the current row before the Clear calls rebuild it.
				DeSelectAllCategories();
				_viewModel.Filter.Categories.Clear();
				_viewModel.Filter.Brands.Clear();
				_viewModel.UpdateFilter();
				_viewModel.ApplyState(GlobalStateHandler.GetState());
			}
			if (ChosenFilterTapped != null)
				ChosenFilterTapped(this, new ItemTappedEventArgs(null, _viewModel));

		}

		/// <summary>
		/// Like the category X but deselects brands first; either way both filters end up empty.
		/// </summary>
		public void OnBrandXTapped(object sender, EventArgs e)
		{
			if (_viewModel != null)
			{
				DeSelectAllBrands();
				_viewModel.Filter.Brands.Clear();
				_viewModel.Filter.Categories.Clear();
				_viewModel.UpdateFilter();
				_viewModel ?.ApplyState(GlobalStateHandler.GetState());
			}
			if (ChosenFilterTapped != null)
				ChosenFilterTapped(this, new ItemTappedEventArgs(null, _viewModel));

		}

		private void DoCrazyVisibilitySwitch()
		{
		}

		/// <summary>
		/// A pill chosen or unchosen: the search is narrowed by the chosen ones.
		/// </summary>
		private void pills_StateChanged(object sender, EventArgs e)
		{
			// The pill's binding context decides which list toggles; any other context changes
			// nothing, but UpdateFilter still runs.
			switch (((View)sender).BindingContext)
			{
				// The pills are rebuilt on each reload, so a chosen one is found by its name.
				case FilterSearchCategory category:
					// If Filter holds Shoes, FirstOrDefault finds it and Remove returns true, so
					// Shoes is removed; if not, Remove(null) returns false and Shoes is added.
					if (!_viewModel.Filter.Categories.Remove(_viewModel.Filter.Categories.FirstOrDefault(c => c.Name == category.Name)))
						_viewModel.Filter.Categories.Add(category);
					break;
				case FilterSearchBrand brand:
					if (!_viewModel.Filter.Brands.Remove(_viewModel.Filter.Brands.FirstOrDefault(b => b.Name == brand.Name)))
						_viewModel.Filter.Brands.Add(brand);
					break;
			}
			// Each Add or Remove above has already rebuilt the pills through the collection
			// handlers by the time UpdateFilter runs.
			_viewModel.UpdateFilter();
		}

		private void ExitFilter_Tapped(object sender, EventArgs e)
		{
			// The exit tap on any pill clears the whole filter, brands included.
			OnCategoryXTapped(sender, e);
		}

		public void OnCategoryLabelTapped(object sender, EventArgs e)
		{
			if (_viewModel != null)
			{
				DoCrazyVisibilitySwitch();
				// CategoriesLayout is passed by ref, which the language allows only for a variable
				// such as a field.
				SetSelectedLabel(ref lastLabelTouched, ref CategoriesLayout, sender as Label);

			}
		}

		public void OnBrandLabelTapped(object sender, EventArgs e)
		{
			if (_viewModel != null)
			{
				DoCrazyVisibilitySwitch();
				SetSelectedLabel(ref lastLabelTouched, ref BrandsLayout, sender as Label);

			}
		}


		/// <summary>
		/// Each label width is subtracted from 218, so a LowestValue label 40 wide gives 178.
		/// </summary>
		private void CreateRangeSlider(float min, float max)
		{
			//Get the widths of our labels to decide the initial positions of our sliders
			Size leftLabelSize = LowestValue.GetSizeRequest(LowestValue.Width, LowestValue.Height).Request;
			Size rightLabelSize = HighestValue.GetSizeRequest(HighestValue.Width, HighestValue.Height).Request;

			//Create a slider with the minimum and maximum values and listen for changes to them
			RangeSlider = new RangeSlider((int)min, (int)max, rangeSliderTrack, rangeSliderTrackHighlight, 60, 60, (218 - leftLabelSize.Width), (218 - rightLabelSize.Width));
			RangeSlider.PropertyChanged += Slider_PropertyChanged;
			// MaxValue follows MaxPrice through the inherited binding context.
			RangeSlider.SetBinding(RangeSlider.MaxValueProperty, nameof(SearchViewModel.MaxPrice));

			RangeSlider.Margin = new Thickness(10, 15, 10, 15);
			// The slider takes its own height at a width of 200.
			AbsoluteLayout.SetLayoutBounds(RangeSlider, new Rectangle(1, 0, 200, AbsoluteLayout.AutoSize));
			absoluteLayout.Children.Add(RangeSlider);
		}


		/// <summary>
		/// Hides only BoxView children; other child views keep their visibility, and an empty row
		/// is left alone.
		/// </summary>
		private void DeSelectAllBrands()
		{
			if (FilterBrandLayout.Children != null && FilterBrandLayout.Children.Count > 0)
			{
				foreach (var child in FilterBrandLayout.Children)
				{
					var box = child as BoxView;
					if (box != null)
					{
						box.IsVisible = false;
					}
				}
			}
		}

		/// <summary>
		/// Category counterpart of DeSelectAllBrands.
		/// </summary>
		private void DeSelectAllCategories()
		{
			if (FilterCategoryLayout.Children != null && FilterCategoryLayout.Children.Count > 0)
			{
				foreach (var child in FilterCategoryLayout.Children)
				{
					var box = child as BoxView;
					if (box != null)
					{
						box.IsVisible = false;
					}
				}
			}
		}
	}
}
