/*
 * Holds one Holstein row with a wider trait set than the Guernsey models: extra index, feed,
 * health-event, wellness, calving-ease and teat placement members. It has TPI where those models
 * have PTI, and RHA where they have BBR. Names, caseins and AAA are trimmed by their setters. The
 * three prices are stored only when SettingsHelper's employee flag is true at assignment time;
 * otherwise the assignment is silently discarded. Every other member is an auto-property, where
 * null in a double or int marks a missing value.
 */
namespace Dorrora.DairySireSearch.Models
{
    using Helpers;

    public class ExportAllTraitsHolsteinModel
    {
        /// <summary>
        /// Private fields back the trimming setters and the gated price setters; the getters return
        /// the field without further checks.
        /// </summary>
        private string shortName;
        private string longName;
        private string betaCasein;
        private string kappaCasein;
        private string conventionalPrice;
        private string price501;
        private string price601;
        private string aaa;

        public string NAABCode { get; set; }

        public string BullKey { get; set; }

        public string ShortName
        {
            get => this.shortName;
            // Null stays null, "  Abc " is stored as "Abc", and whitespace-only input becomes the
            // empty string.
            set => this.shortName = value?.Trim();
        }

        public string LongName
        {
            get => this.longName;
            set => this.longName = value?.Trim();
        }

        /// <summary>
        /// These leading index values are nullable doubles like every trait below, so an unset one
        /// reads back as null.
        /// </summary>
        public double? ICC { get; set; }

        public double? ProductionEfficiency { get; set; }

        public double? Health { get; set; }

        public double? FertilityAndFitness { get; set; }

        public double? RobotComposite { get; set; }

        public double? LifetimeNetMerit { get; set; }

        public double? LifetimeNetMeritReliability { get; set; }

        public double? LifetimeCheeseMerit { get; set; }

        public double? LifetimeFluidMerit { get; set; }

        public double? GrazingMerit { get; set; }

        /// <summary>
        /// TPI stands where the Guernsey models have PTI; it is an auto-property with no
        /// conversion.
        /// </summary>
        public double? TPI { get; set; }

        public double? Milk { get; set; }

        public double? Fat { get; set; }

        public double? FatPercent { get; set; }

        public double? Protein { get; set; }

        public double? ProteinPercent { get; set; }

        public double? CombinedFatAndProtein { get; set; }

        public double? FeedSaved { get; set; }

        public double? FeedSavedReliability { get; set; }

        public double? ProductiveLife { get; set; }

        public double? CowLivability { get; set; }

        public double? HeiferLivability { get; set; }

        public double? SomaticCellScore { get; set; }

        public double? DaughterPregnancyRate { get; set; }

        public double? CowConceptionRate { get; set; }

        public double? HeiferConceptionRate { get; set; }

        public double? SireConceptionRate { get; set; }

        /// <summary>
        /// The three PregCheck values are separate nullable doubles; nothing here relates or
        /// derives one from another.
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

        public double? HoofHealth { get; set; }

        public double? DairyWellnessProfitIndex { get; set; }

        public double? WellnessTraitIndex { get; set; }

        public double? CalfWellnessTraitIndex { get; set; }

        public double? SireCalvingEase { get; set; }

        public double? SireCalvingEaseReliability { get; set; }

        public double? DaughterCalvingEase { get; set; }

        public double? SireStillbirth { get; set; }

        public double? DaughterStillbirth { get; set; }

        public double? PredictedTransmittingAbilityType { get; set; }

        public double? UdderComposite { get; set; }

        public double? FeetAndLegComposite { get; set; }

        public double? BodySizeComposite { get; set; }

        public double? DairyComposite { get; set; }

        public double? Stature { get; set; }

        public double? Strength { get; set; }

        public double? BodyDepth { get; set; }

        public double? DairyForm { get; set; }

        public double? RumpAngle { get; set; }

        public double? ThurlWidth { get; set; }

        public double? RearLegsSideView { get; set; }

        public double? RearLegsRearView { get; set; }

        public double? FootAngle { get; set; }

        public double? FeetAndLegsScore { get; set; }

        public double? ForeUdderAttachement { get; set; }

        public double? RearUdderHeight { get; set; }

        public double? RearUdderWidth { get; set; }

        public double? UdderCleft { get; set; }

        public double? UdderDepth { get; set; }

        public double? FrontTeatPlacement { get; set; }

        public double? RearTeatPlacement { get; set; }

        public double? TeatLength { get; set; }

        /// <summary>
        /// RHA is the last numeric trait and stands where the Guernsey models have BBR.
        /// </summary>
        public double? RHA { get; set; }

        /// <summary>
        /// BirthDate and Proof stay as raw strings; no parsing happens here.
        /// </summary>
        public string BirthDate { get; set; }

        public string Proof { get; set; }

        /// <summary>
        /// Counts use int?; a missing count is null rather than 0.
        /// </summary>
        public int? NumberOfDaughters { get; set; }

        public int? NumberOfHerds { get; set; }

        public string BetaCasein
        {
            get => this.betaCasein;
            set => this.betaCasein = value?.Trim();
        }

        public string KappaCasein
        {
            get => this.kappaCasein;
            set => this.kappaCasein = value?.Trim();
        }

        public string RecessivesOrHaplotypes { get; set; }

        public string ConventionalPrice
        {
            get => this.conventionalPrice;
            set
            {
                // The flag is checked per assignment, not per read. A price set while it is false
                // is lost permanently, and a price set while it is true remains readable
                // afterwards whatever the flag becomes.
                if (SettingsHelper.IsDorroraEmployee)
                {
                    this.conventionalPrice = value;
                }
            }
        }

        public string Price501
        {
            get => this.price501;
            set
            {
                // A rejected set leaves the field untouched, so assigning null with the flag off
                // does not clear a stored Price501.
                if (SettingsHelper.IsDorroraEmployee)
                {
                    this.price501 = value;
                }
            }
        }

        public string Price601
        {
            get => this.price601;
            set
            {
                // Accepted prices are stored untrimmed, so " 25 " keeps its spaces, unlike the
                // name fields.
                if (SettingsHelper.IsDorroraEmployee)
                {
                    this.price601 = value;
                }
            }
        }

        public string AAA
        {
            get => this.aaa;
            // AAA is trimmed; RecessivesOrHaplotypes, DMS and PedigreeLong are not.
            set => this.aaa = value?.Trim();
        }

        public string DMS { get; set; }

        /// <summary>
        /// The final member; like DMS, it is stored exactly as assigned, null included.
        /// </summary>
        public string PedigreeLong { get; set; }
    }
}
