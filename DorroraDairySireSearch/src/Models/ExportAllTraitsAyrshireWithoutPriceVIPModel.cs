/*
 * Describes the same Ayrshire export row as ExportAllTraitsAyrshireWithoutPriceModel, with
 * identical property names and types and one extra VIP string at the end. Names, casein fields and
 * AAA trim surrounding whitespace in their setters, and every other value is stored as assigned.
 * There are no price columns and no dependence on any setting, so each assigned value is kept.
 */
using System;
using System.ComponentModel.DataAnnotations;
using AutoMapper;
using Newtonsoft.Json;

namespace Dorrora.DairySireSearch.Models
{
    public class ExportAllTraitsAyrshireWithoutPriceVIPModel
    {
        /// <summary>
        /// NAABCode and BullKey are plain auto-properties; unlike ShortName, they keep any
        /// surrounding whitespace.
        /// </summary>
        public string NAABCode { get; set; }
        public string BullKey { get; set; }
        /// <summary>
        /// Backing field written only by the ShortName setter, so it holds trimmed text or null.
        /// </summary>
        private string shortName;
        public string ShortName
        {
            get
            {
                return shortName;
            }
            set
            {
                // Null passes through untouched. "  Bull A " is stored as "Bull A", and a value
                // made only of spaces becomes an empty string.
                shortName = value?.Trim();
            }
        }
        private string longName;
        public string LongName
        {
            get
            {
                return longName;
            }
            set
            {
                // Trimmed the same way as ShortName.
                longName = value?.Trim();
            }
        }
        /// <summary>
        /// Each trait down to BBR is a nullable double, so a missing value stays null rather than
        /// defaulting to 0.
        /// </summary>
        public double? LifetimeNetMerit { get; set; }
        public double? LifetimeNetMeritReliability { get; set; }
        public double? LifetimeCheeseMerit { get; set; }
        public double? LifetimeFluidMerit { get; set; }
        public double? GrazingMerit { get; set; }
        /// <summary>
        /// PTI sits where the Brown Swiss rows carry PPR.
        /// </summary>
        public double? PTI { get; set; }
        public double? Milk { get; set; }
        public double? Fat { get; set; }
        public double? FatPercent { get; set; }
        public double? Protein { get; set; }
        public double? ProteinPercent { get; set; }
        public double? CombinedFatAndProtein { get; set; }
        public double? ProductiveLife { get; set; }
        public double? CowLivability { get; set; }
        public double? HeiferLivability { get; set; }
        public double? SomaticCellScore { get; set; }
        public double? DaughterPregnancyRate { get; set; }
        public double? CowConceptionRate { get; set; }
        public double? HeiferConceptionRate { get; set; }
        public double? SireConceptionRate { get; set; }
        public double? ExpectedFutureInbreeding { get; set; }
        public double? EarlyFirstCalving { get; set; }
        public double? BodyConditionScore { get; set; }
        public double? MilkingSpeed { get; set; }
        public double? MilkingTemperament { get; set; }
        public double? MastitisResistance { get; set; }
        public double? PredictedTransmittingAbilityType { get; set; }
        public double? BodySizeComposite { get; set; }
        public double? Stature { get; set; }
        public double? Strength { get; set; }
        public double? BodyDepth { get; set; }
        public double? DairyForm { get; set; }
        public double? RumpAngle { get; set; }
        public double? ThurlWidth { get; set; }
        public double? RearLegsSideView { get; set; }
        public double? FootAngle { get; set; }
        public double? ForeUdderAttachement { get; set; }
        public double? RearUdderHeight { get; set; }
        public double? RearUdderWidth { get; set; }
        public double? UdderCleft { get; set; }
        public double? UdderDepth { get; set; }
        public double? FrontTeatPlacement { get; set; }
        public double? TeatLength { get; set; }
        public double? BBR { get; set; }
        /// <summary>
        /// Held as a string, so no date parsing or validation happens here.
        /// </summary>
        public string BirthDate { get; set; }
        public string Proof { get; set; }
        /// <summary>
        /// Nullable counts, so an unknown count is null and not 0.
        /// </summary>
        public int? NumberOfDaughters { get; set; }
        public int? NumberOfHerds { get; set; }
        private string betaCasein;
        public string BetaCasein
        {
            get
            {
                return betaCasein;
            }
            set
            {
                // Trimmed on assignment; null stays null.
                betaCasein = value?.Trim();
            }
        }
        private string kappaCasein;
        public string KappaCasein
        {
            get
            {
                return kappaCasein;
            }
            set
            {
                kappaCasein = value?.Trim();
            }
        }
        /// <summary>
        /// Not trimmed, unlike the casein fields before it; the value reaches the export exactly as
        /// assigned.
        /// </summary>
        public string RecessivesOrHaplotypes { get; set; }
        private string aaa;
        public string AAA
        {
            get { return aaa; }
            set
            {
                // Trimmed on assignment; null stays null.
                aaa = value?.Trim();
            }
        }
        /// <summary>
        /// DMS and PedigreeLong are stored as given.
        /// </summary>
        public string DMS { get; set; }
        public string PedigreeLong { get; set; }
        /// <summary>
        /// This is the only property this class adds to the Ayrshire row; it is a plain string with
        /// no trimming or check.
        /// </summary>
        public string VIP { get; set; }
    }
}
