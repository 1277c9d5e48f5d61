/*
 * Measures the great-circle distance between two map positions with the haversine formula, on a
 * sphere of mean Earth radius.
 */
using System;
using Xamarin.Forms.Maps;

namespace TaltaVex.Device.Core
{
    public static class PositionExtensions
    {
        private const double EarthRadiusMetres = 6371000;

        /// <summary>Great-circle distance in metres.</summary>
        public static double GetDistanceTo(this Position from, Position to)
        {
            double Radians(double degrees) => degrees * Math.PI / 180;
            var dLat = Radians(to.Latitude - from.Latitude);
            var dLon = Radians(to.Longitude - from.Longitude);
            // a is the haversine of the central angle; two points one degree of latitude apart
            // give about 111,195 metres.
            var a = Math.Sin(dLat / 2) * Math.Sin(dLat / 2)
                + Math.Cos(Radians(from.Latitude)) * Math.Cos(Radians(to.Latitude)) * Math.Sin(dLon / 2) * Math.Sin(dLon / 2);
            // atan2 keeps the angle accurate even as 1 - a nears zero for nearly opposite points.
            return EarthRadiusMetres * 2 * Math.Atan2(Math.Sqrt(a), Math.Sqrt(1 - a));
        }
    }
}
