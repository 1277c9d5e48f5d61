using Autofac;
using TaltaVex.Device.AppResources;
using TaltaVex.Device.Model;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Xamarin.Forms;

namespace TaltaVex.Device.Converters
{
    /// <summary>
    /// Shows today's opening hours of a store as "start - end", or the localized closed label when
    /// it does not open today.
    /// </summary>
    public class TodaysOpeningHoursConverter : IValueConverter
    {
        private readonly IStores _stores;

        public TodaysOpeningHoursConverter()
        {
            _stores = AppContainer.Container.Resolve<IStores>();
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var store = value as StoreDetail;
            // A store view not filled yet has no id.
            if (store == null || store.Id == 0)
                return string.Empty;

            var openingHoures = _stores.GetTodaysOpeningHours(store.Id);
            if (openingHoures == null || openingHoures.IsClosed)
                return LocalizationResources.StoreClosed;

            return $"{openingHoures.OpeningTime:HH:mm} - {openingHoures.ClosingTime:HH:mm}";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
