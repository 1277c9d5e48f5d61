/*
 * Shared static, writable screen width and height fields; both start at 0.
 */
using Xamarin.Forms;

namespace TaltaVex.Device.Controls.SlideIn
{
    public class ScreenSizeHelper
    {
        public static double ScreenWidth;

        public static double ScreenHeight;
    }
}
