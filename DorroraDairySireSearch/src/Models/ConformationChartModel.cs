using System;
using Dorrora.DairySireSearch.Helpers;

namespace Dorrora.DairySireSearch.Models
{
    /// <summary>
    /// One linear trait of the conformation chart: its name, its value rounded to the given number
    /// of decimals, and the word describing that side of the scale.
    /// </summary>
    public class ConformationChartModel
    {
        public ConformationChartModel(string traitName, double? traitValue, string traitValueText, int numberOfDecimals)
        {
            TraitName = traitName;
            // A missing value is drawn as 0 and shown as "N/A" in the formatted string.
            TraitValue = Math.Round(traitValue.GetValueOrDefault(), numberOfDecimals);
            TraitValueAsFormattedString = TraitValueAdjustor.AdjustValueToReflectNumberOfDecimals(traitValue, numberOfDecimals) ?? "N/A";
            TraitValueText = traitValueText;
        }

        public string TraitName { get; set; }
        public double TraitValue { get; set; }
        public string TraitValueAsFormattedString { get; set; }
        public string TraitValueText { get; set; }

        public string ValuePlusTraitValueText
        {
            get { return TraitValueAsFormattedString + " " + TraitValueText; }
        }
    }
}
