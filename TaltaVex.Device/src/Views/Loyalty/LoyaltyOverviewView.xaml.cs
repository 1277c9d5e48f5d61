using TaltaVex.Device.Entities;
using TaltaVex.Device.AppResources;
using TaltaVex.Device.Controls;
using TaltaVex.Device.Model;
using TaltaVex.Device.ViewModel;
using TaltaVex.Device.ViewModel.Loyalty;
using Xamarin.Forms;

namespace TaltaVex.Device.Views.Loyalty
{
	public partial class LoyaltyOverviewView : LoyaltyOverviewViewXaml
	{
		public LoyaltyOverviewView (LoyaltyMember loyaltyMember)
		{
			// The member is known before the page is drawn, so that what it shows is the member's.
			ViewModel.CurrentLoyaltyMember = loyaltyMember;
			ViewModel.MemberFullName = loyaltyMember.name;
			ViewModel.PointsVisible = loyaltyMember.points > 0;
			ViewModel.ShowConfirmRemoveMemberPopup = async () =>
			{
				if (await DisplayAlert(LocalizationResources.LoyaltyRemoveTitle, LocalizationResources.LoyaltyRemoveMember, LocalizationResources.OK, LocalizationResources.Cancel))
					ViewModel.RemoveCard();
			};
			// With the card removed, the cards left are shown, or the page to add one.
			ViewModel.PopThis = () => RootView.Current.HandleMenuOptionSelectedAsync(MenuType.Login);
			InitializeComponent ();

			Initialize (loyaltyMember);
		}
		private void Initialize(LoyaltyMember loyaltyMember) {
			// The code is the card's own number.
			var code = loyaltyMember.cardnumber;

			var barCode = new LoyaltyCardView { CardNumber = code };

			// The code view is placed in column 0, row 4 of the main grid and spans two columns.
			LayoutMainGrid.Children.Add (barCode, 0, 4);
			Grid.SetColumnSpan (barCode, 2);
		}
	}

	public class LoyaltyOverviewViewXaml : BaseContentPage<LoyaltyOverviewViewModel> { }
}
