using System.Globalization;
using System.Linq;
using TaltaVex.Device.Views;
using Xamarin.Forms;

namespace TaltaVex.Device.Services
{
    /// <summary>
    /// Asks the user for a language when the phone's language is one the app has no texts for.
    /// </summary>
    public interface ISupportedLocaleChecker
    {
        void Check();
    }

    public class SupportedLocaleChecker : ISupportedLocaleChecker
    {
        public static readonly string[] SupportedLanguages = { "sv", "nb", "no", "da", "fi", "en", "de" };

        private readonly CultureInfo _deviceCulture;

        /// <summary>
        /// The phone's language is read when the checker is made, before the app sets its own.
        /// </summary>
        public SupportedLocaleChecker()
        {
            _deviceCulture = CultureInfo.CurrentUICulture;
        }

        public static bool IsSupported(CultureInfo culture)
        {
            return SupportedLanguages.Contains(culture.TwoLetterISOLanguageName);
        }

        public void Check()
        {
            if (!IsSupported(_deviceCulture))
                Application.Current.MainPage = new NavigationPage(new UnsupportedLanguageView());
        }
    }
}
