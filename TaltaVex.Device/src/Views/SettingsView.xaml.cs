/*
 * Settings page whose switch shows the offline mode setting inverted: switched on means offline
 * mode is off, and each toggle writes the opposite of the switch back through AppSettings. The
 * Toggled handler is attached on appearing and removed on disappearing.
 */
using TaltaVex.Device.ViewModel;
using TaltaVex.Device.Views;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;
using TaltaVex.Device.Controls;
using Xamarin.Forms;
using TaltaVex.Device.Model;
using TaltaVex.Device.Services;

namespace TaltaVex.Device.Views
{
	public partial class SettingsView : SettingsViewXaml
	{
        public SettingsView()
		{
            InitializeComponent();
		}

        /// <summary>
        /// Clears each selection so no settings row stays highlighted.
        /// </summary>
        public void OnItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            ((ListView)sender).SelectedItem = null;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            AppSettings settings = ServiceFactory.Current.GetService<AppSettings>();
            // The switch is set before the handler is attached, so loading the stored value
            // doesn't write it back.
            offlineSwitch.IsToggled = !settings.GetEnableOfflineMode();
            offlineSwitch.Toggled += offlineSwitch_Toggled;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            offlineSwitch.Toggled -= offlineSwitch_Toggled;
        }

        private void offlineSwitch_Toggled(object sender, ToggledEventArgs e)
        {
            AppSettings settings = ServiceFactory.Current.GetService<AppSettings>();
            // Inverted again: turning the switch off enables offline mode.
            settings.SetEnableOfflineMode(!(sender as Switch).IsToggled);
        }
    }

    public class SettingsViewXaml : BaseContentPage<SettingsViewModel>
    {
    }
}
