using System;
using Xamarin.Forms;

namespace TaltaVex.Device.Controls
{
    /// <summary>
    /// Setters only validate and store nothing. IsDefault accepts only true, and WrappedTemplate
    /// rejects null.
    /// </summary>
    [ContentProperty("WrappedTemplate")]
    public class DataTemplateWrapper<T> : BindableObject, IDataTemplateWrapper
    {
        /// <summary>
        /// Making sure the View is using the default style.
        /// </summary>
        public bool IsDefault { set { if (value == false) throw new NotSupportedException("Property IsDefault must be true."); } }

        public DataTemplate WrappedTemplate { set { if (value == null) throw new ArgumentNullException("The '" + typeof(T).FullName + "' property was assigned a null value."); } }
    }

    /// <summary>
    /// Closed generic forms of RepeaterView, so markup can name them without type arguments.
    /// </summary>
    public class ValueRepeater : RepeaterView<string> { }

    public class NameValueRepeater : RepeaterView<NameValue> { }
}
