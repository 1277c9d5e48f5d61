using System.Runtime.CompilerServices;
using TaltaVex.Device.Model;
using Xamarin.Forms;

namespace TaltaVex.Device.Selectors
{
    /// <summary>
    /// Holds the two settings row templates: a plain row and a row with a toggle switch.
    /// </summary>
    public class SettingsListViewSelector : DataTemplateSelector
    {
        private DataTemplate _normalTemplate;
        private DataTemplate _switchTemplate;

        public DataTemplate NormalTemplate
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _normalTemplate = value; }
        }

        public DataTemplate SwitchTemplate
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _switchTemplate = value; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SettingsListViewSelector()
        {

        }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            return (item as AppSettingDetail)?.SettingType == AppSettingType.Switch ? _switchTemplate : _normalTemplate;
        }
    }
}
