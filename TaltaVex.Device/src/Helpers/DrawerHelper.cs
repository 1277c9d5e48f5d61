/*
 * Turns a store's opening and holiday hours into display rows and a short text for its open days.
 * Every row uses the localized day names and the closed text when a time is missing. Week fixes
 * the Monday-first order, and the holiday rows follow the weekday rows.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using TaltaVex.Device.AppResources;
using TaltaVex.Device.Controls;
using TaltaVex.Device.Entities.Store;

namespace TaltaVex.Device.Helpers
{
    /// <summary>
    /// A store's opening hours as rows of text: the week from Monday, then the holidays.
    /// </summary>
    public static class DrawerHelper
    {
        /// <summary>
        /// DayOfWeek itself starts at Sunday, so this array sets the Monday-first order used by
        /// both methods.
        /// </summary>
        private static readonly DayOfWeek[] Week = { DayOfWeek.Monday, DayOfWeek.Tuesday, DayOfWeek.Wednesday, DayOfWeek.Thursday, DayOfWeek.Friday, DayOfWeek.Saturday, DayOfWeek.Sunday };

        /// <summary>
        /// Any value other than Monday to Saturday falls to the Sunday text.
        /// </summary>
        public static string DayName(DayOfWeek day) => day switch
        {
            DayOfWeek.Monday => LocalizationResources.DateMonday,
            DayOfWeek.Tuesday => LocalizationResources.DateTuesday,
            DayOfWeek.Wednesday => LocalizationResources.DateWednesday,
            DayOfWeek.Thursday => LocalizationResources.DateThursday,
            DayOfWeek.Friday => LocalizationResources.DateFriday,
            DayOfWeek.Saturday => LocalizationResources.DateSaturday,
            _ => LocalizationResources.DateSunday
        };

        /// <summary>
        /// A missing open or close time gives the closed text rather than half a range; "10:00"
        /// with an empty close gives StoreClosed.
        /// </summary>
        private static string Hours(string open, string close) => string.IsNullOrEmpty(open) || string.IsNullOrEmpty(close) ? LocalizationResources.StoreClosed : open + " - " + close;

        public static ObservableCollection<NameValue> GenerateOpeningHoursControl(IEnumerable<OpeningHours> openingHours, IEnumerable<HolidayHours> holidayHours)
        {
            var rows = new ObservableCollection<NameValue>();
            foreach (var day in Week)
            {
                // The first entry for a day wins, and a day with no entry gets the closed text
                // because hours is null.
                var hours = openingHours.FirstOrDefault(h => h.Day == day);
                rows.Add(new NameValue(DayName(day), Hours(hours?.Open, hours?.Close)));
            }
            // Dates are compared without their time, so today's holiday still shows; rows are
            // sorted earliest first and use the current culture's short date.
            foreach (var holiday in holidayHours.Where(h => h.Date.Date >= DateTime.Today).OrderBy(h => h.Date))
                rows.Add(new NameValue(holiday.Date.ToString("d") + " " + holiday.Message, Hours(holiday.Open, holiday.Close)));
            return rows;
        }

        /// <summary>The days the store opens, as "Måndag - Söndag", from the first to the last.</summary>
        public static string BuildOpeningDays(this IEnumerable<OpeningHours> openingHours)
        {
            // A day counts as open when any of its entries is not IsClosed. Only the first and
            // last open days are named, so a store open Monday, Wednesday and Friday reads "Monday
            // - Friday".
            var open = Week.Where(day => openingHours.Any(h => h.Day == day && !h.IsClosed)).ToList();
            return open.Count == 0 ? LocalizationResources.StoreClosed : DayName(open.First()) + " - " + DayName(open.Last());
        }
    }
}
