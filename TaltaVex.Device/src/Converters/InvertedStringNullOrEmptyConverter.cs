/*
 * Converts a string to a bool. Without a parameter, it gives true for a non-empty string. With a
 * parameter, it gives true when the value differs from the parameter's string. Example: value "A"
 * with parameter "A" gives false. A value that is not a string is treated as null.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace TaltaVex.Device.Converters
{
    public class InvertedStringNullOrEmptyConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (parameter == null)
                return string.IsNullOrEmpty(value as string) == false;

            return (value as string) != parameter as string;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
