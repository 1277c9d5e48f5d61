using System;
using System.Globalization;
using System.IO;
using Xamarin.Forms.Maps;

namespace TaltaVex.Host
{
    /// <summary>
    /// The host's settings, from the environment: TALTAVEX_API_URL (the web API, on this machine),
    /// TALTAVEX_DATA_DIR (the app's data folder), TALTAVEX_POSITION ("lat,lon"), TALTAVEX_SCAN
    /// (the code the camera reads), TALTAVEX_LANGUAGE (the device's language, as "fr-FR"; Swedish by default),
    /// TALTAVEX_APP_VERSION and TALTAVEX_APP_BUILD (the installed app's version and build), and
    /// TALTAVEX_SERVICE_PHONE and TALTAVEX_SERVICE_MAIL (the customer service contacts the app is
    /// set up with), and TALTAVEX_OPEN_LINK (a link that the device opens in the app at its start,
    /// such as a shared wish list's).
    /// </summary>
    public class HostSettings
    {
        public string ApiUrl { get; set; } = Environment.GetEnvironmentVariable("TALTAVEX_API_URL") ?? "http://127.0.0.1:5080/api";

        public string DataDirectory { get; set; } = Environment.GetEnvironmentVariable("TALTAVEX_DATA_DIR")
            ?? Path.Combine(Path.GetTempPath(), "taltavex-host");

        public Position? Position { get; set; } = ParsePosition(Environment.GetEnvironmentVariable("TALTAVEX_POSITION"));

        public string ScanCode { get; set; } = Environment.GetEnvironmentVariable("TALTAVEX_SCAN");

        public string Language { get; set; } = Environment.GetEnvironmentVariable("TALTAVEX_LANGUAGE") ?? "sv-SE";

        public string AppVersion { get; set; } = Environment.GetEnvironmentVariable("TALTAVEX_APP_VERSION") ?? "1.1.0";

        public string AppBuild { get; set; } = Environment.GetEnvironmentVariable("TALTAVEX_APP_BUILD") ?? "1100";

        public string ServicePhone { get; set; } = Environment.GetEnvironmentVariable("TALTAVEX_SERVICE_PHONE") ?? "020-123 45 67";

        public string ServiceMail { get; set; } = Environment.GetEnvironmentVariable("TALTAVEX_SERVICE_MAIL") ?? "kundservice@taltavex.example";

        public string OpenLink { get; set; } = Environment.GetEnvironmentVariable("TALTAVEX_OPEN_LINK");

        public static Position? ParsePosition(string text)
        {
            if (string.IsNullOrWhiteSpace(text))
                return null;
            var parts = text.Split(',');
            return new Position(double.Parse(parts[0], CultureInfo.InvariantCulture), double.Parse(parts[1], CultureInfo.InvariantCulture));
        }
    }
}
