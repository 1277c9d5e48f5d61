using System.Runtime.CompilerServices;
using System.Windows.Input;
using TaltaVex.Device.Common;
using TaltaVex.Device.Core.Device;
using TaltaVex.Device.Core.Repositories;
using TaltaVex.Device.Model;
using TaltaVex.Device.Services;
using TaltaVex.Device.Core;
using System.Collections.ObjectModel;
using Xamarin.Forms;

namespace TaltaVex.Device.ViewModel
{
    public partial class SettingsViewModel : BaseViewModel
    {
        IDevice _device;
        ILoyaltyMemberRepository _loyaltyMemberRepository;
        ObservableCollection<AppSettingDetail> _appSettings;
        public ObservableCollection<AppSettingDetail> AppSettings { get { return _appSettings; } set { _appSettings = value; OnPropertyChanged(); } }
        /// <summary>
        /// Computed on every read from DataStore.StoreId, so it tracks store changes but raises no
        /// change notification.
        /// </summary>
        public bool IsOfficeMember { get { return DataStore.StoreId == 4; } }
        AppSettingDetail _settingLanguage;
        AppSettingDetail _settingVat;

        public SettingsViewModel(ILoyaltyMemberRepository loyaltyMemberRepository, IDevice device)
        {
        }

        public ICommand NavigateToSetting
        {
            // Built fresh on each read, like the other command properties.
            get { return new Command(SelectSetting); }
        }

        public ICommand ShowVatCommand
        {
            // Showing the VAT popup is left entirely to PopupService.
            get { return new Command(PopupService.ShowVatPopup); }
        }

        async void NavigateToSettingView(string name)
        {
        }

        async void SetVatNotification(bool value)
        {
        }
    }
}
