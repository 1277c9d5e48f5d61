using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Input;
using Autofac;
using TaltaVex.Device.AppResources;
using TaltaVex.Device.Core;
using TaltaVex.Device.Core.Device;
using TaltaVex.Device.Core.Repositories;
using TaltaVex.Device.Core.Services;
using TaltaVex.Device.Core.Services.GoogleAnalytics;
using TaltaVex.Device.Entities;
using TaltaVex.Device.Services;
using TaltaVex.Device.Views;
using TaltaVex.Device.Views.Loyalty;
using Plugin.Permissions.Abstractions;
using Xamarin.Forms;
using Permission = Plugin.Permissions.Abstractions.Permission;

namespace TaltaVex.Device.ViewModel
{
	/// <summary>
	///     Interaction logic for LoyaltyMemberViewModel
	/// </summary>
	public partial class LoyaltyMemberViewModel : BaseViewModel
	{
		#region Private members

		/// <summary>
		/// Backing fields for the bindable properties. Each setter raises a change notification on
		/// every assignment, even when the new value equals the old one.
		/// </summary>
		private ObservableCollection<LoyaltyMember> _cards;
		private string _verifyErrorText;
		private string _clubCardNumber;
		private string _zipCode;
		private readonly ILoyaltyMemberRepository _loyaltyMemberRepository;
		private readonly IQRCodeScanner _scanner;
		private readonly IGoogleAnalyticsService _googleAnalyticsService;
		private readonly IDevice _device;
		/// <summary>
		/// These callbacks stay null until the page assigns them through the write-only properties,
		/// so the view must set them before any command that invokes them runs.
		/// </summary>
		private Action _cameraIsNotValid;
		private Action _showPopupIncorrectCardDetails;
		private Action _popThis;

		#endregion

		/// <summary>
		///     Contsructor for Loyalty Member ViewModel, initializis Repositories, scanner and services
		/// </summary>
		/// <param name="loyaltyMemberRepository"></param>
		/// <param name="scanner"></param>
		/// <param name="googleAnalyticsService"></param>
		/// <param name="device"></param>
		public LoyaltyMemberViewModel(ILoyaltyMemberRepository loyaltyMemberRepository, IQRCodeScanner scanner,
			IGoogleAnalyticsService googleAnalyticsService, IDevice device)
		{
			// All four dependencies are stored as given. The constructor does no null checks, and
			// no other shown code reassigns these fields.
			_loyaltyMemberRepository = loyaltyMemberRepository;
			_scanner = scanner;
			_googleAnalyticsService = googleAnalyticsService;
			_device = device;
		}


		/// <summary>
		///     List that containns LoyaltyMembers
		/// </summary>
		public ObservableCollection<LoyaltyMember> Cards
		{
			// Replacing the whole collection raises a single notification for Cards. Adding to or
			// removing from the current collection relies on the collection's own change events
			// instead.
			get { return _cards; }
			set
			{
				_cards = value;
				// OnPropertyChanged receives no name here, so the property name is presumably
				// filled in from the caller member, which here is Cards.
				OnPropertyChanged();
			}
		}

		/// <summary>
		///     Errorr message string for Card registration
		/// </summary>
		public string VerifyErrorText
		{
			get { return _verifyErrorText; }
			set
			{
				// Setting this text notifies the view. Assigning the same message twice still
				// raises a notification.
				_verifyErrorText = value;
				OnPropertyChanged();
			}
		}

		/// <summary>
		///     Clubcard number
		/// </summary>
		public string ClubCardNumber
		{
			get { return _clubCardNumber; }
			set
			{
				// The value is stored exactly as entered, with no trimming or format check in this
				// setter.
				_clubCardNumber = value;
				OnPropertyChanged();
			}
		}

		/// <summary>
		///     ZipCode tied to Card
		/// </summary>
		public string ZipCode
		{
			get { return _zipCode; }
			set
			{
				_zipCode = value;
				OnPropertyChanged();
			}
		}

		/// <summary>
		///     Toggles IsClubDraveniaCountry bool; the card is offered in every country the app
		///     serves.
		/// </summary>
		public bool IsClubDraveniaCountry { get; } = true;

		/// <summary>
		///     Toggles IsDraveniaOfficeCountry bool, in every country the app serves too.
		/// </summary>
		public bool IsDraveniaOfficeCountry { get; } = true;

		/// <summary>
		///     Property implementing ICommand for Scanning LoyaltyMember
		/// </summary>
		public ICommand Scan => new Command(ExecuteScan);

		/// <summary>
		///     Action for showing camera is not valid
		/// </summary>
		public Action CameraIsNotValid
		{
			// This property is write-only. Only this class can read or invoke the stored action.
			set { _cameraIsNotValid = value; }
		}

		/// <summary>
		///     Property implementing ICommand for Saving LoyaltyMemberCard
		/// </summary>
		public ICommand SaveCard => new Command(ExecuteSaveCard);

		/// <summary>
		///     Property implementing ICommand for populating List with LoyaltyMembers
		/// </summary>
		public ICommand PopulateLoyaltyMembersListview => new Command(ExecutePopulateLoyaltyMembers);

		/// <summary>
		///     Pops up incorrect details if failed
		/// </summary>
		public Action ShowPopupIncorrectCardDetails
		{
			set { _showPopupIncorrectCardDetails = value; }
		}

		/// <summary>
		///     Property implementing ICommand for Navigating to LoyaltyMemberInfo
		/// </summary>
		public ICommand NavigateToCardInfo => new Command<LoyaltyMember>(ExecuteNavigateToCardInfo);

		/// <summary>
		///     Pops page
		/// </summary>
		public Action PopThis
		{
			// The view supplies the action that closes this page. Assigning again replaces the
			// earlier action.
			set { _popThis = value; }
		}

		/// <summary>
		///     Property implementing ICommand for adding new card
		/// </summary>
		public ICommand AddNewCard => new Command(ExecuteAddNewCard);

		/// <summary>
		///     The camera reads the card's number, when the user allows the camera.
		/// </summary>
		private async void ExecuteScan()
		{
			if (await _container.Resolve<IPermissionService>().CheckPermissionStatus(Permission.Camera) != PermissionStatus.Granted)
			{
				_cameraIsNotValid?.Invoke();
				return;
			}
			var code = await _scanner.ScanAsync();
			if (code != null)
				ClubCardNumber = code;
		}

		/// <summary>
		///     The server verifies the card with its postcode; a card it knows is kept and shown,
		///     else the user is told why it is not.
		/// </summary>
		private async void ExecuteSaveCard()
		{
			VerifyErrorText = null;
			LoyaltyMemberStatusCode status;
			using (new Busy(this))
			{
				status = await _loyaltyMemberRepository.VerifyLoyaltyMemberAsync(_clubCardNumber, _zipCode);
			}
			switch (status)
			{
				case LoyaltyMemberStatusCode.Success:
					_googleAnalyticsService?.TrackEvent(GAEventCategory.LoyaltyMember, GAEventAction.Add);
					_popThis();
					break;
				case LoyaltyMemberStatusCode.NotFound:
					VerifyErrorText = LocalizationResources.LoyaltyNotFound;
					break;
				case LoyaltyMemberStatusCode.Blacklisted:
					VerifyErrorText = LocalizationResources.LoyaltyBlacklisted;
					break;
				default:
					_showPopupIncorrectCardDetails();
					break;
			}
		}

		private async void ExecutePopulateLoyaltyMembers()
		{
			Cards = new ObservableCollection<LoyaltyMember>(await _loyaltyMemberRepository.FetchAllLoyaltyMembers());
		}

		private async void ExecuteNavigateToCardInfo(LoyaltyMember member)
		{
			await Navigation.PushAsync(new LoyaltyOverviewView(member));
		}

		private async void ExecuteAddNewCard()
		{
			await Navigation.PushAsync(new AddLoyaltyMemberView());
		}
	}
}
