/*
 * Holds one Brown Swiss sire as a flat export row. Compared with the without-price rows, it adds
 * three price strings whose setters read SettingsHelper.IsDorroraEmployee each time they run.
 * Names, casein fields and AAA trim surrounding whitespace on assignment, and numeric traits are
 * nullable. Because the flag is read inside each setter, it must already hold the intended value
 * before the row is filled. Changing the flag afterwards neither brings back prices that were
 * dropped nor removes prices already stored.
 */
using System;
using System.ComponentModel.DataAnnotations;
using AutoMapper;
using Dorrora.DairySireSearch.Helpers;
using Newtonsoft.Json;

namespace Dorrora.DairySireSearch.Models
{
    /// <summary>
    /// Brown Swiss export row that includes price columns. Prices are kept only when
    /// SettingsHelper.IsDorroraEmployee is true at the moment each price is assigned. Everyone
    /// else gets the same row with the price properties left null.
    /// </summary>
    public class ExportAllTraitsBrownSwissModel
    {
        /// <summary>
        /// NAABCode and BullKey are stored as assigned, with no trimming.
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
                // Null passes through without throwing. "  Bull B " becomes "Bull B", and a value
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
                // Trimmed exactly like ShortName.
                longName = value?.Trim();
            }
        }
        /// <summary>
        /// Each trait down to BBR is a nullable double, so an empty trait stays null rather than 0.
        /// </summary>
        public double? LifetimeNetMerit { get; set; }
        public double? LifetimeNetMeritReliability { get; set; }
        public double? LifetimeCheeseMerit { get; set; }
        public double? LifetimeFluidMerit { get; set; }
        public double? GrazingMerit { get; set; }
        /// <summary>
        /// PPR sits where the Ayrshire rows carry PTI.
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
        /// The calving ease traits, UdderComposite, Mobility and RearLegsRearView appear in the
        /// Brown Swiss rows but not in the Ayrshire ones.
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
        /// Kept as text; no date parsing happens in this class.
        /// </summary>
        public string BirthDate { get; set; }
        public string Proof { get; set; }
        /// <summary>
        /// Nullable, so an unknown count is null and not 0.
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
        /// Stored as assigned, without the trimming used by the casein fields.
        /// </summary>
        public string RecessivesOrHaplotypes { get; set; }

        /// <summary>
        /// Backing field for ConventionalPrice. It starts as null and changes only when the gated
        /// setter accepts a value.
        /// </summary>
        private string conventionalPrice;
        public string ConventionalPrice
        {
            get { return conventionalPrice; }
            set
            {
                // When the flag is false, the assignment is dropped silently, with no exception,
                // and the field keeps its earlier value. The getter is not gated, so it returns
                // whatever was stored.
                if (SettingsHelper.IsDorroraEmployee)
                {
                    // Prices are stored as given, without trimming, unlike the name and casein
                    // strings.
                    conventionalPrice = value;
                }
            }
        }
        /// <summary>
        /// Backing field for Price501, gated the same way as conventionalPrice.
        /// </summary>
        private string price501;
        public string Price501
        {
            get { return price501; }
            set
            {
                // The flag is read again here, so each price follows its value at the moment of
                // its own assignment.
                if (SettingsHelper.IsDorroraEmployee)
                {
                    price501 = value;
                }
            }
        }
        private string price601;
        public string Price601
        {
            get { return price601; }
            set
            {
                // The same gate as the other two prices. If the flag is false, Price601 reads back
                // null on a fresh row.
                if (SettingsHelper.IsDorroraEmployee)
                {
                    price601 = value;
                }
            }
        }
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
    }
}
