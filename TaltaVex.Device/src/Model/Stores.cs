/*
 * Answers the app's store queries from a cached sales-channel repository: all stores, one store by
 * id, and the store nearest a position, which is kept in SalesChannel. GetOpeningHours turns a
 * store's weekday and holiday hours into dated OpeningHours for consecutive days starting today,
 * and GetTodaysOpeningHours takes the first of these. The synchronous lookups block the caller
 * until the repository answers.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using TaltaVex.Device.Core.Device;
using TaltaVex.Device.Core.Repositories;
using TaltaVex.Device.Entities.Store;
using OpeningHours = TaltaVex.Device.Model.Store.OpeningHours;




namespace TaltaVex.Device.Model
{
    public class Stores : IStores
    {
        private readonly IDevice _device;
        private readonly CachedSalesChannelRepository _cachedSalesChannelRepository;

        public Stores(CachedSalesChannelRepository cachedSalesChannelRepository)
        {
            _cachedSalesChannelRepository = cachedSalesChannelRepository;
        }

        public SalesChannel SalesChannel { get; private set; }

        public List<SalesChannel> GetAllStores()
        {
            // Run off the calling thread, so that a wait on the main thread does not block the
            // answer that it waits for.
            return Task.Run(() => _cachedSalesChannelRepository.GetAll()).GetAwaiter().GetResult();
        }

        public SalesChannel GetStoreById(int id)
        {
            return Task.Run(() => _cachedSalesChannelRepository.GetById(id)).GetAwaiter().GetResult();
        }

        public async Task<SalesChannel> GetNearestStore(double latitude, double longitude, int radius)
        {
            // Whatever the repository returns replaces the nearest store stored earlier.
            SalesChannel = await _cachedSalesChannelRepository.GetNearestStore(latitude, longitude, radius);
            return SalesChannel;
        }

        public OpeningHours GetTodaysOpeningHours(int salesChannelId)
        {
            // Asks for one day, today; the result is null when the store id is unknown, because
            // the list is then empty.
            return GetOpeningHours(salesChannelId, 1).FirstOrDefault();
        }

        /// <summary>
        /// The hours of each day from today on; a holiday's hours replace the weekday's, and a day
        /// with no hours is closed.
        /// </summary>
        public List<OpeningHours> GetOpeningHours(int salesChannelId, int numberOfDays)
        {
            var store = GetStoreById(salesChannelId);
            var days = new List<OpeningHours>();
            // An unknown id gives no days at all rather than closed days.
            if (store == null)
                return days;

            for (var i = 0; i < numberOfDays; i++)
            {
                var date = DateTime.Today.AddDays(i);
                // Holidays match on the date part only, so a time component in h.Date does not
                // prevent the match.
                var holiday = store.HolidayHours?.FirstOrDefault(h => h.Date.Date == date);
                var weekday = store.OpeningHours?.FirstOrDefault(h => h.Day == date.DayOfWeek);
                // A holiday entry wins even when its times are empty, which marks the day closed.
                // For example, a holiday with Open "10:00" and an empty Close is closed even if
                // the weekday has hours.
                var open = holiday != null ? holiday.Open : weekday?.Open;
                var close = holiday != null ? holiday.Close : weekday?.Close;
                var hours = new OpeningHours { Message = holiday?.Message, IsClosed = string.IsNullOrEmpty(open) || string.IsNullOrEmpty(close) };
                if (!hours.IsClosed)
                {
                    // Times are parsed as invariant TimeSpans and added to the date; "08:30" today
                    // gives today at 08:30.
                    hours.OpeningTime = date + TimeSpan.Parse(open, CultureInfo.InvariantCulture);
                    hours.ClosingTime = date + TimeSpan.Parse(close, CultureInfo.InvariantCulture);
                }
                days.Add(hours);
            }
            return days;
        }

        public void Invalidate()
        {
            // Only the repository is told; SalesChannel keeps the last nearest store.
            _cachedSalesChannelRepository.Invalidate();
        }
    }
}
