/*
 * Holds one sire row with the same members as ExportAllTraitsMilkingShorthornModel plus a trailing
 * VIP string. Its trait set includes PPR, UdderComposite, FeetAndLegComposite, Mobility, BodyDepth
 * and RearLegsRearView, as nullable doubles. The names, the casein fields and AAA are trimmed as
 * they are set. The three price setters keep a value only when the SettingsHelper flag is true at
 * that moment and otherwise leave the field untouched. Nothing is derived between properties, so
 * the order in which they are filled does not matter.
 */
using Dorrora.DairySireSearch.Helpers;

namespace Dorrora.DairySireSearch.Models
{
    /// <summary>
    /// Without a constructor, all properties begin as null.
    /// </summary>
    public class ExportAllTraitsMilkingShorthornVIPModel
    {
        public string NAABCode { get; set; }
        public string BullKey { get; set; }

        /// <summary>
        /// Holds only null or trimmed text, since ShortName's setter is the only writer.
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
                // `value?.Trim()` returns null for null input. "  abc " becomes "abc", and
                // whitespace-only text becomes an empty string.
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
        /// Every trait is a nullable double, so a missing figure stays null instead of becoming 0.
        /// </summary>
        public double? LifetimeNetMerit { get; set; }
        public double? LifetimeNetMeritReliability { get; set; }
        public double? LifetimeCheeseMerit { get; set; }
        public double? LifetimeFluidMerit { get; set; }
        public double? GrazingMerit { get; set; }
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
        public double? PredictedTransmittingAbilityType { get; set; }
        public double? UdderComposite { get; set; }
        public double? FeetAndLegComposite { get; set; }
        public double? Mobility { get; set; }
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
        /// <summary>
        /// Stored as plain strings with no parsing or trimming.
        /// </summary>
        public string BirthDate { get; set; }
        public string Proof { get; set; }
        /// <summary>
        /// Nullable ints distinguish "no count given" (null) from zero.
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
                // Trimmed on assignment. Null passes through.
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
        /// Kept exactly as assigned; this setter does not trim.
        /// </summary>
        public string RecessivesOrHaplotypes { get; set; }

        private string conventionalPrice;
        public string ConventionalPrice
        {
            get
            {
                return conventionalPrice;
            }
            set
            {
                // The flag is evaluated at assignment, not at read. A value assigned while it is
                // false is dropped with no error and the previous content, null by default, stays.
                // Prices are not trimmed.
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
                // Same per-assignment gate as ConventionalPrice.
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
                // Same gate, checked independently of the other two prices.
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
                // AAA is trimmed like the names and casein fields.
                aaa = value?.Trim();
            }
        }
        /// <summary>
        /// DMS and PedigreeLong are stored unchanged.
        /// </summary>
        public string DMS { get; set; }
        public string PedigreeLong { get; set; }

        /// <summary>
        /// VIP is the member this class adds over ExportAllTraitsMilkingShorthornModel. It is a
        /// plain string, ungated and untrimmed.
        /// </summary>
        public string VIP { get; set; }
    }
}
