/*
 * Holds a country's name, locale code and flag icon as plain get/set properties. It does no
 * validation and raises no change notifications.
 */
namespace TaltaVex.Device.Model
{
    public class LocaleCountryInfo
    {
        private string _name;
        private string _localeCode;

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public string LocaleCode
        {
            get { return _localeCode; }
            set { _localeCode = value; }
        }

        public string FlagIcon
        {
            get { return _flagIcon; }
            set { _flagIcon = value; }
        }

        private string _flagIcon;
    }
}
