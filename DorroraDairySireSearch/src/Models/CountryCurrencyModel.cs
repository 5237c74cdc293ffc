using System.Globalization;

namespace Dorrora.DairySireSearch.Models
{
    /// <summary>
    /// A currency code and name paired with the culture that formats its amounts.
    /// </summary>
    public class CountryCurrencyModel
    {
        public CultureInfo Culture { get; set; }
        public string CurrencyCode { get; set; }
        public string CurrencyName { get; set; }
    }
}
