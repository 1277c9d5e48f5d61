using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using Xamarin.Forms;
using TaltaVex.Device.Model;
using TaltaVex.Device.ViewModel;
using TaltaVex.Device.Entities;
using TaltaVex.Device.Shared.Model;
using TaltaVex.Device.Model.Product;
using TaltaVex.Device.Shared.Services;
using TaltaVex.Device.Shared;
using TaltaVex.Device.Resources;

namespace TaltaVex.Device.Views.Product.iOS
{
	public partial class iOS_ProductOverviewView : iOS_ProductOverviewViewXaml
	{
		public iOS_ProductOverviewView (long articleId)
		{
			InitializeComponent ();
			Initialize ();

			// The load is started without awaiting, so the page appears before the product
			// arrives. Handlers must tolerate a null Product.
			_ = _model.LoadProductAsync(articleId);
		}

		public void AddToWishlistTapped(object sender, EventArgs e)
		{
			// Taps made before the product loads do nothing. In that case the progress flag stays
			// unset.
			if (_model.Product != null)
			{
				MainViewModel.Current.InProgress = true;

				WishlistCommonExtension.AddWishlist(_model.Product);
			}
		}

		void Initialize(){
			ListViewVariants.ItemTapped += OnVariantTapped;
			ListViewManuals.ItemTapped += OnManualTapped;
		}

		protected override void TrackPage(Dictionary<string, string> metadata)
		{
			MainViewModel.Current.Analytics.TrackEvent("Product_Overview_Product", metadata);
		}

		protected override void OnAppearing()
		{
			base.OnAppearing();

			ButtonCustomerService.Clicked += ExpandText;
			ToolbarItem.Clicked += AddToWishlistTapped;
			// The toolbar item is added only when the toolbar is empty, and OnDisappearing clears
			// it. This keeps a single copy across repeated appearances.
			if (ToolbarItems.Count == 0)
			{
				ToolbarItems.Add(ToolbarItem);
			}
		}

		protected override void OnDisappearing()
		{
			base.OnDisappearing();

			ButtonCustomerService.Clicked -= ExpandText;
			ToolbarItem.Clicked -= AddToWishlistTapped;
			if (ToolbarItems.Count != 0)
			{
				ToolbarItems.Clear();
			}
		}

		void ExpandText(object sender, EventArgs e)
		{
			// The button text describes the next action, so it is set from the state before the
			// toggle below.
			if (MainViewModel.Current.ProductPage.MoreInformation)
			{
				ButtonCustomerService.Text = "Mer information";
			}
			else
			{
				ButtonCustomerService.Text = "Dölj information";
			}

			MainViewModel.Current.ProductPage.MoreInformation = !MainViewModel.Current.ProductPage.MoreInformation;

			SetVisability();
		}


		public void OnVariantTapped(object sender, ItemTappedEventArgs e) 
		{
			var variant = e.Item as ItemLight;
			// Tapping the closest-store entry returns before anything changes: no selection toggle
			// and no progress indicator.
			if (variant.ClosestStore)
			{
				return;
			}
			variant.Selected = !variant.Selected;
			MainViewModel.Current.InProgress = true;
			if (variant != null)
			{
				MainViewModel.Current.Analytics.TrackEvent("Product_Overview_Variant");
				// Stores are always fetched for the first variant in the assortment, whatever the
				// tapped item. The fetch runs off the UI thread.
				Task.Run(() => _model.GetStoresAsync(_model.Product.VariantAssortment[0].ArticleId));
			}
		}

		public void OnManualTapped(object sender, ItemTappedEventArgs e) 
		{
			var doc = e.Item as TaltaVex.Device.Entities.Document;

			// Warranty and warning documents are tracked as PDFs; every other type is tracked as a
			// movie. Both kinds open in PdfView.
			if (doc.DocumentType == TaltaVex.Device.Entities.DocumentType.Warranty || doc.DocumentType == TaltaVex.Device.Entities.DocumentType.Warning) {
				MainViewModel.Current.Analytics.TrackEvent ("Product_Overview_Manual_PDF");
			} else {
				MainViewModel.Current.Analytics.TrackEvent ("Product_Overview_Manual_Movie");
			}
			var page = MainViewModel.Current.ViewStore(() => new PdfView((e.Item as TaltaVex.Device.Entities.Document).Url));
			Xamarin.Forms.Device.BeginInvokeOnMainThread(async () => await Navigation.PushAsync (page, animated: true));


		}

		protected override void OnErrorInitializing(object sender, ErrorInitializingArgs args)
		{
			MainViewModel.Current.InProgress = false;
		}
	}

	public class iOS_ProductOverviewViewXaml : BaseContentPage<ViewModel.ProductOverviewViewModel> { }
}
