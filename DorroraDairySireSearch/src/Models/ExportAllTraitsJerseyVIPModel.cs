/*
 * Holds one sire row as a plain record of settable properties: text identifiers, nullable double
 * trait values, nullable int counts and some free-text fields. It has no methods beyond the
 * accessors. The name, casein and AAA setters trim what they receive, and a null value passes
 * through unchanged. The three price setters check SettingsHelper each time a value is assigned
 * and discard the value when the flag is false, so a caller has to read a price back to know it
 * was stored. No property depends on another, so they can be filled in any order.
 */
using Dorrora.DairySireSearch.Helpers;

namespace Dorrora.DairySireSearch.Models
{
    /// <summary>
    /// There is no constructor, so every property starts at its default: null for each string and
    /// each nullable number.
    /// </summary>
    public class ExportAllTraitsJerseyVIPModel
    {
        public string NAABCode { get; set; }
        public string BullKey { get; set; }

        /// <summary>
        /// Backing field for ShortName. Only the trimming setter below writes it, so it holds
        /// either null or a trimmed string.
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
                // The null-conditional call keeps a null input as null instead of throwing. "  abc
                // " is stored as "abc", and an all-space string becomes an empty string, not null.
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
                // Uses the same rule as ShortName: surrounding whitespace is removed and null
                // stays null.
                longName = value?.Trim();
            }
        }

        /// <summary>
        /// The trait values are nullable doubles, so a bull with no figure for a trait keeps null
        /// here rather than a 0 that would look like a real value.
        /// </summary>
        public double? ICC { get; set; }
        public double? CheeseMaximizer { get; set; }
        public double? Sustainability { get; set; }
        public double? Fertility { get; set; }
        public double? RobotComposite { get; set; }
        public double? LifetimeNetMerit { get; set; }
        public double? LifetimeNetMeritReliability { get; set; }
        public double? LifetimeCheeseMerit { get; set; }
        public double? LifetimeFluidMerit { get; set; }
        public double? GrazingMerit { get; set; }
        public double? JPI { get; set; }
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
        public double? PregCheckValue { get; set; }
        public double? PregCheckPlusValue { get; set; }
        public double? PregCheckPlusTwoValue { get; set; }
        public double? ExpectedFutureInbreeding { get; set; }
        public double? EarlyFirstCalving { get; set; }
        public double? MilkFever { get; set; }
        public double? CDCBDisplacedAbomasum { get; set; }
        public double? CDCBKetosis { get; set; }
        public double? CDCBMastitis { get; set; }
        public double? CDCBMetritis { get; set; }
        public double? CDCBRetainedPlacenta { get; set; }
        public double? BodyConditionScore { get; set; }
        public double? MilkingSpeed { get; set; }
        public double? MilkingTemperament { get; set; }
        public double? MastitisResistance { get; set; }
        public double? DairyWellnessProfitIndex { get; set; }
        public double? WellnessTraitIndex { get; set; }
        public double? CalfWellnessTraitIndex { get; set; }
        public double? PredictedTransmittingAbilityType { get; set; }
        public double? JerseyUdderIndex { get; set; }
        public double? BodySizeComposite { get; set; }
        public double? Stature { get; set; }
        public double? Strength { get; set; }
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
        public double? RearTeatRearView { get; set; }
        public double? RearTeatSideView { get; set; }
        public double? BBR { get; set; }
        /// <summary>
        /// BirthDate and Proof are raw strings with no parsing or trimming, so their format is
        /// whatever the caller assigns.
        /// </summary>
        public string BirthDate { get; set; }
        public string Proof { get; set; }
        /// <summary>
        /// The counts are nullable ints, so null (no count supplied) stays distinct from a count of
        /// zero.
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
                // Trimmed on assignment like the names. Null is kept as null.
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
        /// Unlike the casein fields around it, this setter does not trim, so any leading or
        /// trailing spaces are stored as given.
        /// </summary>
        public string RecessivesOrHaplotypes{ get; set; }

        private string conventionalPrice;
        public string ConventionalPrice
        {
            get
            {
                return conventionalPrice;
            }
            set
            {
                // The flag is read at assignment, not at read. When it is false, the incoming
                // value is dropped without error and the field keeps its earlier content, which is
                // null on a new object. A value stored while the flag was true stays readable even
                // if the flag later turns false. Prices are never trimmed.
                if (SettingsHelper.IsDorroraEmployee)
                {
                    conventionalPrice = value;
                }
            }
        }

        private string price501;
        public string Price501
        {
            get
            {
                return price501;
            }
            set
            {
                // Same gate as ConventionalPrice, checked again for this assignment, so the three
                // prices are accepted or dropped one by one.
                if (SettingsHelper.IsDorroraEmployee)
                {
                    price501 = value;
                }
            }
        }

        private string price601;
        public string Price601
        {
            get
            {
                return price601;
            }
            set
            {
                // Same per-assignment gate, so a value assigned while the flag is false leaves
                // this price at its previous value.
                if (SettingsHelper.IsDorroraEmployee)
                {
                    price601 = value;
                }
            }
        }

        private string aaa;
        public string AAA
        {
            get
            {
                return aaa;
            }
            set
            {
                // AAA follows the trimming rule of the names and casein fields.
                aaa = value?.Trim();
            }
        }
        /// <summary>
        /// DMS and PedigreeLong are stored exactly as assigned, with no trimming.
        /// </summary>
        public string DMS { get; set; }
        public string PedigreeLong { get; set; }

        /// <summary>
        /// VIP is a plain string with no gate and no trimming, unlike the prices above.
        /// </summary>
        public string VIP { get; set; }
    }
}
