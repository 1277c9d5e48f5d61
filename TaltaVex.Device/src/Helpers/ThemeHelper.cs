using Xamarin.Forms;

namespace TaltaVex.Device.Helpers
{
    /// <summary>
    /// Asks the platform to change the status bar's colour.
    /// </summary>
    public static class ThemeHelper
    {
        public const string ResetStatusBarColorMessage = "ResetStatusBarColor";

        public static void ResetStatusBarColor()
        {
            MessagingCenter.Send<object>(Application.Current ?? new object(), ResetStatusBarColorMessage);
        }
    }
}
