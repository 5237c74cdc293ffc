/*
 * Holds three decimal average values for Milking Shorthorn, each zero until set.
 */
namespace Dorrora.DairySireSearch.Models
{
    class MilkingShorthornAverages
    {
        public decimal LNMAvg { get; set; }
        public decimal CMAvg { get; set; }
        public decimal PPRAvg { get; set; }
    }
}
