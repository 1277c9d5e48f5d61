using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.ExternalMaps.Abstraction;
using Xamarin.Forms.Maps;

namespace TaltaVex.Device.Core
{
    /// <summary>
    /// The platform's map application, for routes to a store.
    /// </summary>
    public interface IMapsNavigation
    {
        /// <summary>Asks the user whether the position may be used for the route.</summary>
        Task<bool> AskToUseLocationServices(bool askAgain);

        /// <summary>The map applications on the device, the given one first when it is there.</summary>
        List<NavigationApplication> GetAvailableMapApplications(NavigationApplication preferred);

        /// <summary>Asks the application for a route from the origin to the destination.</summary>
        Task NavigateTo(Position destination, Position? origin, NavigationMode mode, NavigationApplication application);
    }
}
