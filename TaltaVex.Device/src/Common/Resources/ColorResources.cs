/*
 * An empty static class that defines no color values.
 */
using Xamarin.Forms;

namespace TaltaVex.Device.Common.Resources
{
    public static class ColorResources
    {
    }
}
