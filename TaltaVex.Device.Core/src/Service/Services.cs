using System.Collections.Generic;
using System.Threading.Tasks;

namespace TaltaVex.Device.Core.Service
{
    /// <summary>
    /// Values that describe the running app, such as its version and environment.
    /// </summary>
    public interface IApplication
    {
        IDictionary<string, string> Configurations { get; }
    }

    public class ApplicationConfiguration : IApplication
    {
        public IDictionary<string, string> Configurations { get; } = new Dictionary<string, string>();
    }

    /// <summary>
    /// Named values that other parts depend on, such as the day that stock figures are for.
    /// </summary>
    public interface IDependencyService
    {
        void Register<T>(string name, T value);
    }

    public class DependencyService : IDependencyService
    {
        private readonly Dictionary<string, object> _values = new Dictionary<string, object>();

        public void Register<T>(string name, T value)
        {
            lock (_values)
            {
                _values[name] = value;
            }
        }
    }

    /// <summary>
    /// The locale the user chose, kept in the settings.
    /// </summary>
    public interface ISettingsRepository
    {
        Task<Locale> GetLocaleAsync();
    }

    /// <summary>
    /// Switches the texts to a language and country.
    /// </summary>
    public interface ILocalizationService
    {
        void SetLocalization(string languageCode, string countryCode);
    }
}
