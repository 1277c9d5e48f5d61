using System.Collections.Generic;

namespace TaltaVex.Device.Core.VersionTracking
{
    /// <summary>
    /// The platform's record of the app versions that have run on the device.
    /// </summary>
    public interface IVersionTracking
    {
        AppVersionInfo CurrentVersion { get; }

        AppVersionInfo FirstInstalledVersion { get; }

        IEnumerable<string> GetPreviousInstalledVersions();

        IEnumerable<string> GetPreviousInstalledBuilds();

        /// <summary>Every version that has run, oldest first.</summary>
        string VersionHistory { get; }

        /// <summary>True on the first start of a version.</summary>
        bool ShouldShowWhatsNew();
    }

    /// <summary>A version as "1.2.0", with its build number.</summary>
    public class AppVersionInfo
    {
        public string MajorMinorBuild { get; set; }

        public string Build { get; set; }

        public override string ToString() => MajorMinorBuild;
    }
}
