using System.Runtime.CompilerServices;
using TaltaVex.Device.AppResources;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TaltaVex.Device.Resources
{
    /// <summary>
    /// ContentProperty lets XAML give the text as the extension's direct content without naming
    /// Text.
    /// </summary>
    [ContentProperty("Text")]
    public class TranslateExtension : IMarkupExtension
    {
        private string _text;
        public string Text
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _text = value;  }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TranslateExtension()
        {

        }
    }
}
