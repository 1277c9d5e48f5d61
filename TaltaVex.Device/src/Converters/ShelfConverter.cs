using TaltaVex.Device.AppResources;
using System;
using System.Globalization;


using Xamarin.Forms;


namespace TaltaVex.Device.Converters
{
    /// <summary>
    /// XAML converter class that handles conversion for the shelf.
    /// </summary>
    public class ShelfConverter : IValueConverter
    {
        /// <summary>The shelf as "Hyllplats: A 12"; without one, the text that asks for the store.</summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var shelf = value as string;
            return string.IsNullOrEmpty(shelf) ? LocalizationResources.SelectStoreForShelf : LocalizationResources.Shelf + ": " + shelf;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
