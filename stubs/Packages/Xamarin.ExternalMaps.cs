// Stand-in for Xamarin.ExternalMaps (not served for net10.0): the map applications a route can be
// asked of, and how to travel.
namespace Xamarin.ExternalMaps.Abstraction
{
    public class NavigationApplication
    {
        public NavigationApplication(string name)
        {
            Name = name;
        }

        public static NavigationApplication AppleMaps { get; } = new NavigationApplication("Apple Maps");

        public static NavigationApplication GoogleMaps { get; } = new NavigationApplication("Google Maps");

        public string Name { get; }
    }

    public enum NavigationMode
    {
        Default,
        Driving,
        Walking
    }
}
