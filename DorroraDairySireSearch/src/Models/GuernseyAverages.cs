/*
 * Holds three decimal average values for Guernsey, each zero until set.
 */
namespace Dorrora.DairySireSearch.Models
{
    class GuernseyAverages
    {
        public decimal LNMAvg{ get; set; }
        public decimal CMAvg { get; set; }
        public decimal PTIAvg { get; set; }
    }
}
