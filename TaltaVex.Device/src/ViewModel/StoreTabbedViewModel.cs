/*
 * Shows the opening hours of one store, with the map tab beside them. GetStoreDetails picks the
 * store and then raises a change for every property. The day names, weekly hours and holiday hours
 * are all computed from that store on each read. GetMap starts the store load of the map page's
 * own view model.
 */
using System;
using System.Linq;
using Autofac;
using TaltaVex.Device.AppResources;
using TaltaVex.Device.Core.Storage;
using TaltaVex.Device.Entities.Store;
using TaltaVex.Device.Helpers;
using TaltaVex.Device.Model;
using Xamarin.Forms;

namespace TaltaVex.Device.ViewModel
{
    /// <summary>
    /// Backing model for the store tabs: the week's opening hours of the favourite store, or of
    /// the one nearest, and the map.
    /// </summary>
    public class StoreTabbedViewModel : BaseViewModel
    {
        /// <summary>
        /// The day label and hours properties read this array by index, so the order of entries
        /// decides which day each property shows; index 1 holds Sunday.
        /// </summary>
        private static readonly DayOfWeek[] Week = { DayOfWeek.Monday, DayOfWeek.Sunday, DayOfWeek.Tuesday, DayOfWeek.Wednesday, DayOfWeek.Thursday, DayOfWeek.Friday, DayOfWeek.Saturday };

        private SalesChannel _store;

        public StoreTabbedViewModel()
        {
        }

        public string OpeningHoursHeader => LocalizationResources.StoreOpeningHours;

        public bool IsDataLoaded { get; private set; }

        /// <summary>When the hours were loaded.</summary>
        public string Updated { get; private set; }

        public string StoreName => _store?.Name;

        public string TextBlockWeekday => DrawerHelper.DayName(Week[0]);
        public string TextBlockSunday => DrawerHelper.DayName(Week[1]);
        public string TextBlockTuesday => DrawerHelper.DayName(Week[2]);
        public string TextBlockWednesday => DrawerHelper.DayName(Week[3]);
        public string TextBlockThursday => DrawerHelper.DayName(Week[4]);
        public string TextBlockFriday => DrawerHelper.DayName(Week[5]);
        public string TextBlockSaturday => DrawerHelper.DayName(Week[6]);
        public string TextBlockSpecial => LocalizationResources.StoreHolidayHours;

        public string TextBlockWeekdayOpeningHours => Hours(Week[0]);
        public string TextBlockSundayOpeningHours => Hours(Week[1]);
        public string TextBlockTuesdayOpeningHours => Hours(Week[2]);
        public string TextBlockWednesdayOpeningHours => Hours(Week[3]);
        public string TextBlockThursdayOpeningHours => Hours(Week[4]);
        public string TextBlockFridayOpeningHours => Hours(Week[5]);
        public string TextBlockSaturdayOpeningHours => Hours(Week[6]);
        /// <summary>
        /// Only holidays from today on are kept, each as its short date and message, joined by ",
        /// "; with no store or no holiday list the result is an empty string.
        /// </summary>
        public string TextBlockSpecialOpeningHours => string.Join(", ", _store?.HolidayHours?.Where(h => h.Date.Date >= DateTime.Today).Select(h => h.Date.ToString("d") + " " + h.Message) ?? Enumerable.Empty<string>());

        private string Hours(DayOfWeek day)
        {
            var hours = _store?.OpeningHours?.FirstOrDefault(h => h.Day == day);
            // With no store or no entry for the day this gives null, so the row stays blank;
            // otherwise it gives the closed text or Open and Close joined by " - ".
            return hours == null ? null : hours.IsClosed ? LocalizationResources.StoreClosed : hours.Open + " - " + hours.Close;
        }

        /// <summary>The map page shows the stores' pins.</summary>
        public void GetMap(ContentPage mapPage)
        {
            ((StoreMapViewModel)mapPage.BindingContext).LoadItemsCommand.Execute(null);
        }

        /// <summary>
        /// Loads the favourite store's hours, or those of the store last found nearest.
        /// </summary>
        public void GetStoreDetails(IStores stores)
        {
            var storage = _container.Resolve<IStorage>();
            var favorite = storage.GetValue<long>(StorageKey.FavoriteStoreId);
            // A favourite id above zero is looked up through stores; zero falls back to the store
            // saved from the position search.
            _store = favorite > 0
                ? stores.GetStoreById((int)favorite)
                : storage.GetValue<SalesChannel>(StorageKey.StorePickedFromPosition);
            IsDataLoaded = _store != null;
            Updated = DateTime.Now.ToString("t");
            // The empty name refreshes every binding at once, since all the computed properties
            // depend on _store.
            OnPropertyChanged(string.Empty);
        }
    }
}
