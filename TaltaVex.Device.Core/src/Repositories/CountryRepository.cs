/*
 * Holds a fixed in-memory table of three countries, each paired with a language code, and looks
 * entries up by language or by country id.
 */
using System.Collections.Generic;
using System.Linq;
using TaltaVex.Device.Core.Model;

namespace TaltaVex.Device.Core.Repositories
{
    public class CountryRepository
    {
        private readonly List<Country> _countries;

        public CountryRepository()
        {
            _countries = new List<Country>();

            var sweden = new Country { CountryId = "se", LanguageId = "sv"};
            var norway = new Country { CountryId = "no", LanguageId = "no"};
            var denmark = new Country { CountryId = "dk", LanguageId = "da"};

            _countries.Add(sweden);
            _countries.Add(norway);
            _countries.Add(denmark);
        }

        public Country ReadByLanguage(string languageId)
        {
            // A language other than sv, no or da gives null.
            return _countries.FirstOrDefault(c => c.LanguageId == languageId);
        }

        public string ReadPriceTypeByCountry(string countryId)
        {
            // An unknown country id leaves FirstOrDefault with null, so reading PriceType throws
            // NullReferenceException.
            return _countries.FirstOrDefault(c => c.CountryId == countryId).PriceType;
        }
    }
}
