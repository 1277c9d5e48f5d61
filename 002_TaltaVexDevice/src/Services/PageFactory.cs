using TaltaVex.Device.AppResources;
using Xamarin.Forms;

namespace TaltaVex.Device.Services
{
    public enum ErrorPageType
    {
        NoConnectionError
    }

    /// <summary>
    /// Shows the pages that a failure leads to.
    /// </summary>
    public class PageFactory
    {
        public static PageFactory Current { get; } = new PageFactory();

        /// <summary>
        /// Tells the user of a failure; without a title and a message of its own, that the
        /// network is missing.
        /// </summary>
        public void ShowErrorPage(string title, string message, ErrorPageType type)
        {
            Application.Current.MainPage.DisplayAlert(title ?? LocalizationResources.NoNetworkTitle, message ?? LocalizationResources.NoNetworkMessage, LocalizationResources.OK);
        }
    }
}
