/*
 * Pairs a trait name and value with that value's share of a given total.
 */
namespace Dorrora.DairySireSearch.Models
{
    public class ICCChartModel
    {
        public ICCChartModel(string name, double value, double total)
        {
            TraitName = name;
            TraitValue = value;
            // This is a fraction, not a percent: value 25 and total 200 give 0.125. A total of 0
            // gives infinity, or NaN when the value is also 0.
            TraitPercentage = value / total;
        }
        public string TraitName { get; set; }
        public double TraitValue { get; set; }
        public double TraitPercentage { get; set; }
        public double TotalValue { get; set; }
    }
}
