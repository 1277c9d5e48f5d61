/*
 * Carries an alert's texts and callback, and shows them on the application's main page. Alert
 * shows one button. Confirm shows two and passes the user's answer to Callback.
 */
using System;
using System.Threading.Tasks;
using TaltaVex.Device.AppResources;
using Xamarin.Forms;

namespace TaltaVex.Device.Services
{
    public class AlertOptions
    {
        public string Title { get; set; }

        public string Message { get; set; }

        public string OkText { get; set; }

        public string CancelText { get; set; }

        /// <summary>Told whether a confirmation was accepted.</summary>
        public Action<bool> Callback { get; set; }
    }

    /// <summary>
    /// Shows alerts over the current page.
    /// </summary>
    public interface IUserDialogService
    {
        Task Alert(AlertOptions options);

        Task Confirm(AlertOptions options);
    }

    public class UserDialogService : IUserDialogService
    {
        public Task Alert(AlertOptions options)
        {
            // A null title is shown as empty and a null OK text falls back to the localized OK.
            // The message goes through as given.
            return Application.Current.MainPage.DisplayAlert(options.Title ?? string.Empty, options.Message, options.OkText ?? LocalizationResources.OK);
        }

        public async Task Confirm(AlertOptions options)
        {
            // DisplayAlert with two buttons yields true for the accept button and false for
            // cancel, and that answer goes to Callback. Callback must be set, and OkText and
            // CancelText get no fallback here.
            options.Callback(await Application.Current.MainPage.DisplayAlert(options.Title ?? string.Empty, options.Message, options.OkText, options.CancelText));
        }
    }
}
