using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Xamarin.Forms.Maps;

namespace TaltaVex.Device.Entities.Store
{
    /// <summary>
    /// A store, with its address, position and hours.
    /// </summary>
    public class SalesChannel
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public string Phone { get; set; }

        public string City { get; set; }

        public double Latitude { get; set; }

        public double Longitude { get; set; }

        public Address Address { get; set; }

        public List<OpeningHours> OpeningHours { get; set; }

        public List<HolidayHours> HolidayHours { get; set; }

        /// <summary>Metres from the device, by the map.</summary>
        [JsonIgnore]
        public int Distance { get; set; }

        /// <summary>Metres from the device, as the device measures it.</summary>
        [JsonIgnore]
        public int DistanceToDevice { get; set; }
    }

    public class Address
    {
        public string Street { get; set; }

        public string ZipCode { get; set; }

        public string City { get; set; }

        public Position Coordinates { get; set; }
    }

    /// <summary>Opening and closing time on a weekday, as "08:00".</summary>
    public class OpeningHours
    {
        public DayOfWeek Day { get; set; }

        public string Open { get; set; }

        public string Close { get; set; }

        /// <summary>A day with no times is closed.</summary>
        [JsonIgnore]
        public bool IsClosed => string.IsNullOrEmpty(Open) || string.IsNullOrEmpty(Close);
    }

    /// <summary>Hours on a given date that replace the weekday's; no times means closed.</summary>
    public class HolidayHours
    {
        public DateTime Date { get; set; }

        public string Open { get; set; }

        public string Close { get; set; }

        public string Message { get; set; }
    }
}
