namespace Dorrora.DairySireSearch.Models
{
    /// <summary>
    /// The lowest and highest value of one trait across the bulls FilterService last filtered.
    /// </summary>
    public class BullTraitMinMax
    {
        public BullTraitMinMax(string trait, double minValue, double maxValue)
        {
            Trait = trait;
            MinValue = minValue;
            MaxValue = maxValue;
        }

        public string Trait { get; private set; }
        public double MinValue { get; private set; }
        public double MaxValue { get; private set; }
    }
}
