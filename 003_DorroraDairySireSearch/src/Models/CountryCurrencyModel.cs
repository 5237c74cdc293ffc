using System.Globalization;

namespace Dorrora.DairySireSearch.Models
{
    /// <summary>
    /// A currency offered on the proposal, with the culture that formats it.
    /// </summary>
    public class CountryCurrencyModel
    {
        public CultureInfo Culture { get; set; }
        public string CurrencyCode { get; set; }
        public string CurrencyName { get; set; }
    }
}
