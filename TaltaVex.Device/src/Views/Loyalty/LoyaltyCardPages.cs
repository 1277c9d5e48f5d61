using TaltaVex.Device.AppResources;
using TaltaVex.Device.Controls;
using TaltaVex.Device.Entities;
using Xamarin.Forms;

namespace TaltaVex.Device.Views.Loyalty
{
	/// <summary>
	/// The card on the whole screen, to be read at the till: its number and its bars.
	/// </summary>
	public class LoyaltyFullScreenView : ContentPage
	{
		public LoyaltyFullScreenView(LoyaltyMember member)
		{
			Title = LocalizationResources.MyClubClas;
			Content = new StackLayout { Children = { new Label { Text = member.name }, new LoyaltyCardView { CardNumber = member.cardnumber }, new Label { Text = member.cardnumber, FontSize = 32 } } };
		}
	}

	/// <summary>
	/// The card's receipts: the card they are kept on, and how a receipt is registered.
	/// </summary>
	public class LoyaltyReceiptsView : ContentPage
	{
		public LoyaltyReceiptsView(LoyaltyMember member)
		{
			Title = LocalizationResources.LoyaltyTitleReceipts;
			Content = new StackLayout { Children = { new Label { Text = LocalizationResources.LoyaltyCardNumber + ": " + member.cardnumber }, new Label { Text = LocalizationResources.LoyaltyExplainScanCard } } };
		}
	}

	/// <summary>
	/// The card's bonus checks: the points they come from, and how points are earned.
	/// </summary>
	public class LoyaltyBonusChecksView : ContentPage
	{
		public LoyaltyBonusChecksView(LoyaltyMember member)
		{
			Title = LocalizationResources.LoyaltyTitleBonusChecks;
			Content = new StackLayout { Children = { new Label { Text = LocalizationResources.LoyaltyCurrentPoints + ": " + member.points }, new Label { Text = LocalizationResources.LoyaltyVerifyNumber } } };
		}
	}
}
