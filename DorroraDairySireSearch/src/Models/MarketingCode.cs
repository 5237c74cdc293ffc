/*
 * Holds two marketing code constants as strings rather than numbers.
 */
namespace Dorrora.DairySireSearch.Models
{
    public class MarketingCode
    {
        public const string FiveHundredOne = "501";
        public const string SixHundredOne = "601";
    }
}
