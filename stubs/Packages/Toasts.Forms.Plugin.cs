// Stand-in for Toasts.Forms.Plugin (not served for net10.0): a toast is the platform's short
// message; here it is printed.
using System;

namespace Toasts.Forms.Plugin.Abstractions
{
    public class MessageOptions
    {
        public string Message { get; set; }
    }

    public class ToastOptions
    {
        public string Title { get; set; }

        public MessageOptions MessageOptions { get; set; }
    }

    public static class ToastNotification
    {
        public static void Notify(ToastOptions options)
        {
            Console.WriteLine("(toast: " + (string.IsNullOrEmpty(options.Title) ? string.Empty : options.Title + ": ") + options.MessageOptions?.Message + ")");
        }
    }
}
