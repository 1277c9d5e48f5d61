using TaltaVex.Device.Model;
using System;
using System.Globalization;
using System.Text;
using Xamarin.Forms;

namespace TaltaVex.Device.Converters
{
    /// <summary>
    /// Formats an Address as multi-line text, one line per part. A null value or a value that is
    /// not an Address gives an empty string.
    /// </summary>
    public class AddressConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var address = value as Address;
            if (address == null)
                return string.Empty;

            var sb = new StringBuilder();
            sb.AppendLine(address.Street1);
            // Street2 gets its own line only when it has non-whitespace text, so an empty Street2
            // adds no blank line.
            if (!string.IsNullOrWhiteSpace(address.Street2))
                sb.AppendLine(address.Street2);
            sb.AppendLine($"{address.City} {address.State}");
            sb.AppendLine($"{address.Country} {address.Geo}");
            return sb.ToString();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
