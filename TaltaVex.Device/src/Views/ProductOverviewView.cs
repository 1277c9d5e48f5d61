using System;
using TaltaVex.Device.Controls;
using TaltaVex.Device.Entities;
using TaltaVex.Device.Model;
using TaltaVex.Device.Resources;
using TaltaVex.Device.ViewModel;
using Xamarin.Forms;

namespace TaltaVex.Device.Views
{
	public partial class ProductOverviewView : ProductOverviewViewXaml, ITabPage
	{
		public ProductOverviewView()
			: base()
		{
			InitializeComponent();
			this.ViewModel.PropertyChanged += OnProductLoaded;
			// Without a list used last, the user chooses one.
			this.ViewModel.ShowPopupAddToWishlist = () => this.Navigation.PushAsync(new SelectWishlistView(this.ViewModel.Product));
		}

		/// <summary>
		/// The price tiers are shown once the product is there, and only where it has them.
		/// </summary>
		void OnProductLoaded(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			if (this.ViewModel.Product == null)
				return;
			StaffledPricesView.IsVisible = this.ViewModel.HasStaffledPrices;
			StaffledPricesView.BindingContext = StaffledPricesView.IsVisible ? this.ViewModel.StaffledPrices : null;
			BulkPricesView.IsVisible = this.ViewModel.HasBulkPrices;
			BulkPricesView.BindingContext = BulkPricesView.IsVisible ? this.ViewModel.BulkPrices : null;
		}

		protected override void OnAppearing()
		{
			base.OnAppearing();
		}

		public async void AddToWishlistTapped(object sender, EventArgs e)
		{
			// Stops early until the product is loaded.
			if(!this.ViewModel.IsActive)
				return;

			// The view model tells with a toast when the article is on a list already.
			this.ViewModel.AddToWishList.Execute(null);
		}

		public void OnSelected()
		{
			if(!this.ViewModel.IsInitialized && this.ViewModel.IsActive)
				this.ViewModel.InitializeAsync();
		}

		public void OnVariantTapped(object sender, ItemTappedEventArgs e)
		{
			if(e.Item == null)
				return;
			
			// Assumes every tapped item is a Product; any other type yields null and throws
			// on the next line.
			var variant = e.Item as Entities.Product;
			this.ViewModel.Navigation.PushAsync(new ProductMainView(variant.ArticleId));
		}

		public void OnManualTapped(object sender, ItemTappedEventArgs e)
		{
			this.ViewModel.ShowManualPdf(e.Item as Document);
		}

		/// <summary>A tap on an image opens the full-screen carousel at that image.</summary>
		public void OnImageTapped(object sender, EventArgs e)
		{
			this.ViewModel.Index = Images.SelectedIndex;
			this.ViewModel.ImageTapped.Execute(null);
		}
	}

	public class ProductOverviewViewXaml : BaseContentPage<ProductOverviewViewModel>
	{

	}
}
