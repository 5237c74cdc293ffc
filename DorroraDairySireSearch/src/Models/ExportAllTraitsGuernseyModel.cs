/*
 * Holds one row of data as plain properties: text identifiers, nullable double trait values and
 * nullable int counts, where null marks a value that is absent rather than zero. The name, casein
 * and AAA strings are trimmed on assignment through private backing fields. The three price
 * properties are write-gated: each setter checks SettingsHelper's employee flag at the moment of
 * assignment and discards the value when the flag is off, so a fresh instance keeps returning null
 * for those prices.
 */
namespace Dorrora.DairySireSearch.Models
{
    using Helpers;

    public class ExportAllTraitsGuernseyModel
    {
        /// <summary>
        /// Backing fields exist only for properties whose setters change or filter their input;
        /// every other member is an auto-property.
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
            // Null passes through unchanged because of ?.; " Abc " is stored as "Abc", and
            // whitespace-only input such as "   " becomes the empty string, not null.
            set => this.shortName = value?.Trim();
        }

        public string LongName
        {
            get => this.longName;
            set => this.longName = value?.Trim();
        }

        /// <summary>
        /// Nullable doubles let a missing trait stay null instead of defaulting to 0, so a stored 0
        /// is a real value.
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

        /// <summary>
        /// Kept as raw text; this class does no date parsing or validation.
        /// </summary>
        public string BirthDate { get; set; }

        public string Proof { get; set; }

        /// <summary>
        /// An unknown count stays null rather than 0.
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
                // The flag is read when the value is assigned, not when it is read back. A value
                // set while the flag is off is dropped for good, and turning the flag on later
                // does not bring it back. Prices are also stored untrimmed, unlike the names.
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
                // Same gate as ConventionalPrice; a rejected assignment leaves the field
                // untouched, so it cannot clear an earlier value either.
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
                // With the flag off for the whole life of an instance, all three price getters
                // return null.
                if (SettingsHelper.IsDorroraEmployee)
                {
                    this.price601 = value;
                }
            }
        }

        public string AAA
        {
            get => this.aaa;
            // Trimmed like the names and casein strings; DMS, PedigreeLong and
            // RecessivesOrHaplotypes are stored exactly as given.
            set => this.aaa = value?.Trim();
        }

        public string DMS { get; set; }

        public string PedigreeLong { get; set; }
    }
}
