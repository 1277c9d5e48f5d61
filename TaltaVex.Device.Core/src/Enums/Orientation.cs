/*
 * Orientation flags in which each specific direction also carries the bit of its general
 * orientation.
 */
using System;

namespace TaltaVex.Device.Core.Enums
{
    /// <summary>
    /// Enum for orientations
    /// </summary>
    [Flags]
    public enum Orientation
    {
        None = 0,
        Portrait = 1,
        Landscape = 2,
        /// <summary>
        /// 5 is 4 | 1, so testing PortraitUp against the Portrait flag matches.
        /// </summary>
        PortraitUp = 5,
        PortraitDown = 9,
        /// <summary>
        /// 18 is 16 | 2, so this value also carries the Landscape bit.
        /// </summary>
        LandscapeLeft = 18,
        LandscapeRight = 34
    }
}
