using TaltaVex.Device.AppResources;
using TaltaVex.Device.Core;
using TaltaVex.Device.Core.Device;
using TaltaVex.Device.Core.Storage;
using TaltaVex.Device.Entities;
using System;
using System.Globalization;
using Autofac;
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
            // Requires the app container to be built before any XAML that uses this converter is
            // loaded.
            _storage = AppContainer.Container.Resolve<IStorage>();
        }

        /// <summary>A price as "129.00 kr"; a price item in its own currency, nothing for none.</summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is PriceItem price)
                return string.Format("{0:0.00} {1}", price.Amount, price.CurrencySymbol);
            return value == null ? string.Empty : PriceFormat(System.Convert.ToDouble(value));
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        public string PriceFormat(double amount)
        {
            return string.Format("{0:0.00} kr", amount);
        }
    }
}
