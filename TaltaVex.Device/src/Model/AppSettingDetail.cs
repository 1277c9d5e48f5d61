/*
 * Bindable row model for one app setting. Each setter stores its value and raises a change notice
 * so bound views update, and SettingType decides which row template the settings list uses.
 */
using TaltaVex.Device.Core.Data;

namespace TaltaVex.Device.Model
{
    public class AppSettingDetail : ObservableObject
    {
        private string _name;
        private bool _isToggled;
        private AppSettingType _settingType;

        public string Name
        {
            get { return _name; }
            set
            {
                _name = value;
                OnPropertyChanged();
            }
        }

        public bool IsToggled
        {
            get { return _isToggled; }
            set
            {
                _isToggled = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// SettingsListViewSelector shows the switch row only when this is AppSettingType.Switch;
        /// any other value gets the normal row.
        /// </summary>
        public AppSettingType SettingType
        {
            get { return _settingType; }
            set
            {
                _settingType = value;
                OnPropertyChanged();
            }
        }
    }
}
