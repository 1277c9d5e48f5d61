/*
 * Shows one product on iOS. The view model loads the product by article id, while the page sends
 * taps on variants to a store chooser and taps on manuals to a document page, logging each tap to
 * Google Analytics. The toolbar item and the customer service button are hooked up in OnAppearing
 * and unhooked in OnDisappearing, so a page that appears again does not get a second handler. A
 * flag switches the description's visibility each time the customer service button is tapped.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using Xamarin.Forms;
using TaltaVex.Device.Model;
using TaltaVex.Device.ViewModel;
using TaltaVex.Device.Entities;
using TaltaVex.Device.Resources;
using TaltaVex.Device.Core.Services;
using TaltaVex.Device.Core.Services.GoogleAnalytics;
using Autofac;

namespace TaltaVex.Device.Views.Product.iOS
{
	public partial class iOS_ProductOverviewView : iOS_ProductOverviewViewXaml
	{
		/// <summary>
		/// Starts false and is flipped by each tap of the customer service button.
		/// </summary>
		bool _moreInformation;

		ProductOverviewViewModel _model => ViewModel;

		static IGoogleAnalyticsService Analytics => AppContainer.Container.Resolve<IGoogleAnalyticsService>();

		public iOS_ProductOverviewView (long articleId)
		{
			InitializeComponent ();
			Initialize ();

			// The load is not awaited, so the constructor returns before the product has arrived.
			_ = _model.LoadProductAsync(articleId);
		}

		public void AddToWishlistTapped(object sender, EventArgs e)
		{
			// Taps made before the product loads do nothing.
			if (_model.Product != null)
			{
				_model.AddToWishList.Execute(null);
			}
		}

		void Initialize(){
			ListViewVariants.ItemTapped += OnVariantTapped;
			ListViewManuals.ItemTapped += OnManualTapped;
		}

		protected override void TrackPage(Dictionary<string, string> metadata)
		{
			Analytics.TrackEvent(GAEventCategory.Product, "Product_Overview_Product");
		}

		protected override void OnAppearing()
		{
			base.OnAppearing();

			ButtonCustomerService.Clicked += ExpandText;
			ToolbarItem.Clicked += AddToWishlistTapped;
			// The check keeps the toolbar item from being added twice when the page appears again.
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
			// The text names the next action. When the flag is false, the button now offers to
			// hide, the flag becomes true and the description is shown.
			if (_moreInformation)
			{
				ButtonCustomerService.Text = "Mer information";
			}
			else
			{
				ButtonCustomerService.Text = "Dölj information";
			}

			_moreInformation = !_moreInformation;

			SetVisibility();
		}

		void SetVisibility()
		{
			LabelDescription.IsVisible = _moreInformation;
		}


		public void OnVariantTapped(object sender, ItemTappedEventArgs e) 
		{
			var variant = e.Item as TaltaVex.Device.Entities.Product;
			if (variant != null)
			{
				Analytics.TrackEvent(GAEventCategory.Product, "Product_Overview_Variant");
				// The tapped variant's stock in the stores.
				Navigation.PushAsync(new StoreChooserView(variant.ArticleId));
			}
		}

		public void OnManualTapped(object sender, ItemTappedEventArgs e) 
		{
			var doc = e.Item as TaltaVex.Device.Entities.Document;

			// Warranty and warning documents are logged as PDFs and any other type as a movie,
			// though both open in the same PdfView.
			if (doc.Type == "Warranty" || doc.Type == "Warning") {
				Analytics.TrackEvent (GAEventCategory.Product, "Product_Overview_Manual_PDF");
			} else {
				Analytics.TrackEvent (GAEventCategory.Product, "Product_Overview_Manual_Movie");
			}
			var page = new PdfView(doc.Url);
			// The push is put on the main thread because navigation changes the UI.
			Xamarin.Forms.Device.BeginInvokeOnMainThread(async () => await Navigation.PushAsync (page, animated: true));


		}

		protected override void OnErrorInitializing(object sender, ErrorInitializingArgs args)
		{
			// A failed load clears the busy state so the page does not stay busy.
			_model.IsBusy = false;
		}
	}

	public class iOS_ProductOverviewViewXaml : BaseContentPage<ViewModel.ProductOverviewViewModel> { }
}
