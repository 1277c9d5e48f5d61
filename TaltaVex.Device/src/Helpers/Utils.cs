using Xamarin.Forms;

namespace TaltaVex.Device.Helpers
{
    /// <summary>
    /// The size of a home page tile on each platform.
    /// </summary>
    public static class Utils
    {
        public static PlatformSizes GetPlatformSpecificSizes(TargetPlatform platform)
        {
            return platform == TargetPlatform.iOS
                ? new PlatformSizes { MenuWidth = 150, MenuHeight = 100 }
                : new PlatformSizes { MenuWidth = 160, MenuHeight = 110 };
        }
    }

    public class PlatformSizes
    {
        public double MenuWidth { get; set; }

        public double MenuHeight { get; set; }
    }
}
