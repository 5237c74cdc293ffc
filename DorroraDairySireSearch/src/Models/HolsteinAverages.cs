/*
 * Holds three decimal average values for Holstein, each zero until set.
 */
namespace Dorrora.DairySireSearch.Models
{
    class HolsteinAverages
    {
        public decimal ICCAvg { get; set; }
        public decimal LNMAvg { get; set; }
        public decimal TPIAvg { get; set; }
    }
}
