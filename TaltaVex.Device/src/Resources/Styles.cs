using Xamarin.Forms;

namespace TaltaVex.Device.Resources
{
    /// <summary>
    /// The looks of the texts that pages build in code.
    /// </summary>
    public static class Styles
    {
        public static Style HeaderStyle { get; } = new Style(typeof(Label))
        {
            Setters = { new Setter { Property = Label.FontAttributesProperty, Value = FontAttributes.Bold } }
        };

        public static Style LabelStyle { get; } = new Style(typeof(Label));
    }
}
