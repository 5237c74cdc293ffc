/*
 * Holds one row of sire data as a mutable object with no constructor or methods: identifier
 * strings, nullable double trait values, nullable int counts and text fields. Compared with the
 * Milking Shorthorn models, it carries extra traits such as ICC, the PregCheck values, the CDCB
 * health traits and the rear teat views. It has no PPR, Mobility, UdderComposite,
 * FeetAndLegComposite, BodyDepth or RearLegsRearView properties. The names, casein values and AAA
 * are trimmed when set, while all other properties keep exactly what they are given and none is
 * validated.
 */
using System;

namespace Dorrora.DairySireSearch.Models
{
    public class ExportAllTraitsMixedBreedWithoutPriceModel
    {
        public string NAABCode { get; set; }
        public string BullKey { get; set; }

        private string shortName;
        public string ShortName
        {
            get
            {
                return shortName;
            }

            set
            {
                // value?.Trim() leaves a null input as null, so an unset name and an assigned null
                // look the same; ' X ' becomes 'X'.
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
                longName = value?.Trim();
            }
        }
        /// <summary>
        /// Every trait is a nullable double, so a missing trait stays null and is not confused with
        /// a real value of 0.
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
        public double? URPI { get; set; }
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
        /// <summary>
        /// The three PregCheck values are independent properties; nothing ties one to another or
        /// derives any of them.
        /// </summary>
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
        public double? PredictedTransmittingAbilityType { get; set; }
        public double? URUI { get; set; }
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
        /// BirthDate and Proof are held as text, so no date parsing or format check happens here.
        /// </summary>
        public string BirthDate { get; set; }
        public string Proof { get; set; }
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
                // Casein inputs are trimmed but keep their case and inner characters, so ' xY ' is
                // stored as 'xY'.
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
                aaa = value?.Trim();
            }
        }

        /// <summary>
        /// DMS and PedigreeLong are stored as given, with no trimming, so leading or trailing
        /// whitespace in the source text is kept.
        /// </summary>
        public string DMS { get; set; }
        public string PedigreeLong { get; set; }
    }
}
