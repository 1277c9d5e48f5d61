/*
 * Lists stores, either to pick a favourite or, given an article id, to show that product's stock
 * per store. The constructor sets the id, builds the XAML, wires the list events and starts
 * loading. Rows that appear near the end fetch the next page and trim earlier stores. If loading
 * fails with no stores, an empty-state page offers a retry or a way back; a null-argument error
 * moves the page off screen and pops the modal.
 */
using System;
using System.Threading.Tasks;
using Autofac;
using TaltaVex.Device.Controls;
using TaltaVex.Device.Entities;
using TaltaVex.Device.Extensions;
using TaltaVex.Device.Model;
using TaltaVex.Device.ViewModel;
using Xamarin.Forms;

namespace TaltaVex.Device.Views
{
	public partial class StoreChooserView : StoreChooserViewXaml
	{
		/// <summary>
		/// With the default 0, or any id at or below zero, the view model keeps its own id and the
		/// list is for choosing a store.
		/// </summary>
		public StoreChooserView(long articleId = 0)
			: base()
		{
			this.ArticleId = articleId;
			this.Initialize();
		}

		private void Initialize()
		{
            // The view model must get ArticleId before InitializeComponent, so XAML bindings see a
            // configured view model and InitializeAsync runs with the id set.
            if (this.ArticleId > 0)
                this.ViewModel.ArticleId = this.ArticleId;

            InitializeComponent();
            // The list's own events hide the platform's, which are the ones its rows raise.
            ((ListView)this.StoreList).ItemSelected += OnItemSelected;
            ((ListView)this.StoreList).ItemAppearing += OnItemAppearing;
            // Loading starts in the constructor, once for each page built, not on appearing.
            ViewModel.InitializeAsync();
		}

		public void OnItemSelected(object sender, SelectedItemChangedEventArgs e)
		{
			if(e.SelectedItem == null || !(e.SelectedItem is StoreDetail))
				return;

			var store = e.SelectedItem as StoreDetail;
			// For a product, a store shows its stock; otherwise it becomes the favourite.
			(this.ViewModel.IsStockList ? this.ViewModel.SetStoreDetailStock : this.ViewModel.SetFavoriteStore).Execute(store);
			// Clearing the selection lets the same store be chosen again; the null event this
			// raises is ignored by the check above.
			this.StoreList.SelectedItem = null;
		}

		public void OnItemAppearing(object sender, ItemVisibilityEventArgs args)
		{
			if(args.Item == null)
				return;

			if(args.Item is StoreDetail)
			{
				StoreDetail item = args.Item as StoreDetail;
				// Paging starts when the row ten from the end appears; for example, with 30 stores
				// the row at index 20 does it.
				var pagingThreshold = 10;
				// The Contains check stops a row missing from the list, whose IndexOf is -1, from
				// matching when Count is 9.
				if (this.ViewModel.Stores.Contains(item) && this.ViewModel.Stores.Count - pagingThreshold == this.ViewModel.Stores.IndexOf(item) && this.ViewModel.HasMore)
				{
					// With the row at 20, removeCount is 10, so the first 10 stores are dropped
					// before the next page is fetched; with the row at 10 nothing is dropped.
					var removeCount = this.ViewModel.Stores.IndexOf(item) - pagingThreshold;
					if (removeCount > 0)
						this.ViewModel.Stores.RemoveRange(0, removeCount);

					this.ViewModel.PaginationCommand.Execute(null);
				}
			}
		}

		protected override void OnErrorInitializing (object sender, ErrorInitializingArgs args)
		{
			if(args.ErrorType == ErrorInitializingType.Connectivity || args.ErrorType == ErrorInitializingType.Api)
			{
				this.IsBusy = false;
				if(this.ViewModel.Stores == null || this.ViewModel.Stores.Count == 0)
				{
					var view = new StoreEmptyStateView();

					if(args.ErrorType == ErrorInitializingType.Connectivity)
						view.ViewModel.SetAsOfflineView(
							async () => {
								// The page slides off by its actual Width, then the loading starts
								// over while busy.
								await this.TranslateTo(-this.Width, 0, 200, Easing.CubicOut);
								await Task.Delay(300);
								this.IsBusy = true;
								this.ViewModel.InitializeAsync();
							},
						    async () => {
								   await this.TranslateTo(-this.Width, 0, 200, Easing.CubicOut);
						           await Task.Delay(300);
						           this.ViewModel.NavigateBack();
						});
					else
						view.ViewModel.SetAsErrorView(
							async () => {
								   await this.TranslateTo(-this.Width, 0, 200, Easing.CubicOut);
								   await Task.Delay(300);
								   this.ViewModel.NavigateBack();
							});

					this.ViewModel.PushModalAsync(view);
				}
			}
			else if(args.ErrorType == ErrorInitializingType.NullArgument)
			{
				var currentAbsoluteLayoutBounds = AbsoluteLayout.GetLayoutBounds(this);
				// Moving X to minus the width puts the page off screen before the modal is popped.
				currentAbsoluteLayoutBounds.X = -this.Width;
				AbsoluteLayout.SetLayoutBounds(this, currentAbsoluteLayoutBounds);

				this.ViewModel.PopModalAsync();
			}
		}
	}

	public class StoreChooserViewXaml : BaseContentPage<StoreChooserViewModel>
	{
		/// <summary>The product whose stock per store the list shows; 0 for choosing a store.</summary>
		protected long ArticleId { get; set; }
	}
}
