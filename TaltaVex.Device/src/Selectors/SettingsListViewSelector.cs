/*
 * Chooses the settings list row template from each AppSettingDetail's SettingType. XAML sets the
 * two templates through write-only properties.
 */
using TaltaVex.Device.Model;
using Xamarin.Forms;

namespace TaltaVex.Device.Selectors
{
    public class SettingsListViewSelector : DataTemplateSelector
    {
        private DataTemplate _normalTemplate;
        private DataTemplate _switchTemplate;

        public DataTemplate NormalTemplate
        {
            set { _normalTemplate = value; }
        }

        public DataTemplate SwitchTemplate
        {
            set { _switchTemplate = value; }
        }

        public SettingsListViewSelector()
        {

        }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            // An item that is not an AppSettingDetail yields null through the ?. operator. Null is
            // not Switch, so such an item gets the normal template, as does any non-switch
            // setting.
            return (item as AppSettingDetail)?.SettingType == AppSettingType.Switch ? _switchTemplate : _normalTemplate;
        }
    }
}
