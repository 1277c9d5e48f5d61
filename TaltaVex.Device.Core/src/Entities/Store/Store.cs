using System.Collections.Generic;

namespace TaltaVex.Device.Entities.Store
{
    /// <summary>
    /// The chain's stores as the app last loaded them, each with its distance from the device.
    /// </summary>
    public static class Store
    {
        public static List<SalesChannelDistance> Distances { get; } = new List<SalesChannelDistance>();
    }

    /// <summary>A store and its distance from the device, in metres.</summary>
    public class SalesChannelDistance
    {
        public SalesChannel SalesChannel { get; set; }

        public double Distance { get; set; }
    }
}
