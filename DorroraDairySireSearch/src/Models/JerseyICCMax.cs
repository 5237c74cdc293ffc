/*
 * Holds four decimal maximum values for Jersey ICC figures, all zero until set.
 */
namespace Dorrora.DairySireSearch.Models
{
    public class JerseyICCMax
    {
        public decimal ICCMax { get; set; }
        public decimal SustainabilityMax { get; set; }
        public decimal FertilityMax { get; set; }
        public decimal CheeseMaximizerMax { get; set; }
    }
}
