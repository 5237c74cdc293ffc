/*
 * Holds one row of sire data with the same members as ExportAllTraitsMixedBreedWithoutPriceModel
 * plus three price strings and a VIP string. Most properties are plain auto-properties, and the
 * names, casein values and AAA are trimmed on assignment. The three price setters consult the
 * employee flag in SettingsHelper at the moment of assignment and silently ignore the value when
 * that flag is false. What a row holds therefore depends on the flag at fill time rather than at
 * read time. No other member reads the flag, and the getters return whatever was stored.
 */
using Dorrora.DairySireSearch.Helpers;
using System;

namespace Dorrora.DairySireSearch.Models
{
    public class ExportAllTraitsMixedBreedVIPModel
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
                // Null stays null; otherwise whitespace is cut from both ends, so ' Name ' is
                // stored as 'Name'.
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
        /// This group opens with traits that the Milking Shorthorn models lack; like the rest, each
        /// is a nullable double that reads as null until set.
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

        /// <summary>
        /// The employee check runs when the value is assigned, not when it is read. An assignment
        /// by a non-employee is dropped with no error, so the field keeps its earlier value, which
        /// is null for a new object. Changing IsDorroraEmployee afterwards neither clears nor
        /// exposes a stored price, so the flag has to be settled before the row is filled.
        /// </summary>
        private string conventionalPrice;
        public string ConventionalPrice
        {
            get
            {
                return conventionalPrice;
            }

            set
            {
                if (SettingsHelper.IsDorroraEmployee)
                {
                    // The price is stored untrimmed, unlike the name and casein fields, so any
                    // spaces around it survive.
                    conventionalPrice = value;
                }
            }
        }

        /// <summary>
        /// Backing field for Price501; it follows the same assign-time rule as conventionalPrice,
        /// so a row filled while the flag is false keeps null here even if the flag turns true
        /// later.
        /// </summary>
        private string price501;
        public string Price501
        {
            get
            {
                return price501;
            }

            set
            {
                // Example: with the flag false, setting Price501 to any value leaves it null on a
                // new object; with the flag true, the same assignment is stored and read back
                // unchanged.
                if (SettingsHelper.IsDorroraEmployee)
                {
                    price501 = value;
                }
            }
        }

        /// <summary>
        /// Same gate as Price501, but the three prices are checked separately, so a flag change
        /// between their assignments can leave one price set and another null.
        /// </summary>
        private string price601;
        public string Price601
        {
            get
            {
                return price601;
            }

            set
            {
                if (SettingsHelper.IsDorroraEmployee)
                {
                    price601 = value;
                }
            }
        }

        /// <summary>
        /// AAA is trimmed on assignment like the names; a null input is kept as null.
        /// </summary>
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

        public string DMS { get; set; }
        public string PedigreeLong { get; set; }
        /// <summary>
        /// VIP is a plain untrimmed string with no employee check, so it is stored whatever the
        /// flag says.
        /// </summary>
        public string VIP { get; set; }
    }
}
