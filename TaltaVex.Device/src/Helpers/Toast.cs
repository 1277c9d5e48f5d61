using Toasts.Forms.Plugin.Abstractions;

namespace TaltaVex.Device.Helpers
{
    /// <summary>
    /// A short message over the page, through the platform's toasts.
    /// </summary>
    public static class Toast
    {
        public static void ShowInfoToast(string message)
        {
            ToastNotification.Notify(new ToastOptions { MessageOptions = new MessageOptions { Message = message } });
        }

        public static void ShowErrorToast(string message)
        {
            ShowInfoToast(message);
        }
    }
}
