/*
 * Backs the loyalty card overview. The current member is set from outside. Commands open the
 * full-size card, receipts and bonus checks pages, open the add-card page, or ask the view to show
 * the remove confirmation. The view hands in callbacks for that popup and for closing the page.
 * RemoveCard deletes the card on a background thread, shows a toast and then calls the close
 * callback. Each of the three member pages copies the current member first, does nothing when none
 * is set, and runs the push and the analytics call inside a busy indicator.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using TaltaVex.Device.Core.Device;
using TaltaVex.Device.Core.Repositories;
using TaltaVex.Device.Core.Services;
using TaltaVex.Device.AppResources;
using TaltaVex.Device.Helpers;
using TaltaVex.Device.Entities;
using TaltaVex.Device.Views;
using TaltaVex.Device.Views.Loyalty;
using Xamarin.Forms;
using TaltaVex.Device.Extensions;

namespace TaltaVex.Device.ViewModel.Loyalty
{
    public partial class LoyaltyOverviewViewModel : BaseViewModel
    {
        private readonly ILoyaltyMemberRepository _loyaltyMemberRepository;
        /// <summary>
        /// Set through CurrentLoyaltyMember. The navigation methods, RemoveCard and
        /// IsGalviNiaMember all read it.
        /// </summary>
        private LoyaltyMember _currentLoyaltyMember;
        private string _memberFullName;
        private bool _pointsVisible;
        private bool _hasSubCategories;
        private bool _hasReceipts;
        private bool _hasBonusChecks;
        private readonly IGoogleAnalyticsService _googleAnalyticsService;
        private IDevice _device;

        public LoyaltyMember CurrentLoyaltyMember
        {
            get { return _currentLoyaltyMember; }
            set
            {
                _currentLoyaltyMember = value;
                OnPropertyChanged();
            }
        }

        public string MemberFullName
        {
            set
            {
                _memberFullName = value;
                OnPropertyChanged();
            }
        }

        public bool PointsVisible
        {
            set
            {
                _pointsVisible = value;
                OnPropertyChanged();
            }
        }

        public bool HasSubCategories
        {
            set
            {
                _hasSubCategories = value;
                OnPropertyChanged();
            }
        }

        public bool HasReceipts
        {
            set
            {
                _hasReceipts = value;
                OnPropertyChanged();
            }
        }

        public bool HasBonusChecks
        {
            set
            {
                this._hasBonusChecks = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// True only for an Office card; false when no member is set.
        /// </summary>
        public bool IsGalviNiaMember
        {
            get { return _currentLoyaltyMember != null && _currentLoyaltyMember.Type == MemberCardType.Office; }
        }

        public LoyaltyOverviewViewModel(ILoyaltyMemberRepository loyaltyMemberRepository,
            IGoogleAnalyticsService googleAnalyticsService, IDevice device)
        {
            _loyaltyMemberRepository = loyaltyMemberRepository;
            _googleAnalyticsService = googleAnalyticsService;
            _device = device;
        }

        public ICommand ShowReceipts
        {
            get
            {
                return new Command(NavigateToReceipts);
            }
        }

        public ICommand ShowBonusChecks
        {
            get
            {
                return new Command(NavigateToBonusChecks);
            }
        }

        public ICommand ShowFullCardView
        {
            get { return new Command(NavigateToFullCardview); }
        }

        /// <summary>
        /// Stored from the write-only ShowConfirmRemoveMemberPopup and called by ConfirmRemove.
        /// </summary>
        private Action _showConfirmRemovePopup;

        public Action ShowConfirmRemoveMemberPopup
        {
            set { _showConfirmRemovePopup = value; }
        }


        public ICommand ConfirmRemove
        {
            get
            {
                return new Command(async () =>
                {
                    // The view must set ShowConfirmRemoveMemberPopup first, because the stored
                    // action is called directly.
                    _showConfirmRemovePopup();
                });
            }
        }

        /// <summary>
        /// Needs a current member and a PopThis callback. The repository call runs on the thread
        /// pool inside the busy indicator, and the toast and the page close follow only after it
        /// finishes.
        /// </summary>
        public async void RemoveCard()
        {
            using (Busy.Indicate(LocalizationResources.Loading))
            {
                await Task.Run(() => _loyaltyMemberRepository.RemoveLoyaltyMember(_currentLoyaltyMember.cardnumber));
            }

            Toast.ShowInfoToast(LocalizationResources.LoyaltyDeleted);

            // Closing the page is left to the view, which supplied this action through PopThis.
            _popThis();
        }

        public ICommand AddNewCard
        {
            get
            {
                return new Command(NavigateToCredentials);
            }
        }

        private async void NavigateToCredentials()
        {
            await Navigation.PushAsync(new AddLoyaltyMemberView());
        }

        private Action _popThis;
        public Action PopThis
        {
            set { _popThis = value; }
        }

        private Action _showPopupIncorrectCardDetails;
        public Action ShowPopupIncorrectCardDetails
        {
            set { _showPopupIncorrectCardDetails = value; }
        }

        private async void NavigateToFullCardview()
        {
            // Copied before the null check, so the member that was checked is the one the page is
            // built with, even if the property changes during the await.
            var currentMember = _currentLoyaltyMember;
            if (currentMember == null)
                return;


            using (Busy.Indicate(LocalizationResources.Loading))
            {
                await Navigation.PushAsync(new LoyaltyFullScreenView(currentMember));

                // Recorded only after the push completes, still inside the busy scope.
                _googleAnalyticsService.TrackPage("LoyaltyCardFullScreenView");
            }
        }

        private async void NavigateToReceipts()
        {
            var currentMember = _currentLoyaltyMember;
            if (currentMember == null)
                return;

            using (Busy.Indicate(LocalizationResources.Loading))
            {
                // The receipts screen is keyed by the card number of the member captured above.
                await Navigation.PushAsync(new LoyaltyReceiptsView(currentMember));

                _googleAnalyticsService.TrackPage("LoyaltyReceiptsView");
            }
        }

        private async void NavigateToBonusChecks()
        {
            var currentMember = _currentLoyaltyMember;
            if (currentMember == null)
                return;


            using (Busy.Indicate(LocalizationResources.Loading))
            {
                // The bonus checks follow from the member's points.
                await Navigation.PushAsync(new LoyaltyBonusChecksView(currentMember));

                _googleAnalyticsService.TrackPage("LoyaltyBonusChecksView");
            }
        }
    }
}
