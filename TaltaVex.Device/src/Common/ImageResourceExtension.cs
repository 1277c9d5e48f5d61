/*
 * A XAML markup extension that turns its Source string into an ImageSource loaded from a file; it
 * gives null when Source was never set or was set to null.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TaltaVex.Device.Common
{
    [ContentProperty(nameof(Source))]
    public class ImageResourceExtension : IMarkupExtension
    {
        private string _source;
        public string Source
        {
            set { _source = value; }
        }

        public object ProvideValue(IServiceProvider serviceProvider)
        {
            if (_source == null)
                return null;

            return ImageSource.FromFile(_source);
        }
    }
}
