using System;
using System.Globalization;
using System.IO;
using Xamarin.Forms.Maps;

namespace TaltaVex.Host
{
    /// <summary>
    /// The host's settings, from the environment: TALTAVEX_API_URL (the web API, on this machine),
    /// TALTAVEX_DATA_DIR (the app's data folder), TALTAVEX_POSITION ("lat,lon") and TALTAVEX_SCAN
    /// (the code the camera reads).
    /// </summary>
    public class HostSettings
    {
        public string ApiUrl { get; set; } = Environment.GetEnvironmentVariable("TALTAVEX_API_URL") ?? "http://127.0.0.1:5080/api";

        public string DataDirectory { get; set; } = Environment.GetEnvironmentVariable("TALTAVEX_DATA_DIR")
            ?? Path.Combine(Path.GetTempPath(), "taltavex-host");

        public Position? Position { get; set; } = ParsePosition(Environment.GetEnvironmentVariable("TALTAVEX_POSITION"));

        public string ScanCode { get; set; } = Environment.GetEnvironmentVariable("TALTAVEX_SCAN");

        public static Position? ParsePosition(string text)
        {
            if (string.IsNullOrWhiteSpace(text))
                return null;
            var parts = text.Split(',');
            return new Position(double.Parse(parts[0], CultureInfo.InvariantCulture), double.Parse(parts[1], CultureInfo.InvariantCulture));
        }
    }
}
