namespace TaltaVex.Device.Entities
{
    /// <summary>
    /// The version of the running app, as "1.2.0".
    /// </summary>
    public class AppVersion
    {
        public string Version { get; set; }
    }

    public class AppVersionRequest
    {
        public AppVersion version { get; set; }
    }

    /// <summary>
    /// Whether the server still accepts the version, and whether a newer one is out.
    /// </summary>
    public class AppVersionResult
    {
        public bool UpdateRequired { get; set; }

        public bool UpdateAvailable { get; set; }
    }
}
