using TaltaVex.Device.AppResources;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TaltaVex.Device.Resources
{
    /// <summary>
    /// A text of <see cref="LocalizationResources"/> by its key, in the app's culture.
    /// ContentProperty lets XAML give the text as the extension's direct content without naming
    /// Text.
    /// </summary>
    [ContentProperty("Text")]
    public class TranslateExtension : IMarkupExtension
    {
        private string _text;
        public string Text
        {
            set { _text = value;  }
        }

        public TranslateExtension()
        {

        }

        public object ProvideValue(System.IServiceProvider serviceProvider)
        {
            return _text == null ? null : LocalizationResources.ResourceManager.GetString(_text, LocalizationResources.Culture) ?? _text;
        }
    }
}
