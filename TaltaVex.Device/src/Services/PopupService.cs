using TaltaVex.Device.AppResources;
using Xamarin.Forms;

namespace TaltaVex.Device.Services
{
    /// <summary>
    /// The small popups that view models show over the current page.
    /// </summary>
    public static class PopupService
    {
        /// <summary>What the prices-with-VAT setting is: its text, over the current page.</summary>
        public static async void ShowVatPopup()
        {
            await Application.Current.MainPage.DisplayAlert(LocalizationResources.ShowPricesWithVat, null, LocalizationResources.OK);
        }

        /// <summary>Asks for the name of a new wish list, over the current page.</summary>
        public static async void ShowNewPopup()
        {
            await Application.Current.MainPage.Navigation.PushModalAsync(new Views.PopupView());
        }
    }
}
