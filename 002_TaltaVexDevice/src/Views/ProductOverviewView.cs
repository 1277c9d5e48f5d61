using System;
using TaltaVex.Device.Constants;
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
		public Page ParentPage {
			set { 
				// Does nothing unless this page's parent view model is a ProductDetailViewModel.
				if(!(ViewModel.ParentViewModel is ProductDetailViewModel))
					return;

				(ViewModel.ParentViewModel as ProductDetailViewModel).CurrentPage = value;
			}
		}

		public ProductOverviewView()
			: base()
		{
			InitializeComponent();
		}

		protected override void OnAppearing()
		{
			base.OnAppearing();
		}

		public async void AddToWishlistTapped(object sender, EventArgs e)
		{
			// Stops early when the currency or active check fails.
			if(!this.ViewModel.HasCurrencyAndIsActive(true))
				return;

			await DateTime.Now.AsLongRunningTaskAsync(this.ViewModel.Title.LocalizedText, () => this.ViewModel.SaveArticleInWishlistCommand.Execute(null));

			// When Freetext is flagged, a popup is shown instead of the toast; the popup offers a
			// way to the wishlist or to cancel.
			if (this.ViewModel.Freetext.IsLongUp)
			{
				this.ViewModel.ExecutePopupCommand.Execute(
					new PopupEntity()
					{
						Blocks = new[] { new BlockEntity() { Text = this.ViewModel.Freetext.LocalizedText } },
						Command = null,
						AcceptText = this.ViewModel.LblGoToWishlist.LocalizedText,
						DeclineText = this.ViewModel.LblCancel.LocalizedText
					});
				return;
			}

			if (!this.ViewModel.Toast.IsEmpty())
				PopupManager.ShowToast(this.ViewModel.Toast.LocalizedText);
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
			
			// Assumes every tapped item is a VariantEntity; any other type yields null and throws
			// on the next line.
			var variant = e.Item as VariantEntity;
			this.ViewModel.Navigation.NavigateTo(Constants.PageType.Product + "/" + variant.ArticleVariantId + "?type=ProductVariant");
		}

		public async void OnManualTapped(object sender, ItemTappedEventArgs e)
		{
		}
	}

	public class ProductOverviewViewXaml : BaseContentPage<ProductOverviewViewModel>
	{

	}
}
