using System;
using System.Globalization;

namespace Dorrora.DairySireSearch.Models
{
    /// <summary>
    /// A bull as one row of the bull list grids. It carries the whole bull, so every trait column
    /// maps by the bull's own property name; the members below are the columns the grid names
    /// differently or works out for display.
    /// </summary>
    public class BullListDisplayModel : Bull
    {
        /// <summary>
        /// The value of the index the list was opened with (the grid's IndexValue column).
        /// </summary>
        public double? IndexValue { get; set; }

        public bool? IsVIP { get; set; }

        public string VIP { get; set; }

        static readonly CultureInfo UsDollars = CultureInfo.CreateSpecificCulture("en-US");

        public string FormattedRetailPrice
        {
            get => RetailPrice.HasValue ? RetailPrice.Value.ToString("C0", UsDollars) : string.Empty;
        }

        /// <summary>
        /// Both sexed prices in one cell, 501 first; a missing price adds nothing.
        /// </summary>
        public string SexSemenPriceCombined
        {
            get
            {
                string price501 = RetailPrice501.HasValue ? "501: " + RetailPrice501.Value.ToString("C0", UsDollars) : string.Empty;
                string price601 = RetailPrice601.HasValue ? "601: " + RetailPrice601.Value.ToString("C0", UsDollars) : string.Empty;
                return (price501 + (price501 != string.Empty && price601 != string.Empty ? " | " : string.Empty) + price601);
            }
        }

        public string GenChoiceAvailability
        {
            get => AvailabilityStatus;
        }

        public double? DairyWellnessProfit { get => DairyWellnessProfitIndex; }
        public double? WellnessTrait { get => WellnessTraitIndex; }
        public double? CalfWellnessTrait { get => CalfWellnessTraitIndex; }
        public double? PTAT { get => PredictedTransmittingAbilityType; }
        public double? JUI { get => JerseyUdderIndex; }
        public double? PregCheck { get => PregCheckValue; }
        public double? PregCheckPlus { get => PregCheckPlusValue; }
        public double? PregCheckPlusTwo { get => PregCheckPlusTwoValue; }
    }
}
