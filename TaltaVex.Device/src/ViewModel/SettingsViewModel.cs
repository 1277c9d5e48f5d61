/*
 * Backs the settings screen as a list of rows, each with a name and a kind of control. Tapping a
 * text row pushes the language view or the store chooser, matched by the row's displayed name.
 * Office members also get a VAT switch that is first set from the repository and then, through a
 * handler attached afterwards, sends each later toggle back with SetShowVat. The store chooser
 * writes the favourite store into storage through the write-only Store property.
 */
using System.Windows.Input;
using TaltaVex.Device.AppResources;
using TaltaVex.Device.Common;
using TaltaVex.Device.Core.Device;
using TaltaVex.Device.Core.Repositories;
using TaltaVex.Device.Model;
using TaltaVex.Device.Services;
using TaltaVex.Device.Core;
using TaltaVex.Device.Views;
using Autofac;
using TaltaVex.Device.Core.Storage;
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
        /// Read once in the constructor; whether the VAT row exists depends on this value and does
        /// not change later.
        /// </summary>
        public bool IsOfficeMember { get;  }
       
        AppSettingDetail _settingLanguage;
        AppSettingDetail _settingVat;
        /// <summary>
        /// _settingVat stays null for anyone who is not an office member.
        /// </summary>
        AppSettingDetail _settingFavoriteStore;

        /// <summary>
        /// The rows: the language, the favourite store, and for an office member's card the
        /// prices with VAT, whose switch shows what the server holds.
        /// </summary>
        public SettingsViewModel(ILoyaltyMemberRepository loyaltyMemberRepository, IDevice device)
        {
            _loyaltyMemberRepository = loyaltyMemberRepository;
            _device = device;
            IsOfficeMember = loyaltyMemberRepository.IsOfficeMember();

            _settingLanguage = new AppSettingDetail { Name = LocalizationResources.SettingsChooseLanguage, SettingType = AppSettingType.Text };
            _settingFavoriteStore = new AppSettingDetail { Name = LocalizationResources.FavoriteStore, SettingType = AppSettingType.Text };
            // Language comes first and the favourite store second; the VAT row, when present, is
            // added last.
            AppSettings = new ObservableCollection<AppSettingDetail> { _settingLanguage, _settingFavoriteStore };
            if (IsOfficeMember)
            {
                _settingVat = new AppSettingDetail { Name = LocalizationResources.ShowPricesWithVat, SettingType = AppSettingType.Switch };
                AppSettings.Add(_settingVat);
                // Not awaited, so the constructor returns before the switch shows the server's
                // value.
                LoadVatSetting();
            }
        }

        public ICommand NavigateToSetting
        {
            get { return new Command(SelectSetting); }
        }

        public ICommand ShowVatCommand
        {
            get { return new Command(PopupService.ShowVatPopup); }
        }

        private void SelectSetting(object name)
        {
            // The parameter is the tapped row's name; anything that is not a string is passed on
            // as null.
            NavigateToSettingView(name as string);
        }

        private async void NavigateToSettingView(string name)
        {
            // Rows are matched by their localized name, and the VAT row matches neither branch, so
            // tapping it pushes nothing.
            if (name == _settingLanguage.Name)
                await Navigation.PushAsync(new ChangeLanguageView());
            else if (name == _settingFavoriteStore.Name)
                await Navigation.PushAsync(new StoreChooserView());
        }

        /// <summary>
        /// Shows the server's VAT setting, then sends each change of the switch to the server.
        /// </summary>
        private async void LoadVatSetting()
        {
            _settingVat.IsToggled = await _loyaltyMemberRepository.VatShowStatus();
            // The handler is attached only after the initial value is set, so loading the server's
            // value is not sent straight back to the server.
            _settingVat.PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName == nameof(AppSettingDetail.IsToggled))
                    SetVatNotification(_settingVat.IsToggled);
            };
        }

        /// <summary>
        /// The favourite store, as the store chooser hands it back: it is kept in the settings.
        /// </summary>
        public StoreDetail Store
        {
            // The Id is stored as a long under the favourite-store key; a null value throws when
            // Id is read.
            set { _container.Resolve<IStorage>().SetValue(StorageKey.FavoriteStoreId, (long)value.Id); }
        }

        private async void SetVatNotification(bool value)
        {
            // Each toggle of the switch sends one call carrying its new state.
            await _loyaltyMemberRepository.SetShowVat(value);
        }
    }
}
