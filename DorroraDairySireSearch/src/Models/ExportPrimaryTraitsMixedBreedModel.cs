/*
 * A property bag for one bull's primary traits, with a wider trait set than the Milking Shorthorn
 * model: ICC, URPI, URUI, three PregCheck values, several linear traits and BBR. Three string
 * setters trim their input and pass null through unchanged. Every numeric trait is a nullable
 * double, so a missing value stays null rather than becoming zero. It has no VIP member.
 */
using System;

namespace Dorrora.DairySireSearch.Models
{
    public class ExportPrimaryTraitsMixedBreedModel
    {
        private string shortName;
        private string longName;
        private string betaCasein;

        public string NAABCode { get; set; }
        public string BullKey { get; set; }

        public string ShortName
        {
            get { return this.shortName; }
            // Trimming happens on assignment, so the getter returns the already trimmed value: "
            // Ace" becomes "Ace", and null stays null.
            set { this.shortName = value?.Trim(); }
        }

        public string LongName
        {
            get { return this.longName; }
            set { this.longName = value?.Trim(); }
        }

        /// <summary>
        /// Most of these property names match string constants in MappingNames, such as Milk,
        /// UdderDepth and BBR.
        /// </summary>
        public double? ICC { get; set; }
        public double? LifetimeCheeseMerit { get; set; }
        public double? LifetimeNetMerit { get; set; }
        public double? URPI { get; set; }
        public double? Milk { get; set; }
        public double? Fat { get; set; }
        public double? FatPercent { get; set; }
        public double? Protein { get; set; }
        public double? ProteinPercent { get; set; }
        public double? CombinedFatAndProtein { get; set; }
        public double? ProductiveLife { get; set; }
        public double? SomaticCellScore { get; set; }
        public double? DaughterPregnancyRate { get; set; }
        public double? SireConceptionRate { get; set; }
        public double? PregCheckValue { get; set; }
        public double? PregCheckPlusValue { get; set; }
        public double? PregCheckPlusTwoValue { get; set; }
        public double? PredictedTransmittingAbilityType { get; set; }
        public double? URUI { get; set; }
        public double? Stature { get; set; }
        public double? UdderDepth { get; set; }
        public double? FrontTeatPlacement { get; set; }
        public double? TeatLength { get; set; }
        public double? RearTeatRearView { get; set; }
        public double? BodyConditionScore { get; set; }
        public double? MilkingSpeed { get; set; }
        public double? MastitisResistance { get; set; }
        public double? BBR { get; set; }

        public string BetaCasein
        {
            get { return this.betaCasein; }
            set { this.betaCasein = value?.Trim(); }
        }

        public string PedigreeLong { get; set; }
    }
}
