// Stand-in for Xamarin.Forms.Maps (its platform renderers are not served for net10.0): the
// position type, pins, and the map as a plain view.
namespace Xamarin.Forms.Maps
{
    public struct Position
    {
        public Position(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }

        public double Latitude { get; }

        public double Longitude { get; }
    }
}
