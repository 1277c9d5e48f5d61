/*
 * A button that stores its corner radius in its own resources under the key DefaultCornerRadius,
 * starting at five.
 */
using Xamarin.Forms;

namespace TaltaVex.Device.Controls
{
    public class CustomButton : Button
    {
        public CustomButton()
        {
            CornerRadius = 5;
        }

        public int CornerRadius
        {
            set
            {
                Resources["DefaultCornerRadius"] = value;
            }
        }
    }
}
