/*
 * Shows the products of one named wishlist and lets the user switch lists, create a list, sort and
 * delete through the view model. The constructor passes the list name to the view model. It also
 * hooks up item selection, the delete confirmation, the camera warning and one sort button for
 * each order. When the view model reports a change to Wishlists, the toolbar gets a picker with
 * every list name plus a create entry. Choosing a name or creating a list sets the title and
 * refreshes the page. The title is a fixed label for the last used list and the list's own name
 * for any other list.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using TaltaVex.Device.Model;
using TaltaVex.Device.ViewModel;
using TaltaVex.Device.Services;
using TaltaVex.Device.Helpers;
using System.ComponentModel;
using System.Linq;
using Autofac;
using TaltaVex.Device.AppResources;
using TaltaVex.Device.Common.Resources;
using TaltaVex.Device.Core.Services;
using TaltaVex.Device.Core.Services.GoogleAnalytics;
using TaltaVex.Device.Services.Tracking.Analytics;

namespace TaltaVex.Device.Views
{
	public partial class WishListView : WishListViewXaml
	{
		public WishListView (string name)
		{
			InitializeComponent ();
			this.Title = name == new WishlistHelper().LastUsedWishlist ? "Min lista" : name;
			ViewModel.WishlistName = name;

			Initialize ();
		}

		void Initialize() {
			ListViewProduct.ItemSelected += async (sender, e) => {
				var product = e.SelectedItem as WishListItemModel;

				// the product page that is pushed
				var productPage = new ProductMainView (product.ArticleId);

				// navigate to new page;
				await Navigation.PushAsync (productPage, animated: true);
			};

			ViewModel.PropertyChanged += ViewModel_PropertyChanged;
			// A list deleted is followed by the first list left, which becomes the one in use.
			ViewModel.ConfirmDeleteList = async () =>
			{
				var delete = await DisplayAlert(LocalizationResources.Delete, ViewModel.WishlistName, LocalizationResources.OK, LocalizationResources.Cancel);
				if (delete)
					this.Title = "Min lista";
				return delete;
			};
			ViewModel.CameraIsNotValid = () => DisplayAlert(string.Empty, LocalizationResources.CameraPermission, LocalizationResources.OK);
			// The sort buttons, one for each order, with its text.
			foreach (var order in WishListSortingResources.SortWishListDictionary)
				SortButtons.Children.Add(new Button { Text = LocalizationResources.ResourceManager.GetString(order.Value, LocalizationResources.Culture), Command = ViewModel.SortBy, CommandParameter = new List<string> { order.Key.ToString() } });
		}

		void OnCreateList(object sender, EventArgs e)
		{
			// Passes the create entry text to the picker's handler, so it goes straight to the
			// name prompt.
			Dialog_InputDialogValueEntered(sender, new InputDialogEventArgs("Skapa ny lista"));
		}

		void ListTapHandler(object sender, ItemTappedEventArgs e)
		{
			AnalyticsService.Current.TrackPageAction("WishlistItemTapped");
		}

		private void  ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "Wishlists")
			{
				var lists = ViewModel.CurrentWishlists?.Keys;
				// With one list or none there is nothing to switch to, so the button is disabled.
				// With three lists, the picker offers those three names and the create entry.
				if (lists?.Count > 1)
				{
					ToolbarItem1.IsEnabled = true;
					var list = new List<string>();
					foreach (var listItem in lists)
					{
						list.Add(listItem);
					}
					// This text must match the one checked in Dialog_InputDialogValueEntered,
					// which then opens the name prompt instead of switching lists.
					list.Add("Skapa ny lista");
					// The names are held in a new list, so the command shows them as they were at
					// this change.
					ToolbarItem1.Command = new Command(() => ShowSelectWishlist(list));
				}
				else
				{
					ToolbarItem1.IsEnabled = false;
				}
			}
		}

		protected override void OnAppearing ()
		{
			base.OnAppearing ();
			ListViewProduct.ItemTapped += ListTapHandler;
			AppContainer.Container.Resolve<IGoogleAnalyticsService>().TrackPage ("Wishlist_Overview");

			// OnDisappearing removes this item, so each time the page reappears it is put back at
			// the front and the list is reloaded.
			if (ToolbarItem2 != null && !ToolbarItems.Contains (ToolbarItem2))
			{
				ToolbarItems.Insert (0, ToolbarItem2);
				ViewModel.RefreshCommand.Execute (null);
			}
		}
		protected override void OnDisappearing() 
		{
			base.OnDisappearing ();
			ListViewProduct.ItemTapped -= ListTapHandler;
			if (ToolbarItem2 != null && ToolbarItems.Contains (ToolbarItem2)) 
			{
				ToolbarItems.Remove (ToolbarItem2);
			}
		}

		protected override void OnErrorInitializing(object sender, ErrorInitializingArgs args) {
			ViewModel.IsBusy = false;
			// The list area is hidden and a no-connection error page is shown in its place.
			StackWrapper.IsVisible = false;

			// The list could not be brought up to date: the reason is told to the analytics.
			AppContainer.Container.Resolve<IGoogleAnalyticsService>().TrackEvent (GAEventCategory.Wishlist, "Wishlist_Unavailable", args.Message);
			PageFactory.Current.ShowErrorPage(args.Title, args.Message, ErrorPageType.NoConnectionError);
		}
		protected void OnErrorCreateWishlist(object sender, EventArgs args) 
		{ 
		}

		private async void Dialog_CreateNewList(object sender, InputDialogEventArgs e)
		{
			// The page refreshes and takes the new name as its title only when the list is
			// created.
			if (await ViewModel.CreateWishlist(e.Text))
			{
				ViewModel.RefreshCommand.Execute(null);
				this.Title = e.Text;
			}
		}
		private void ShowSelectWishlist(List<string> lists)
		{
			var wishlistName = new WishlistHelper().LastUsedWishlist;
			var alert = Utilities.InputDialog("Välj lista", lists, wishlistName);
			alert.InputDialogValueEntered += Dialog_InputDialogValueEntered;
			Xamarin.Forms.Device.BeginInvokeOnMainThread(async () =>
			{
				await Navigation.PushAsync(alert);
			});
		}
		private void Dialog_InputDialogValueEntered(object sender, InputDialogEventArgs e)
		{
			if(e.Text == "Skapa ny lista")
			{
				var alert = Utilities.InputDialog("Namn på lista");
				alert.InputDialogValueEntered += Dialog_CreateNewList;
				Xamarin.Forms.Device.BeginInvokeOnMainThread(async () =>
				{
					await Navigation.PushAsync(alert);
				});
			}
			else
			{
				// A name that is not among the current lists is ignored.
				if (ViewModel.CurrentWishlists.ContainsKey(e.Text))
				{
					ViewModel.SetWishlist(e.Text);
					ViewModel.RefreshCommand.Execute(null);
					this.Title = e.Text;
				}				
			}
		}
	}

	public class WishListViewXaml : BaseContentPage<ViewModel.WishListViewModel> { }

	public class CachingStrategyListView : ListView
	{
		/// <summary>
		/// RecycleElement caching reuses cells as rows scroll instead of creating one for each
		/// item.
		/// </summary>
		public CachingStrategyListView (): base (ListViewCachingStrategy.RecycleElement)
		{
		}
	}
}
