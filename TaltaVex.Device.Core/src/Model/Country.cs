/*
 * Holds a country's id, language id and price type.
 */
namespace TaltaVex.Device.Core.Model
{
    public class Country
    {
        public string CountryId { get; set; }

        public string LanguageId { get; set; }

        public string PriceType { get; set; }
    }
}
