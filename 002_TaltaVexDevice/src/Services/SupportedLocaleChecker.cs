using System.Globalization;
using System.Linq;
using TaltaVex.Device.AppResources;

namespace TaltaVex.Device.Services
{
    /// <summary>
    /// Tells the user when the phone's language is one the app has no texts for.
    /// </summary>
    public interface ISupportedLocaleChecker
    {
        void Check();
    }

    public class SupportedLocaleChecker : ISupportedLocaleChecker
    {
        public static readonly string[] SupportedLanguages = { "sv", "nb", "no", "da", "fi", "en", "de" };

        private readonly IUserDialogService _dialogs;

        public SupportedLocaleChecker(IUserDialogService dialogs)
        {
            _dialogs = dialogs;
        }

        public static bool IsSupported(CultureInfo culture)
        {
            return SupportedLanguages.Contains(culture.TwoLetterISOLanguageName);
        }

        public void Check()
        {
            if (!IsSupported(CultureInfo.CurrentUICulture))
                _dialogs.Alert(new AlertOptions { Message = LocalizationResources.UnsupportedLanguage });
        }
    }
}
