/*
 * Describes the same Brown Swiss export row as ExportAllTraitsBrownSwissModel, with an extra VIP
 * string at the end. The three price setters keep a value only when
 * SettingsHelper.IsDorroraEmployee is true at the moment of assignment. Otherwise they drop it
 * silently, so those fields stay null on a new row. The flag must already be set before the row is
 * populated, because prices already stored or already dropped are not revisited. Names, casein
 * fields and AAA trim surrounding whitespace on assignment.
 */
using System;
using System.ComponentModel.DataAnnotations;
using AutoMapper;
using Dorrora.DairySireSearch.Helpers;
using Newtonsoft.Json;

namespace Dorrora.DairySireSearch.Models
{
    public class ExportAllTraitsBrownSwissVIPModel
    {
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
                // Null passes through untouched. "  Bull B " is stored as "Bull B", and a value of
                // only spaces becomes an empty string.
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
        /// Every trait down to BBR is nullable, so an absent value stays null rather than 0.
        /// </summary>
        public double? LifetimeNetMerit { get; set; }
        public double? LifetimeNetMeritReliability { get; set; }
        public double? LifetimeCheeseMerit { get; set; }
        public double? LifetimeFluidMerit { get; set; }
        public double? GrazingMerit { get; set; }
        /// <summary>
        /// PPR takes the place of the Ayrshire rows' PTI.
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
        /// The calving ease traits and the UdderComposite, Mobility and RearLegsRearView traits are
        /// specific to the Brown Swiss rows.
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
        /// Kept as text, with no date parsing or validation.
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
        /// Stored exactly as assigned, without trimming.
        /// </summary>
        public string RecessivesOrHaplotypes { get; set; }

        /// <summary>
        /// Starts as null and changes only when the gated setter below accepts a value.
        /// </summary>
        private string conventionalPrice;
        public string ConventionalPrice
        {
            get { return conventionalPrice; }
            set
            {
                // When the flag is false, the assignment is ignored without any exception. The
                // getter is ungated, so it returns the earlier value, which is null on a fresh
                // row.
                if (SettingsHelper.IsDorroraEmployee)
                {
                    // Stored as given; prices are not trimmed.
                    conventionalPrice = value;
                }
            }
        }
        private string price501;
        public string Price501
        {
            get { return price501; }
            set
            {
                // The flag is read again for this property, so each price reflects its value at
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
                // The same gate as ConventionalPrice and Price501.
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
        /// <summary>
        /// This is the only property added to ExportAllTraitsBrownSwissModel; it is a plain string
        /// with no gate or trimming.
        /// </summary>
        public string VIP { get; set; }
    }
}
