/*
 * Hosts the add-loyalty-card screen and turns the view model's callbacks into UI: an alert when
 * the camera can't be used, an alert when the card details don't match, and a switch to the Login
 * menu once a card is added. If the view model reports an error while initializing, the page pops
 * itself off the navigation stack after the base handling runs.
 */
using System;
using Autofac;
using TaltaVex.Device.AppResources;
using TaltaVex.Device.Controls;
using TaltaVex.Device.Helpers;
using TaltaVex.Device.Model;
using TaltaVex.Device.ViewModel;
using Xamarin.Forms;

namespace TaltaVex.Device.Views
{
	public partial class AddLoyaltyMemberView : AddLoyaltyMemberViewXaml
	{
		public AddLoyaltyMemberView () : base ()
		{
			InitializeComponent ();
			ViewModel.CameraIsNotValid = () => DisplayAlert(string.Empty, LocalizationResources.CameraPermission, LocalizationResources.OK);
			ViewModel.ShowPopupIncorrectCardDetails = () => DisplayAlert(LocalizationResources.LoyaltyAddCard, LocalizationResources.LoyaltyEnterZipcode, LocalizationResources.OK);
			// A card added is shown in the list of cards.
			ViewModel.PopThis = () => RootView.Current.HandleMenuOptionSelectedAsync(MenuType.Login);
		}

		protected override void OnAppearing()
		{
			base.OnAppearing ();
		}

		protected override async void OnErrorInitializing(object sender, ErrorInitializingArgs args)
		{
			base.OnErrorInitializing (sender, args);
			await Navigation.PopAsync ();
		}
	}

	public class AddLoyaltyMemberViewXaml : BaseContentPage<LoyaltyMemberViewModel>
	{
		public AddLoyaltyMemberViewXaml () : base ()
		{
		}
	}
}
