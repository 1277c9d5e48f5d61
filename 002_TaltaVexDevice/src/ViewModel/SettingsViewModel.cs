using System.Windows.Input;
using TaltaVex.Device.AppResources;
using TaltaVex.Device.Common;
using TaltaVex.Device.Core.Device;
using TaltaVex.Device.Core.Repositories;
using TaltaVex.Device.Model;
using TaltaVex.Device.Services;
using TaltaVex.Device.Core;
using TaltaVex.Device.Views;
using Xamarin.Forms;
using System.Collections.ObjectModel;
namespace TaltaVex.Device.ViewModel
{
    public partial class SettingsViewModel : BaseViewModel
    {
        private IDevice _device;
        private ILoyaltyMemberRepository _loyaltyMemberRepository;
        ObservableCollection<AppSettingDetail> _appSettings;
        public ObservableCollection<AppSettingDetail> AppSettings { get { return _appSettings; } set { _appSettings = value; OnPropertyChanged(); } }

        /// <summary>
        /// A get-only auto-property, so it can be set only in the constructor and never changes
        /// after.
        /// </summary>
        public bool IsOfficeMember { get;  }
       
        AppSettingDetail _settingLanguage;
        AppSettingDetail _settingVat;

        /// <summary>
        /// The rows: the language, and for an office member's card the prices with VAT, whose
        /// switch shows what the server holds.
        /// </summary>
        public SettingsViewModel(ILoyaltyMemberRepository loyaltyMemberRepository, IDevice device)
        {
            _loyaltyMemberRepository = loyaltyMemberRepository;
            _device = device;
            IsOfficeMember = loyaltyMemberRepository.IsOfficeMember();

            _settingLanguage = new AppSettingDetail { Name = LocalizationResources.SettingsChooseLanguage, SettingType = AppSettingType.Text };
            AppSettings = new ObservableCollection<AppSettingDetail> { _settingLanguage };
            if (IsOfficeMember)
            {
                _settingVat = new AppSettingDetail { Name = LocalizationResources.ShowPricesWithVat, SettingType = AppSettingType.Switch };
                AppSettings.Add(_settingVat);
                LoadVatSetting();
            }
        }

        public ICommand NavigateToSetting
        {
            // A new Command instance is returned on each read.
            get { return new Command(SelectSetting); }
        }

        public ICommand ShowVatCommand
        {
            // Forwards to PopupService, which shows the VAT popup.
            get { return new Command(PopupService.ShowVatPopup); }
        }

        private void SelectSetting(object name)
        {
            NavigateToSettingView(name as string);
        }

        private async void NavigateToSettingView(string name)
        {
            if (name == _settingLanguage.Name)
                await Navigation.PushAsync(new ChangeLanguageView());
        }

        /// <summary>
        /// Shows the server's VAT setting, then sends each change of the switch to the server.
        /// </summary>
        private async void LoadVatSetting()
        {
            _settingVat.IsToggled = await _loyaltyMemberRepository.VatShowStatus();
            _settingVat.PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName == nameof(AppSettingDetail.IsToggled))
                    SetVatNotification(_settingVat.IsToggled);
            };
        }

        private async void SetVatNotification(bool value)
        {
            await _loyaltyMemberRepository.SetShowVat(value);
        }
    }
}
