namespace TaltaVex.Device.Core
{
    /// <summary>
    /// A language and country pair, such as sv and SE.
    /// </summary>
    public class Locale
    {
        /// <summary>The app's default locale: the texts' own language, Swedish in Sweden.</summary>
        public static readonly Locale Default = new Locale("sv", "SE");

        public Locale()
        {
        }

        public Locale(string languageCode, string countryCode)
        {
            LanguageCode = languageCode;
            CountryCode = countryCode;
        }

        public string LanguageCode { get; set; }

        public string CountryCode { get; set; }
    }

    /// <summary>
    /// Reads and sets the locale the app shows its texts in.
    /// </summary>
    public interface ILocaleSetter
    {
        Locale GetCurrentLocale();

        /// <summary>Sets the locale; <paramref name="save"/> keeps it for the next start.</summary>
        void SetLocale(Locale locale, bool save, bool reloadMainPage);
    }
}
