using System.Windows.Input;
using TaltaVex.Device.Common;
using TaltaVex.Device.Core.Device;
using TaltaVex.Device.Core.Repositories;
using TaltaVex.Device.Model;
using TaltaVex.Device.Services;
using TaltaVex.Device.Core;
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

        public SettingsViewModel(ILoyaltyMemberRepository loyaltyMemberRepository, IDevice device)
        {
          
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

        private async void NavigateToSettingView(string name)
        {
          
        }

        private async void SetVatNotification(bool value)
        {
        }
    }
}
