/*
 * Holds four decimal maximum values for Holstein ICC figures, all zero until set.
 */
namespace Dorrora.DairySireSearch.Models
{
    public class HolsteinICCMax
    {
        public decimal ICCMax { get; set; }
        public decimal SustainabilityMax { get; set; }
        public decimal FertilityMax { get; set; }
        public decimal ProductionMax { get; set; }
    }
}
