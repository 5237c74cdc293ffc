/*
 * Holds one Brown Swiss sire as a flat export row with no price columns. It has the same
 * properties as ExportAllTraitsBrownSwissModel apart from the three prices. It does not refer to
 * SettingsHelper, so every assigned value is kept, whatever the employee flag holds. The only
 * logic is in the setters for the names, casein fields and AAA, which trim surrounding whitespace,
 * so reading those properties returns the trimmed text.
 */
using System;
using System.ComponentModel.DataAnnotations;
using AutoMapper;
using Newtonsoft.Json;

namespace Dorrora.DairySireSearch.Models
{
    public class ExportAllTraitsBrownSwissWithoutPriceModel
    {
        /// <summary>
        /// NAABCode and BullKey are plain auto-properties and keep any surrounding whitespace.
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
                // Null passes through without throwing. "  Bull C " becomes "Bull C", and a value
                // of only spaces becomes an empty string rather than null.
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
        /// Each trait down to BBR is a nullable double, so a row can leave a trait empty instead of
        /// reporting 0.
        /// </summary>
        public double? LifetimeNetMerit { get; set; }
        public double? LifetimeNetMeritReliability { get; set; }
        public double? LifetimeCheeseMerit { get; set; }
        public double? LifetimeFluidMerit { get; set; }
        public double? GrazingMerit { get; set; }
        /// <summary>
        /// PPR stands where the Ayrshire rows have PTI.
        /// </summary>
        public double? PPR { get; set; }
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
        /// <summary>
        /// The calving ease traits, UdderComposite, Mobility and RearLegsRearView are Brown Swiss
        /// columns absent from the Ayrshire rows.
        /// </summary>
        public double? SireCalvingEase { get; set; }
        public double? SireCalvingEaseReliability { get; set; }
        public double? DaughterCalvingEase { get; set; }
        public double? PredictedTransmittingAbilityType { get; set; }
        public double? UdderComposite { get; set; }
        public double? Mobility { get; set; }
        public double? BodySizeComposite { get; set; }
        public double? Stature { get; set; }
        public double? Strength { get; set; }
        public double? DairyForm { get; set; }
        public double? RumpAngle { get; set; }
        public double? ThurlWidth { get; set; }
        public double? RearLegsSideView { get; set; }
        public double? RearLegsRearView { get; set; }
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
        /// Kept as text; this class does no date parsing.
        /// </summary>
        public string BirthDate { get; set; }
        public string Proof { get; set; }
        /// <summary>
        /// Nullable, so an unknown count stays null and not 0.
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
        /// Not trimmed, unlike the casein fields, so the value is exported exactly as assigned.
        /// </summary>
        public string RecessivesOrHaplotypes { get; set; }
        private string aaa;
        public string AAA
        {
            get { return aaa; }
            set
            {
                // Trimmed on assignment; a blank value becomes an empty string and null stays
                // null.
                aaa = value?.Trim();
            }
        }
        /// <summary>
        /// DMS and PedigreeLong are stored as given.
        /// </summary>
        public string DMS { get; set; }
        public string PedigreeLong { get; set; }
    }
}
