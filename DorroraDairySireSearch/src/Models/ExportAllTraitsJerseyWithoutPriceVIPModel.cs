/*
 * Holds one sire row with the same members as ExportAllTraitsJerseyWithoutPriceModel plus a
 * trailing VIP string. It has no price properties, so its setters never consult SettingsHelper.
 * The class consists only of property accessors. The names, the casein fields and AAA are trimmed
 * as they are assigned, with null kept as null, and every other value is stored unchanged. Because
 * no property reads another, the fill order does not matter.
 */
using Dorrora.DairySireSearch.Helpers;

namespace Dorrora.DairySireSearch.Models
{
    /// <summary>
    /// Without a constructor, every property is null until a caller assigns it.
    /// </summary>
    public class ExportAllTraitsJerseyWithoutPriceVIPModel
    {
        public string NAABCode { get; set; }
        public string BullKey { get; set; }

        /// <summary>
        /// Only ShortName's setter writes this field, so it never holds untrimmed text.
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
                // A null input stays null because of the null-conditional call. " abc " is stored
                // as "abc", and "   " is stored as an empty string.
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
                // LongName is trimmed by the same rule as ShortName.
                longName = value?.Trim();
            }
        }

        /// <summary>
        /// Trait figures are nullable doubles, so an absent value remains null rather than
        /// defaulting to 0.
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
        /// Kept as plain strings. Neither the birth date nor the proof text is parsed or trimmed
        /// here.
        /// </summary>
        public string BirthDate { get; set; }
        public string Proof { get; set; }
        /// <summary>
        /// Nullable ints let "no count supplied" (null) stay distinct from zero daughters or herds.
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
                // Trimmed on assignment. Null passes through unchanged.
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
        /// This one is not trimmed, unlike the casein fields, so padding is stored as given.
        /// </summary>
        public string RecessivesOrHaplotypes { get; set; }
        
        private string aaa;
        public string AAA
        {
            get
            {
                return aaa;
            }
            set
            {
                // AAA is trimmed like the names and casein fields. Whitespace-only input becomes
                // an empty string.
                aaa = value?.Trim();
            }
        }
        /// <summary>
        /// DMS and PedigreeLong store the assigned text exactly, without trimming.
        /// </summary>
        public string DMS { get; set; }
        public string PedigreeLong { get; set; }

        /// <summary>
        /// VIP is the one member this class adds over ExportAllTraitsJerseyWithoutPriceModel. It is
        /// an ungated, untrimmed string.
        /// </summary>
        public string VIP { get; set; }
    }
}
