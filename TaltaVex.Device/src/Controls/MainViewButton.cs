/*
 * Builds a menu button from a MenuItemEx, taking its background colour and text, and sizing it
 * with the menu width and height that Utils gives for the current OS. The parameterless
 * constructor leaves every default.
 */
using TaltaVex.Device.Helpers;
using TaltaVex.Device.Model;
using Xamarin.Forms;

namespace TaltaVex.Device.Controls
{
    public class MainViewButton : Button
    {
        public MainViewButton(MenuItemEx menuItem)
        {
            var size = Utils.GetPlatformSpecificSizes(Xamarin.Forms.Device.OS);

            this.BackgroundColor = menuItem.BackgroundColor;
            this.Text = menuItem.Text;
            this.WidthRequest = size.MenuWidth;
            this.HeightRequest = size.MenuHeight;
        }

        public MainViewButton()
        {
        }
    }
}
