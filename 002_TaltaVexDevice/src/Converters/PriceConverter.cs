using TaltaVex.Device.AppResources;
using TaltaVex.Device.Core;
using TaltaVex.Device.Core.Device;
using TaltaVex.Device.Core.Storage;


using Xamarin.Forms;


namespace TaltaVex.Device.Converters
{
    /// <summary>
    /// XAML converter class that handles conversion for the product price.
    /// </summary>
    public class PriceConverter : IValueConverter
    {

        /// <summary>
        ///  Device
        /// </summary>
        private IDevice _deviceInfo;

        /// <summary>
        /// Resolved from the app container in the parameterless constructor, because XAML creates
        /// the converter without arguments.
        /// </summary>
        private readonly IStorage _storage;
        



        public PriceConverter()
        {
            // Requires App.Core to be initialized before any XAML that uses this converter is
            // loaded.
            _storage = App.Core.Get<IStorage>();
        }

        
    }
}
