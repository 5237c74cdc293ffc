/*
 * Holds three decimal averages, LNMAvg, CMAvg and PPRAvg, with no behaviour of its own.
 */
namespace Dorrora.DairySireSearch.Models
{
    class BrownSwissAverages
    {
        public decimal LNMAvg { get; set; }
        public decimal CMAvg { get; set; }
        public decimal PPRAvg { get; set; }
    }
}
