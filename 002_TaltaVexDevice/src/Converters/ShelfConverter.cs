using TaltaVex.Device.AppResources;



using Xamarin.Forms;


namespace TaltaVex.Device.Converters
{
    /// <summary>
    /// XAML converter class that handles conversion for the shelf.
    /// </summary>
    public class ShelfConverter : IValueConverter
    {
    }
}
