/*
 * Shows a product's attributes as a tab page whose view model loads on selection, only while
 * active and not yet loaded.
 */
using TaltaVex.Device.Controls;
using TaltaVex.Device.Model;
using TaltaVex.Device.Resources;
using TaltaVex.Device.ViewModel;
using Xamarin.Forms;

namespace TaltaVex.Device.Views
{
	public partial class ProductAttributesView : ProductAttributesViewXaml, ITabPage
	{
		public ProductAttributesView() : base()
		{
			InitializeComponent();
		}

		public void OnSelected()
		{
			if(!this.ViewModel.IsInitialized && this.ViewModel.IsActive)
				this.ViewModel.InitializeAsync();
		}
	}

	public class ProductAttributesViewXaml : BaseContentPage<ProductAttributesViewModel>
	{

	}
}
