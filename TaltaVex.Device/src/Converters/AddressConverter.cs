using TaltaVex.Device.Model;
using System;
using System.Globalization;
using System.Text;
using Xamarin.Forms;

namespace TaltaVex.Device.Converters
{
    /// <summary>
    /// Formats a store's Address as two lines: the street, then the postcode and the city. A null
    /// value or a value that is not an Address gives an empty string.
    /// </summary>
    public class AddressConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var address = value as Entities.Store.Address;
            if (address == null)
                return string.Empty;

            var sb = new StringBuilder();
            sb.AppendLine(address.Street);
            sb.Append($"{address.ZipCode} {address.City}");
            return sb.ToString();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
