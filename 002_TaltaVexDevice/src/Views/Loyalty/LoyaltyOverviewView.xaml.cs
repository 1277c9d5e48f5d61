using TaltaVex.Device.Entities;
using TaltaVex.Device.Resources;
using TaltaVex.Device.Shared;
using TaltaVex.Device.ViewModel;
using TaltaVex.Device.ViewModel.Loyalty;
using Xamarin.Forms;

namespace TaltaVex.Device.Views.Loyalty
{
	public partial class LoyaltyOverviewView : LoyaltyOverviewViewXaml
	{
		public LoyaltyOverviewView (LoyaltyMember loyaltyMember)
		{
			InitializeComponent ();

			Initialize ();
		}
		private void Initialize() {
			// The code value is fixed here; the loyaltyMember argument is not used.
			var code = "98513232132143";

			var barCode = new MessagingCenterQrCodeView(Strings.Loyalty_OverView_BarCode, code, MessageCenter.MessageCenter.PageContent.QrReaderView, MainViewModel.PageEnum.LoyaltyScattered);

			// The code view is placed in column 0, row 4 of the main grid and spans two columns.
			LayoutMainGrid.Children.Add (barCode, 0, 4);
			Grid.SetColumnSpan (barCode, 2);
		}
	}

	public class LoyaltyOverviewViewXaml : BaseContentPage<LoyaltyOverviewViewModel> { }
}
