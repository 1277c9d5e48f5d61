using System;
using System.Net.Http;
using Autofac;
using TaltaVex.Device.AppResources;
using TaltaVex.Device.Core.Logging;
using Xamarin.Forms;

namespace TaltaVex.Device.Exceptions
{
    /// <summary>
    /// Logs a failure that a view model caught, and tells the user: without the network, that it
    /// is missing; otherwise, what went wrong.
    /// </summary>
    public static class ExceptionHandler
    {
        public static void Resolve(Exception exception)
        {
            AppContainer.Container.Resolve<ILogger>().LogException(exception);
            var offline = exception is HttpRequestException || exception is System.Threading.Tasks.TaskCanceledException;
            Application.Current.MainPage.DisplayAlert(
                offline ? LocalizationResources.NoNetworkTitle : LocalizationResources.OfflineHeader,
                offline ? LocalizationResources.NoNetworkMessage : exception.Message,
                LocalizationResources.OK);
        }
    }
}
