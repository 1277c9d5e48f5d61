/*
 * Exposes one shared LocalizationResources instance through an instance property, so XAML can bind
 * to localized texts through any LocalizedStrings object.
 */
using TaltaVex.Device.AppResources;

namespace TaltaVex.Device.Resources
{
    public class LocalizedStrings
    {
        private static readonly LocalizationResources _localizedResources = new LocalizationResources();

        public LocalizationResources LocalizationResources
        {
            get { return _localizedResources; }
        }
    }
}
