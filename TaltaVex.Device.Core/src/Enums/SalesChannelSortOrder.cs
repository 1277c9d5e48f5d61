using System;

namespace TaltaVex.Device.Core.Enums
{
    /// <summary>
    /// Indicates how store list should be order when searching for stocks.
    /// </summary>
    [Flags]
    public enum SalesChannelSortOrder
    {
        /// <summary>
        /// Name is zero, so a default or unset value means name order.
        /// </summary>
        Name =  0,
        Distance =  1,
        ByStoreName = Name,
        ByDistance = Distance,
    }
}
