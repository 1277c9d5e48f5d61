/*
 * Reads and writes the offline-mode switch in the settings storage under one fixed key. Reading
 * blocks until the storage's task completes, passing false along with the key.
 */
using TaltaVex.Device.Core.Storage;

namespace TaltaVex.Device.Services
{
    /// <summary>
    /// The app's own switches, kept in the settings.
    /// </summary>
    public class AppSettings
    {
        private const string EnableOfflineModeKey = "EnableOfflineMode";

        private readonly IStorage _settings;

        public AppSettings(Storage<SettingsItem> settings)
        {
            _settings = settings;
        }

        public bool GetEnableOfflineMode()
        {
            // GetAwaiter().GetResult() turns the asynchronous read into a blocking one, so the
            // calling thread waits for the storage to answer.
            return _settings.GetAsync(EnableOfflineModeKey, false).GetAwaiter().GetResult();
        }

        public void SetEnableOfflineMode(bool value)
        {
            _settings.SetValue(EnableOfflineModeKey, value);
        }
    }
}
