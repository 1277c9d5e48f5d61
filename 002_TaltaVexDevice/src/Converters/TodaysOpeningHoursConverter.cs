using TaltaVex.Device.Localization;
using TaltaVex.Device.Model;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Xamarin.Forms;

namespace TaltaVex.Device.Converters
{
    /// <summary>
    /// Shows today's opening hours of a Store as "start - end", or the localized closed label when
    /// no entry matches.
    /// </summary>
    public class TodaysOpeningHoursConverter : IValueConverter
    {
        private readonly IStores _stores;

        public TodaysOpeningHoursConverter()
        {
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var store = value as Store;
            if (store == null)
                return string.Empty;

            if (store?.Opening == null || !store.Opening.Any())
                return string.Empty;

            // DayOfWeek.ToString() gives English enum names such as "Monday", so DaysApplicable
            // must hold those names. Entries are checked earliest StartDate first.
            var sortedOpenings = store.Opening.OrderBy(o => o.StartDate).Where(x => x.DaysApplicable.Contains(DateTime.Now.DayOfWeek.ToString()));
            var openingHoures = sortedOpenings.FirstOrDefault(so =>
            {
                var strStartDate = $"{so.StartDate} {so.Hours.StartTime}";
                var strEndDate = $"{so.EndDate} {so.Hours.EndTime}";
                DateTime startDate;
                // A failed parse leaves DateTime.MinValue, so an entry whose end cannot be parsed
                // never matches.
                DateTime.TryParse(strStartDate, culture.DateTimeFormat, DateTimeStyles.AssumeLocal, out startDate);
                DateTime endDate;
                DateTime.TryParse(strEndDate, culture.DateTimeFormat, DateTimeStyles.AssumeLocal, out endDate);
                return DateTime.Now >= startDate && DateTime.Now <= endDate;
            });
            if (openingHoures == null)
                return LocalizationResourceManager.Instance["LabelClosed"];
            // Keeps the text before the first colon, so "08:30" becomes "08". StartTime and
            // EndTime must contain a colon, or Remove(-1) throws.
            var openingHouresFormattedStartTime = openingHoures.Hours.StartTime.Remove(openingHoures.Hours.StartTime.IndexOf(":"));
            var openingHouresFormattedEndTime = openingHoures.Hours.EndTime.Remove(openingHoures.Hours.EndTime.IndexOf(":"));
            

            return $"{openingHouresFormattedStartTime} - {openingHouresFormattedEndTime}";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
