/*
 * Holds a Guernsey row without price members and adds a VIP string at the end. Because no price is
 * present, nothing depends on SettingsHelper, and every assignment is stored. Trimming setters
 * normalise the names, caseins and AAA through private fields, and every other property is an
 * auto-property that keeps its input as given. Null in the double and int properties stands for an
 * absent value.
 */
namespace Dorrora.DairySireSearch.Models
{
    public class ExportAllTraitsGuernseyWithoutPriceVIPModel
    {

        /// <summary>
        /// Backing fields cover just the five strings whose setters trim.
        /// </summary>
        private string shortName;
        private string longName;
        private string betaCasein;
        private string kappaCasein;
        private string aaa;

        public string NAABCode { get; set; }

        public string BullKey { get; set; }

        public string ShortName
        {
            get => this.shortName;
            // Trim runs only on non-null input: null stays null, "   " becomes "", and " Abc "
            // becomes "Abc".
            set => this.shortName = value?.Trim();
        }

        public string LongName
        {
            get => this.longName;
            set => this.longName = value?.Trim();
        }

        /// <summary>
        /// Nullable so that a trait with no value is kept distinct from a value of 0.
        /// </summary>
        public double? LifetimeNetMerit { get; set; }

        public double? LifetimeNetMeritReliability { get; set; }

        public double? LifetimeCheeseMerit { get; set; }

        public double? LifetimeFluidMerit { get; set; }

        public double? GrazingMerit { get; set; }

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

        public double? PredictedTransmittingAbilityType { get; set; }

        public double? UdderComposite { get; set; }

        public double? FeetAndLegComposite { get; set; }

        public double? BodySizeComposite { get; set; }

        public double? Stature { get; set; }

        public double? Strength { get; set; }

        public double? BodyDepth { get; set; }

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

        public string BirthDate { get; set; }

        public string Proof { get; set; }

        /// <summary>
        /// Both counts are nullable ints; null means the count is unknown.
        /// </summary>
        public int? NumberOfDaughters { get; set; }

        public int? NumberOfHerds { get; set; }

        public string BetaCasein
        {
            get => this.betaCasein;
            // Casein strings go through the same trim-on-set rule as the names.
            set => this.betaCasein = value?.Trim();
        }

        public string KappaCasein
        {
            get => this.kappaCasein;
            set => this.kappaCasein = value?.Trim();
        }

        public string RecessivesOrHaplotypes { get; set; }

        public string AAA
        {
            get => this.aaa;
            // AAA is trimmed; RecessivesOrHaplotypes, DMS and PedigreeLong keep their input
            // untouched.
            set => this.aaa = value?.Trim();
        }

        public string DMS { get; set; }

        public string PedigreeLong { get; set; }

        /// <summary>
        /// The VIP string is an auto-property, so null and surrounding spaces are stored unchanged.
        /// </summary>
        public string VIP { get; set; }
    }
}
