/*
 * Shows a product's accessories as a tab page. Its view model loads when the tab is first selected
 * while active. A tapped accessory opens its product page. An add request hands the view model a
 * chooser page to open. A connectivity or API error with no products shows an alert and then an
 * empty-state page, whose action slides this page away and retries or completes. A null-argument
 * error moves the page off screen and pops the modal.
 */
using System;
using System.Threading.Tasks;
using TaltaVex.Device.Controls;
using TaltaVex.Device.Entities;
using TaltaVex.Device.Model;
using TaltaVex.Device.ViewModel;
using Xamarin.Forms;

namespace TaltaVex.Device.Views
{
	public partial class ProductAccessoriesView : ProductAccessoriesViewXaml, ITabPage
	{
		public ProductAccessoriesView() : base()
		{
			InitializeComponent();
			this.Initialize();
		}

		private void Initialize()
		{
			this.AccessoryListView.AddToShoppingList += this.OnAddToShoppingList;
		}

		public void OnSelected()
		{
			// Loading runs only while active, and not again once it has loaded.
			if(!this.ViewModel.IsInitialized && this.ViewModel.IsActive)
				this.ViewModel.InitializeAsync();
		}

		void OnAddToShoppingList (object sender, ProductEventArgs e)
		{
			// Add requests are ignored while the page is busy, so repeat taps do not queue up.
			if(this.IsBusy)
				return;

			if(e.Product != null)
			{
				this.ViewModel.Product = e.Product;
				// Without a list used last, the user chooses one; one chooser at a time.
				this.ViewModel.ShowPopupAddToWishlist = async () =>
				{
					var chooser = new SelectWishlistView(e.Product);
					chooser.Disappearing += (page, args) => this.ViewModel.IsPopupShown = false;
					await this.Navigation.PushAsync(chooser);
				};
				this.ViewModel.AddToWishList.Execute(null);
			}
		}

		public void OnItemSelected(object sender, SelectedItemChangedEventArgs e)
		{
			// A selection is passed on as a tap, so both paths go through the same type check.
			this.OnItemTapped(sender, new ItemTappedEventArgs(null, e.SelectedItem));
		}

		public void OnItemTapped(object sender, ItemTappedEventArgs e)
		{
			if(e.Item == null || !(e.Item is Entities.Product))
				return;
			
			var product = e.Item as Entities.Product;
			this.ViewModel.Navigation.PushAsync(new ProductMainView(product.ArticleId));
		}

		protected override async void OnErrorInitializing (object sender, ErrorInitializingArgs args)
		{
			if(args.ErrorType == ErrorInitializingType.Connectivity || args.ErrorType == ErrorInitializingType.Api)
			{
				// Clearing busy lets add requests through again, since OnAddToShoppingList skips
				// them while busy.
				this.IsBusy = false;
				if(this.ViewModel.Products == null || this.ViewModel.Products.Count == 0)
				{
					await this.DisplayAlert("Message", args.ErrorType == ErrorInitializingType.Connectivity ? "No Connectivity" : "API Error", "OK");
					var view = new StoreEmptyStateView();

					if (args.ErrorType == ErrorInitializingType.Connectivity)
						view.ViewModel.SetAsOfflineView(
							async () => {
							// The page slides left by its requested width, then waits before it
							// retries; busy is set again for the new load.
							await this.TranslateTo(-this.WidthRequest, 0, 200, Easing.CubicOut);
							await Task.Delay(300);
							this.IsBusy = true;
							this.ViewModel.TryAgainCommand.Execute(null);
						});
						else
						view.ViewModel.SetAsErrorView(
							async () => {
							await this.TranslateTo(-this.WidthRequest, 0, 200, Easing.CubicOut);
							await Task.Delay(300);
							this.ViewModel.CompletedCommand.Execute(null);
						});
					this.ViewModel.PushModalAsync(view);
				}
			}
			else if(args.ErrorType == ErrorInitializingType.NullArgument)
			{
				var currentAbsoluteLayoutBounds = AbsoluteLayout.GetLayoutBounds(this);
				// Setting X to minus the width places the page wholly left of its layout, off
				// screen.
				currentAbsoluteLayoutBounds.X = -this.WidthRequest;
				AbsoluteLayout.SetLayoutBounds(this, currentAbsoluteLayoutBounds);

				this.ViewModel.PopModalAsync();
			}
		}
	}

	public class ProductAccessoriesViewXaml : BaseContentPage<ProductAccessoriesViewModel>
	{

	}
}
