using Xamarin.Forms;

namespace TaltaVex.Device.Controls
{
    /// <summary>
    /// A frame around one view: its background shows as a border of the given thickness.
    /// </summary>
    public class Border : ContentView
    {
        public Thickness Thickness
        {
            get { return Padding; }
            set { Padding = value; }
        }
    }
}
