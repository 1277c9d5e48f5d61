using System;
using System.Collections.Generic;
using Xamarin.Forms;
using TaltaVex.Device.Model;
using TaltaVex.Device.ViewModel;
using TaltaVex.Device.Shared.Services;
using TaltaVex.Device.Helpers;
using TaltaVex.Device.Shared;
using System.ComponentModel;

namespace TaltaVex.Device.Views
{
	public partial class WishListView : WishListViewXaml
	{
		/// <summary>
		/// The title shows "Min lista" when the name matches the wishlist returned by
		/// RetrieveWishlist; any other name is shown as given.
		/// </summary>
		public WishListView (string name)
		{
			InitializeComponent ();
			this.Title = name == DependencyInjection.WishlistUtilities.RetrieveWishlist() ? "Min lista" : name;

			Initialize ();
		}

		void Initialize() {
			ListViewProduct.ItemSelected += async (sender, e) => {
				var product = e.SelectedItem as Entities.WishlistItem;

				// store the view that is pushed
				var productOverviewView = MainViewModel.Current.ViewStore (() => new ProductOverviewView (product.ArticleId));

				// navigate to new page;
				await Navigation.PushAsync (productOverviewView, animated: true);
			};

			// The selector only reacts to changes of the Wishlists property. Other property
			// changes are ignored.
			_model.PropertyChanged += new PropertyChangedEventHandler(_model_PropertyChanged);
		}

		private void  _model_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "Wishlists")
			{
				var lists = _model.Wishlists;
				// A picker is offered only when there are at least two lists. With one list, none
				// or a null collection, the toolbar item is disabled.
				if (lists?.Count > 1)
				{
					ToolbarItem1.IsEnabled = true;
					var list = new List<string>();
					foreach (var listItem in lists)
					{
						list.Add(listItem.Name);
					}
					// The create entry is appended after the real names.
					// Dialog_InputDialogValueEntered matches this exact string, so both must
					// change together.
					list.Add("Skapa ny lista");
					ShowSelectWishlist(list);
				}
				else
				{
					ToolbarItem1.IsEnabled = false;
				}
			}
		}

		/// <summary>
		/// The tap handler is attached here and detached in OnDisappearing, so repeated appearances
		/// never stack handlers.
		/// </summary>
		protected override void OnAppearing ()
		{
			base.OnAppearing ();
			ListViewProduct.ItemTapped += ListTapHandler;
			MainViewModel.Current.Analytics.SetAppScreenView ("Wishlist_Overview");

			// ToolbarItem2 is re-inserted at the front only when it is absent. The refresh runs
			// only in that case, not on every appearance.
			if (ToolbarItem2 != null && !ToolbarItems.Contains (ToolbarItem2))
			{
				ToolbarItems.Insert (0, ToolbarItem2);
				RefreshCommand.Execute (null);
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
			MainViewModel.Current.InProgress = false;
			StackWrapper.IsVisible = false;

			// Each entry pairs an item key with a reason. "Outofreach" keys are stored under one
			// metadata key, so a later one overwrites an earlier one. Other reasons are keyed per
			// reason.
			var helpKeys = MainViewModel.Current.PageMatch [MainViewModel.PageEnum.WishlistOverview];
			var metadata = new Dictionary<string, string> ();
			foreach(var key in helpKeys.Keys) {
				if (helpKeys [key] == "Outofreach") {
					metadata ["Outofreach"] = key.ToString ();
				} else {
					metadata ["OutofStock:" + helpKeys [key]] = key + ":" + (key as Entities.WishlistItem).ArticleNo;
				}
			}
			
			MainViewModel.Current.Analytics.TrackEvent ("Wishlist_Unavailable", metadata);
		}
		protected void OnErrorCreateWishlist(object sender, EventArgs args) 
		{ 
		}
		/// <summary>
		/// The picker preselects the wishlist from RetrieveWishlist. The dialog is pushed on the
		/// main thread because this runs from a property-change callback.
		/// </summary>
		private void ShowSelectWishlist(List<string> lists)
		{
			var wishlistName = DependencyInjection.WishlistUtilities.RetrieveWishlist();
			var alert = Utilities.InputDialog("Välj lista", lists, wishlistName);
			alert.InputDialogValueEntered += Dialog_InputDialogValueEntered;
			Xamarin.Forms.Device.BeginInvokeOnMainThread(async () =>
			{
				await Navigation.PushAsync((NavigationPage)alert);
			});
		}
		private void Dialog_InputDialogValueEntered(object sender, InputDialogEventArgs e)
		{
			if(e.Value == "Skapa ny lista")
			{
				var alert = Utilities.InputDialog("Namn på lista");
				alert.InputDialogValueEntered += Dialog_CreateNewList;
				Xamarin.Forms.Device.BeginInvokeOnMainThread(async () =>
				{
					await Navigation.PushAsync((NavigationPage)alert);
				});
			}
			else
			{
				// A name that matches no existing list is ignored: there is no switch, refresh or
				// title change.
				if (_model.Wishlists.Exists(x => x.Name.Equals(e.Value)))
				{
					DependencyInjection.WishlistUtilities.InitializeWishlist(e.Value);
					RefreshCommand.Execute(null);
					this.Title = e.Value;
				}				
			}
		}
	}

	public class WishListViewXaml : BaseContentPage<ViewModel.WishListViewModel> { }

	public class CachingStrategyListView : ListView
	{
		public CachingStrategyListView (): base (ListViewCachingStrategy.RecycleElement)
		{
		}
	}
}
