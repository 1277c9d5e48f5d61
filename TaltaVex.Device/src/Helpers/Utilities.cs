using System;
using System.Collections.Generic;
using TaltaVex.Device.AppResources;
using Xamarin.Forms;

namespace TaltaVex.Device.Helpers
{
    /// <summary>
    /// Dialogs that ask for a value on a page of their own.
    /// </summary>
    public static class Utilities
    {
        /// <summary>Asks for one of the values; the current one is marked.</summary>
        public static InputDialog InputDialog(string title, List<string> values, string selected)
        {
            var dialog = new InputDialog();
            dialog.ShowChoices(title, values, selected);
            return dialog;
        }

        /// <summary>Asks for a text, such as a name, of three characters at least.</summary>
        public static InputDialog InputDialog(string title)
        {
            var dialog = new InputDialog();
            dialog.ShowInputDialog(title, string.Empty, LocalizationResources.OK, LocalizationResources.Cancel);
            return dialog;
        }
    }

    /// <summary>
    /// A page that asks for a value, hands it on through InputDialogValueEntered and closes.
    /// </summary>
    public class InputDialog : NavigationPage, IDialogHelper
    {
        public event EventHandler<InputDialogEventArgs> InputDialogValueEntered;

        public InputDialog() : base(new ContentPage())
        {
        }

        private ContentPage Root => (ContentPage)RootPage;

        public void ShowInputDialog(string title, string text, string ok, string cancel, int minLength = 3, int maxLength = 0)
        {
            var entry = new Entry { Text = text };
            Root.Title = title;
            Root.Content = new StackLayout
            {
                Children =
                {
                    entry,
                    // A text shorter or longer than allowed is not taken.
                    new Button { Text = ok, Command = new Command(() => { if (entry.Text?.Length >= minLength && (maxLength == 0 || entry.Text.Length <= maxLength)) Enter(entry.Text); }) },
                    new Button { Text = cancel, Command = new Command(Close) }
                }
            };
        }

        public void ShowChoices(string title, List<string> values, string selected)
        {
            var list = new ListView { ItemsSource = values, SelectedItem = selected };
            list.ItemTapped += (sender, e) => Enter((string)e.Item);
            Root.Title = title;
            Root.Content = list;
        }

        private void Enter(string value)
        {
            Close();
            InputDialogValueEntered?.Invoke(this, new InputDialogEventArgs(value));
        }

        private void Close()
        {
            ((NavigationPage)Parent).PopAsync();
        }
    }
}
