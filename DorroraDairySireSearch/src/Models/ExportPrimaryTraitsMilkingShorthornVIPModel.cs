/*
 * A plain property bag for one bull's primary traits: identifiers, two trimmed names, nullable
 * trait values, a trimmed beta casein string, a pedigree string and a VIP string. Its only logic
 * is trimming in three setters. Nullable doubles let an absent trait stay null instead of reading
 * as zero.
 */
using System;

namespace Dorrora.DairySireSearch.Models
{
    public class ExportPrimaryTraitsMilkingShorthornVIPModel
    {
        private string shortName;
        private string longName;
        private string betaCasein;

        public string NAABCode { get; set; }

        public string BullKey { get; set; }

        public string ShortName
        {
            get { return this.shortName; }
            // The null-conditional keeps null as null and strips outer whitespace otherwise, so "
            // Star " is stored as "Star"; LongName and BetaCasein follow the same rule.
            set { this.shortName = value?.Trim(); }
        }

        public string LongName
        {
            get { return this.longName; }
            set { this.longName = value?.Trim(); }
        }

        public double? LifetimeNetMerit { get; set; }

        public double? LifetimeCheeseMerit { get; set; }

        public double? PPR { get; set; }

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

        public double? PredictedTransmittingAbilityType { get; set; }

        public double? UdderComposite { get; set; }

        public double? FeetAndLegComposite { get; set; }

        public double? Stature { get; set; }

        public double? TeatLength { get; set; }

        public string BetaCasein
        {
            get { return this.betaCasein; }
            set { this.betaCasein = value?.Trim(); }
        }

        public string PedigreeLong { get; set; }
        /// <summary>
        /// VIP is held as free text, not as a flag, and unlike the names it is stored untrimmed.
        /// </summary>
        public string VIP { get; set; }
    }
}
