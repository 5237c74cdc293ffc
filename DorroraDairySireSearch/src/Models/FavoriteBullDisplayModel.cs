/*
 * Display data for a favourite bull, with trimmed names and a breed-country-registration string
 * derived from three fields.
 */
using System;

namespace Dorrora.DairySireSearch.Models
{
    public class FavoriteBullDisplayModel
    {
        private string shortName;
        private string longName;

        public string BullKey { get; set; }
        public string NAABCode { get; set; }
        public string Breed { get; set; }
        public string Country { get; set; }
        public string RegistrationNumber { get; set; }
        public string ShortName
        {
            get { return shortName; }
            // Unlike the export models, this setter turns null into an empty string, so once it
            // has run the getter never returns null.
            set { shortName = value == null ? string.Empty : value.Trim(); }
        }
        public string LongName
        {
            get { return longName; }
            set { longName = value == null ? string.Empty : value.Trim(); }
        }
        public string BreedCountryRegistration
        {
            // Plain concatenation with no separator: Breed "HO", Country "USA" and
            // RegistrationNumber "123" give "HOUSA123", and a null part adds nothing.
            get => Breed + Country + RegistrationNumber;
        }
        public bool IsVIP { get; set; }
    }
}
