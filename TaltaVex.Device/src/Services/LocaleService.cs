using System.Globalization;
using System.Threading.Tasks;
using TaltaVex.Device.AppResources;
using TaltaVex.Device.Core;
using TaltaVex.Device.Core.Service;
using TaltaVex.Device.Core.Storage;
using TaltaVex.Device.Views;
using Autofac;
using Xamarin.Forms;

namespace TaltaVex.Device.Services
{
    /// <summary>
    /// The locale the texts are shown in, kept in the settings between starts.
    /// </summary>
    public class LocaleService : ILocaleSetter, ISettingsRepository, ILocalizationService
    {
        public const string LocaleKey = "Locale";

        private readonly IStorage _settings;
        private Locale _current;

        public LocaleService(Storage<SettingsItem> settings)
        {
            _settings = settings;
        }

        /// <summary>
        /// The locale in effect: on first read, the one kept from before, which is then applied.
        /// </summary>
        public Locale GetCurrentLocale()
        {
            if (_current == null)
            {
                _current = _settings.GetValue<Locale>(LocaleKey);
                if (_current?.LanguageCode != null && _current.CountryCode != null)
                    SetLocalization(_current.LanguageCode, _current.CountryCode);
            }
            return _current;
        }

        /// <summary>
        /// <paramref name="reloadMainPage"/> builds the root page again, in the new language.
        /// </summary>
        public void SetLocale(Locale locale, bool save, bool reloadMainPage)
        {
            _current = locale;
            if (save)
                _settings.SetValue(LocaleKey, locale);
            SetLocalization(locale.LanguageCode, locale.CountryCode);
            if (reloadMainPage)
                Application.Current.MainPage = AppContainer.Container.Resolve<RootView>();
        }

        public Task<Locale> GetLocaleAsync()
        {
            return _settings.GetAsync<Locale>(LocaleKey);
        }

        /// <summary>
        /// The culture of every thread. A thread's own culture flows with async calls, and is
        /// undone when the handler that set it, such as the language page's, returns.
        /// </summary>
        public void SetLocalization(string languageCode, string countryCode)
        {
            var culture = new CultureInfo(languageCode + "-" + countryCode);
            LocalizationResources.Culture = culture;
            CultureInfo.DefaultThreadCurrentCulture = culture;
            CultureInfo.DefaultThreadCurrentUICulture = culture;
        }
    }
}
