/*
 * Reports the app's version from the entry assembly, or from this library's assembly when there is
 * none.
 */
using System.Reflection;

namespace TaltaVex.Device.Core
{
    public static class PlatformSpecific
    {
        /// <summary>The version of the running app.</summary>
        public static string GetVersion()
        {
            return (Assembly.GetEntryAssembly() ?? typeof(PlatformSpecific).Assembly).GetName().Version.ToString();
        }
    }
}
