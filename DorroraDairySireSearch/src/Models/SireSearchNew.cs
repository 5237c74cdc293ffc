/*
 * Defines twelve plain data shapes for bull records. Each holds identifier and name strings,
 * nullable numeric trait values and a few descriptive strings. The only logic is in the setters of
 * some string properties, which trim surrounding whitespace before storing. One wide mixed-breed
 * shape carries every trait plus a VIP string. The other eleven are per-breed primary-trait
 * shapes, and every breed except Milking Shorthorn has a twin that differs only by an extra VIP
 * string. The types share no state, base type or interface, and a fresh instance reads null from
 * every property until it is assigned.
 */
using System;
using FFImageLoading.Forms;
using Xamarin.Forms;
using Xamarin.Essentials;

namespace Dorrora.DairySireSearch.Models
{
    /// <summary>
    /// The widest shape in the file, with every trait column. Five of its strings are trimmed on
    /// assignment: ShortName, LongName, BetaCasein, KappaCasein and AAA. The remaining strings
    /// (NAABCode, BullKey, BirthDate, Proof, RecessivesOrHaplotypes, DMS, PedigreeLong, VIP) are
    /// stored exactly as given.
    /// </summary>
    public class ExportAllTraitsMixedBreedWithoutPriceVIPModel
    {
        /// <summary>
        /// These backing fields are written only by their property setters. Once assigned, they
        /// therefore hold either null or text with no leading or trailing whitespace.
        /// </summary>
        private string shortName;
        private string longName;
        private string betaCasein;
        private string kappaCasein;
        private string aaa;

        /// <summary>
        /// Stored verbatim, with no trimming, so any surrounding whitespace from the source stays
        /// in the value and takes part in any later comparison or lookup on it.
        /// </summary>
        public string NAABCode { get; set; }

        public string BullKey { get; set; }

        public string ShortName
        {
            get { return shortName; }
            set
            {
                // The null-conditional call leaves a null assignment as null instead of throwing.
                // For example, "  Name  " is stored as "Name", and a value of three spaces is
                // stored as an empty string rather than null.
                shortName = value?.Trim();
            }
        }

        public string LongName
        {
            get { return longName; }
            set
            {
                longName = value?.Trim();
            }
        }

        /// <summary>
        /// Every numeric trait is a nullable double, so a trait with no value stays null, distinct
        /// from a real 0.0. Callers must handle null before doing arithmetic, sorting or formatting
        /// on these values.
        /// </summary>
        public double? ICC { get; set; }
        public double? CheeseMaximizer { get; set; }
        public double? Sustainability { get; set; }
        public double? Fertility { get; set; }
        public double? RobotComposite { get; set; }
        public double? LifetimeNetMerit { get; set; }
        /// <summary>
        /// The reliability figure is a separate property. Nothing in this class links it to
        /// LifetimeNetMerit, so either can be set or left null independently.
        /// </summary>
        public double? LifetimeNetMeritReliability { get; set; }
        public double? LifetimeCheeseMerit { get; set; }
        public double? LifetimeFluidMerit { get; set; }
        public double? GrazingMerit { get; set; }
        public double? URPI { get; set; }
        public double? Milk { get; set; }
        /// <summary>
        /// Fat and Protein are written with expanded braces, but they remain ordinary
        /// auto-properties that behave like the one-line declarations around them.
        /// </summary>
        public double? Fat
        {
            get; set;
        }
        public double? FatPercent { get; set; }
        public double? Protein
        {
            get; set;
        }
        public double? ProteinPercent { get; set; }
        /// <summary>
        /// CombinedFatAndProtein is stored, not computed. Nothing here keeps it consistent with Fat
        /// and Protein, or keeps FatPercent and ProteinPercent consistent with Milk.
        /// </summary>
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
        /// <summary>
        /// Like every trait here, this value is accepted without range checks, so negative or
        /// out-of-scale numbers are kept as assigned.
        /// </summary>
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
        /// BirthDate is held as a string with no parsing or validation. Its format is whatever the
        /// caller assigns, and sorting on it compares text, not dates.
        /// </summary>
        public string BirthDate { get; set; }
        public string Proof { get; set; }
        /// <summary>
        /// These counts are nullable ints, so an unknown count is null while a known count of zero
        /// daughters or herds is 0.
        /// </summary>
        public int? NumberOfDaughters { get; set; }
        public int? NumberOfHerds { get; set; }
        /// <summary>
        /// Trimmed like the name fields. For example, " A2A2 " is stored as "A2A2", while null
        /// stays null.
        /// </summary>
        public string BetaCasein
        {
            get { return betaCasein; }
            set
            {
                betaCasein = value?.Trim();
            }
        }

        /// <summary>
        /// KappaCasein and AAA appear only in this class; the per-breed shapes below keep
        /// BetaCasein as their only genetic-marker string.
        /// </summary>
        public string KappaCasein
        {
            get { return kappaCasein; }
            set
            {
                kappaCasein = value?.Trim();
            }
        }
        /// <summary>
        /// Unlike the casein and AAA strings, this value is not trimmed, so its surrounding
        /// whitespace is preserved.
        /// </summary>
        public string RecessivesOrHaplotypes { get; set; }

        /// <summary>
        /// Trimmed on assignment by the same null-conditional rule as the other trimmed strings.
        /// </summary>
        public string AAA
        {
            get { return aaa; }
            set
            {
                aaa = value?.Trim();
            }
        }
        /// <summary>
        /// DMS, PedigreeLong and VIP are plain auto-properties that store input unchanged.
        /// </summary>
        public string DMS { get; set; }

        public string PedigreeLong { get; set; }

        /// <summary>
        /// VIP is the only member that separates the VIP shapes from their non-VIP twins. In this
        /// class no non-VIP twin exists.
        /// </summary>
        public string VIP { get; set; }

    }

    /// <summary>
    /// Ayrshire primary-trait shape. It holds the core production, health and type traits, with PTI
    /// as its breed index. It trims ShortName, LongName and BetaCasein only.
    /// </summary>
    public class ExportPrimaryTraitsAyrshireModel
    {
        /// <summary>
        /// Private backing fields are reached only through their trimming setters, as in the wider
        /// class above.
        /// </summary>
        private string shortName;
        private string longName;
        private string betaCasein;
        /// <summary>
        /// Identifiers are stored untrimmed here too, matching every other shape in the file.
        /// </summary>
        public string NAABCode { get; set; }

        public string BullKey { get; set; }

        public string ShortName
        {
            get { return shortName; }
            set
            {
                // A null name stays null, and a name padded with spaces loses only its outer
                // whitespace; inner spaces are kept.
                shortName = value?.Trim();
            }
        }

        public string LongName
        {
            get { return longName; }
            set
            {
                longName = value?.Trim();
            }
        }

        /// <summary>
        /// Both lifetime merit values are independent nullable doubles; neither is derived from the
        /// other.
        /// </summary>
        public double? LifetimeNetMerit { get; set; }

        public double? LifetimeCheeseMerit { get; set; }

        /// <summary>
        /// PTI is this shape's breed index slot. The Guernsey shapes also use PTI, while Brown
        /// Swiss and Milking Shorthorn use PPR, Holstein uses TPI and Jersey uses JPI.
        /// </summary>
        public double? PTI { get; set; }

        public double? Milk { get; set; }

        public double? Fat
        {
            get; set;
        }

        public double? FatPercent { get; set; }

        public double? Protein
        {
            get; set;
        }

        public double? ProteinPercent { get; set; }

        /// <summary>
        /// Stored as given and not recomputed from Fat and Protein.
        /// </summary>
        public double? CombinedFatAndProtein { get; set; }

        public double? ProductiveLife { get; set; }

        public double? SomaticCellScore { get; set; }

        public double? DaughterPregnancyRate { get; set; }

        public double? SireConceptionRate { get; set; }

        public double? PredictedTransmittingAbilityType { get; set; }

        public double? Stature { get; set; }

        public double? TeatLength { get; set; }

        /// <summary>
        /// BetaCasein is the only trimmed marker string in the per-breed shapes.
        /// </summary>
        public string BetaCasein
        {
            get { return betaCasein; }
            set
            {
                betaCasein = value?.Trim();
            }
        }

        /// <summary>
        /// PedigreeLong is kept verbatim, whitespace included.
        /// </summary>
        public string PedigreeLong { get; set; }
    }
    /// <summary>
    /// Same members as the Ayrshire shape plus VIP. With no shared base type, adding or removing a
    /// trait in one of the pair has to be repeated in the other by hand.
    /// </summary>
    public class ExportPrimaryTraitsAyrshireVIPModel
    {
        private string shortName;
        private string longName;
        private string betaCasein;
        public string NAABCode { get; set; }

        public string BullKey { get; set; }

        public string ShortName
        {
            get { return shortName; }
            set
            {
                // Trims exactly as in the non-VIP twin, so the same input yields the same stored
                // name in both.
                shortName = value?.Trim();
            }
        }

        public string LongName
        {
            get { return longName; }
            set
            {
                longName = value?.Trim();
            }
        }

        public double? LifetimeNetMerit { get; set; }

        public double? LifetimeCheeseMerit { get; set; }

        /// <summary>
        /// The breed index matches the non-VIP Ayrshire shape.
        /// </summary>
        public double? PTI { get; set; }

        public double? Milk { get; set; }

        public double? Fat
        {
            get; set;
        }

        public double? FatPercent { get; set; }

        public double? Protein
        {
            get; set;
        }

        public double? ProteinPercent { get; set; }

        public double? CombinedFatAndProtein { get; set; }

        public double? ProductiveLife { get; set; }

        public double? SomaticCellScore { get; set; }

        public double? DaughterPregnancyRate { get; set; }

        public double? SireConceptionRate { get; set; }

        public double? PredictedTransmittingAbilityType { get; set; }

        public double? Stature { get; set; }

        public double? TeatLength { get; set; }

        public string BetaCasein
        {
            get { return betaCasein; }
            set
            {
                // Null stays null; " A1A2 " becomes "A1A2".
                betaCasein = value?.Trim();
            }
        }

        public string PedigreeLong { get; set; }

        /// <summary>
        /// The only member beyond the Ayrshire shape, stored untrimmed.
        /// </summary>
        public string VIP { get; set; }
    }

    /// <summary>
    /// Brown Swiss primary-trait shape. Compared with Ayrshire, it uses PPR as its index and adds
    /// SireCalvingEase, UdderComposite and Mobility.
    /// </summary>
    public class ExportPrimaryTraitsBrownSwissModel
    {
        private string shortName;
        private string longName;
        /// <summary>
        /// Backing field for the trimmed BetaCasein.
        /// </summary>
        private string betaCasein;
        public string NAABCode { get; set; }

        public string BullKey { get; set; }

        public string ShortName
        {
            get { return shortName; }
            set
            {
                // The same trim rule as every ShortName setter in the file.
                shortName = value?.Trim();
            }
        }

        public string LongName
        {
            get { return longName; }
            set
            {
                longName = value?.Trim();
            }
        }

        public double? LifetimeNetMerit { get; set; }

        public double? LifetimeCheeseMerit { get; set; }

        /// <summary>
        /// PPR is also the index slot in the Milking Shorthorn shape.
        /// </summary>
        public double? PPR { get; set; }

        public double? Milk { get; set; }

        public double? Fat
        {
            get; set;
        }

        public double? FatPercent { get; set; }

        public double? Protein
        {
            get; set;
        }

        public double? ProteinPercent { get; set; }

        public double? CombinedFatAndProtein { get; set; }

        public double? ProductiveLife { get; set; }

        public double? SomaticCellScore { get; set; }

        public double? DaughterPregnancyRate { get; set; }

        public double? SireConceptionRate { get; set; }

        /// <summary>
        /// SireCalvingEase appears only in the Brown Swiss and Holstein shapes.
        /// </summary>
        public double? SireCalvingEase { get; set; }

        public double? PredictedTransmittingAbilityType { get; set; }

        public double? UdderComposite { get; set; }

        /// <summary>
        /// Mobility appears only in the two Brown Swiss shapes.
        /// </summary>
        public double? Mobility { get; set; }

        public double? Stature { get; set; }

        public double? TeatLength { get; set; }

        public string BetaCasein
        {
            get { return betaCasein; }
            set
            {
                // Trimmed on assignment; null is passed through.
                betaCasein = value?.Trim();
            }
        }

        public string PedigreeLong { get; set; }
    }
    /// <summary>
    /// Mirrors the Brown Swiss shape member for member, with VIP added at the end.
    /// </summary>
    public class ExportPrimaryTraitsBrownSwissVIPModel
    {
        private string shortName;
        private string longName;
        private string betaCasein;
        public string NAABCode { get; set; }

        public string BullKey { get; set; }

        public string ShortName
        {
            get { return shortName; }
            set
            {
                // Trims exactly as the non-VIP Brown Swiss setter does.
                shortName = value?.Trim();
            }
        }

        public string LongName
        {
            get { return longName; }
            set
            {
                longName = value?.Trim();
            }
        }

        public double? LifetimeNetMerit { get; set; }

        public double? LifetimeCheeseMerit { get; set; }

        public double? PPR { get; set; }

        public double? Milk { get; set; }

        public double? Fat
        {
            get; set;
        }

        public double? FatPercent { get; set; }

        public double? Protein
        {
            get; set;
        }

        public double? ProteinPercent { get; set; }

        public double? CombinedFatAndProtein { get; set; }

        public double? ProductiveLife { get; set; }

        public double? SomaticCellScore { get; set; }

        public double? DaughterPregnancyRate { get; set; }

        public double? SireConceptionRate { get; set; }

        /// <summary>
        /// Kept aligned with the non-VIP twin, which also carries SireCalvingEase.
        /// </summary>
        public double? SireCalvingEase { get; set; }

        public double? PredictedTransmittingAbilityType { get; set; }

        public double? UdderComposite { get; set; }

        public double? Mobility { get; set; }

        public double? Stature { get; set; }

        public double? TeatLength { get; set; }

        public string BetaCasein
        {
            get { return betaCasein; }
            set
            {
                betaCasein = value?.Trim();
            }
        }

        public string PedigreeLong { get; set; }

        /// <summary>
        /// Stored as given.
        /// </summary>
        public string VIP { get; set; }
    }

    /// <summary>
    /// Guernsey primary-trait shape. It uses PTI as its index and has UdderComposite and
    /// FeetAndLegComposite, but neither SireCalvingEase nor Mobility.
    /// </summary>
    public class ExportPrimaryTraitsGuernseyModel
    {
        private string shortName;
        private string longName;
        private string betaCasein;
        public string NAABCode { get; set; }

        public string BullKey { get; set; }

        public string ShortName
        {
            get { return shortName; }
            set
            {
                // A whitespace-only name is stored as an empty string, not null.
                shortName = value?.Trim();
            }
        }

        public string LongName
        {
            get { return longName; }
            set
            {
                longName = value?.Trim();
            }
        }

        public double? LifetimeNetMerit { get; set; }

        public double? LifetimeCheeseMerit { get; set; }

        public double? PTI { get; set; }

        public double? Milk { get; set; }

        public double? Fat
        {
            get; set;
        }

        public double? FatPercent { get; set; }

        public double? Protein
        {
            get; set;
        }

        public double? ProteinPercent { get; set; }

        public double? CombinedFatAndProtein { get; set; }

        public double? ProductiveLife { get; set; }

        public double? SomaticCellScore { get; set; }

        public double? DaughterPregnancyRate { get; set; }

        public double? SireConceptionRate { get; set; }

        public double? PredictedTransmittingAbilityType { get; set; }

        public double? UdderComposite { get; set; }

        /// <summary>
        /// FeetAndLegComposite also appears in the Holstein and Milking Shorthorn shapes.
        /// </summary>
        public double? FeetAndLegComposite { get; set; }

        public double? Stature { get; set; }

        public double? TeatLength { get; set; }

        public string BetaCasein
        {
            get { return betaCasein; }
            set
            {
                // The same trim rule as the other BetaCasein setters.
                betaCasein = value?.Trim();
            }
        }

        public string PedigreeLong { get; set; }
    }


    /// <summary>
    /// The Guernsey shape plus VIP, with no other difference.
    /// </summary>
    public class ExportPrimaryTraitsGuernseyVIPModel
    {
        private string shortName;
        private string longName;
        private string betaCasein;
        public string NAABCode { get; set; }

        public string BullKey { get; set; }

        public string ShortName
        {
            get { return shortName; }
            set
            {
                // Trims like its twin.
                shortName = value?.Trim();
            }
        }

        public string LongName
        {
            get { return longName; }
            set
            {
                longName = value?.Trim();
            }
        }

        public double? LifetimeNetMerit { get; set; }

        public double? LifetimeCheeseMerit { get; set; }

        public double? PTI { get; set; }

        public double? Milk { get; set; }

        public double? Fat
        {
            get; set;
        }

        public double? FatPercent { get; set; }

        public double? Protein
        {
            get; set;
        }

        public double? ProteinPercent { get; set; }

        public double? CombinedFatAndProtein { get; set; }

        public double? ProductiveLife { get; set; }

        public double? SomaticCellScore { get; set; }

        public double? DaughterPregnancyRate { get; set; }

        public double? SireConceptionRate { get; set; }

        public double? PredictedTransmittingAbilityType { get; set; }

        public double? UdderComposite { get; set; }

        /// <summary>
        /// Matches the non-VIP Guernsey trait list.
        /// </summary>
        public double? FeetAndLegComposite { get; set; }


        public double? Stature { get; set; }

        public double? TeatLength { get; set; }

        public string BetaCasein
        {
            get { return betaCasein; }
            set
            {
                betaCasein = value?.Trim();
            }
        }

        public string PedigreeLong { get; set; }

        /// <summary>
        /// The only member beyond the Guernsey shape.
        /// </summary>
        public string VIP { get; set; }
    }

    /// <summary>
    /// Holstein primary-trait shape, the largest per-breed set. It adds ICC, TPI, two
    /// pregnancy-check values, SireCalvingEase, teat placement traits, body condition, milking
    /// speed, mastitis resistance and HoofHealth.
    /// </summary>
    public class ExportPrimaryTraitsHolsteinModel
    {
        private string shortName;
        private string longName;
        private string betaCasein;
        public string NAABCode { get; set; }

        public string BullKey { get; set; }

        public string ShortName
        {
            get { return shortName; }
            set
            {
                // Trims on assignment; null is left as null.
                shortName = value?.Trim();
            }
        }

        public string LongName
        {
            get { return longName; }
            set
            {
                longName = value?.Trim();
            }
        }

        /// <summary>
        /// ICC is also present in the Jersey shapes and the mixed-breed shape.
        /// </summary>
        public double? ICC { get; set; }

        public double? LifetimeNetMerit { get; set; }

        public double? LifetimeCheeseMerit { get; set; }

        public double? TPI { get; set; }

        public double? Milk { get; set; }

        public double? Fat
        {
            get; set;
        }

        public double? FatPercent { get; set; }

        public double? Protein
        {
            get; set;
        }

        public double? ProteinPercent { get; set; }

        public double? CombinedFatAndProtein { get; set; }

        public double? ProductiveLife { get; set; }

        public double? SomaticCellScore { get; set; }

        public double? DaughterPregnancyRate { get; set; }

        public double? SireConceptionRate { get; set; }

        /// <summary>
        /// Holds the base and Plus pregnancy-check values but no PlusTwo value, which only the
        /// Jersey and mixed-breed shapes carry.
        /// </summary>
        public double? PregCheckValue { get; set; }

        public double? PregCheckPlusValue { get; set; }

        public double? SireCalvingEase { get; set; }

        public double? PredictedTransmittingAbilityType { get; set; }

        public double? UdderComposite { get; set; }

        public double? FeetAndLegComposite { get; set; }


        public double? Stature { get; set; }

        public double? FrontTeatPlacement { get; set; }

        /// <summary>
        /// RearTeatPlacement exists only in the Holstein shapes; the mixed-breed shape instead has
        /// RearTeatRearView and RearTeatSideView.
        /// </summary>
        public double? RearTeatPlacement { get; set; }

        public double? TeatLength { get; set; }

        public double? BodyConditionScore { get; set; }

        public double? MilkingSpeed { get; set; }

        public double? MastitisResistance { get; set; }

        /// <summary>
        /// HoofHealth appears only in the two Holstein shapes.
        /// </summary>
        public double? HoofHealth { get; set; }

        public string BetaCasein
        {
            get { return betaCasein; }
            set
            {
                // Trimmed like every other BetaCasein setter.
                betaCasein = value?.Trim();
            }
        }

        public string PedigreeLong { get; set; }
    }

    /// <summary>
    /// The Holstein shape plus VIP. Trait order and names match the non-VIP twin exactly.
    /// </summary>
    public class ExportPrimaryTraitsHolsteinVIPModel
    {
        private string shortName;
        private string longName;
        private string betaCasein;
        public string NAABCode { get; set; }

        public string BullKey { get; set; }

        public string ShortName
        {
            get { return shortName; }
            set
            {
                // Trims like its twin.
                shortName = value?.Trim();
            }
        }

        public string LongName
        {
            get { return longName; }
            set
            {
                longName = value?.Trim();
            }
        }

        public double? ICC { get; set; }

        public double? LifetimeNetMerit { get; set; }

        public double? LifetimeCheeseMerit { get; set; }

        public double? TPI { get; set; }

        public double? Milk { get; set; }

        public double? Fat
        {
            get; set;
        }

        public double? FatPercent { get; set; }

        public double? Protein
        {
            get; set;
        }

        public double? ProteinPercent { get; set; }

        public double? CombinedFatAndProtein { get; set; }

        public double? ProductiveLife { get; set; }

        public double? SomaticCellScore { get; set; }

        public double? DaughterPregnancyRate { get; set; }

        public double? SireConceptionRate { get; set; }

        public double? PregCheckValue { get; set; }

        /// <summary>
        /// Like its twin, this shape stops at PregCheckPlusValue.
        /// </summary>
        public double? PregCheckPlusValue { get; set; }

        public double? SireCalvingEase { get; set; }

        public double? PredictedTransmittingAbilityType { get; set; }

        public double? UdderComposite { get; set; }

        public double? FeetAndLegComposite { get; set; }


        public double? Stature { get; set; }

        public double? FrontTeatPlacement { get; set; }

        public double? RearTeatPlacement { get; set; }

        public double? TeatLength { get; set; }

        public double? BodyConditionScore { get; set; }

        public double? MilkingSpeed { get; set; }

        public double? MastitisResistance { get; set; }

        /// <summary>
        /// Kept in step with the non-VIP Holstein shape.
        /// </summary>
        public double? HoofHealth { get; set; }

        public string BetaCasein
        {
            get { return betaCasein; }
            set
            {
                betaCasein = value?.Trim();
            }
        }

        public string PedigreeLong { get; set; }

        /// <summary>
        /// Stored untrimmed.
        /// </summary>
        public string VIP { get; set; }
    }

    /// <summary>
    /// Jersey primary-trait shape. It uses JPI as its index, JerseyUdderIndex in place of
    /// UdderComposite, all three pregnancy-check values, and BBR.
    /// </summary>
    public class ExportPrimaryTraitsJerseyModel
    {
        private string shortName;
        private string longName;
        private string betaCasein;

        public string NAABCode { get; set; }

        public string BullKey { get; set; }

        public string ShortName
        {
            get { return shortName; }
            set
            {
                // The same trim rule as all ShortName setters.
                shortName = value?.Trim();
            }
        }

        public string LongName
        {
            get { return longName; }
            set
            {
                longName = value?.Trim();
            }
        }

        /// <summary>
        /// This shape declares LifetimeCheeseMerit before LifetimeNetMerit, the reverse of the
        /// Ayrshire, Brown Swiss, Guernsey, Holstein and Milking Shorthorn shapes.
        /// </summary>
        public double? ICC { get; set; }

        public double? LifetimeCheeseMerit { get; set; }

        public double? LifetimeNetMerit { get; set; }

        public double? JPI { get; set; }

        public double? Milk { get; set; }

        public double? Fat
        {
            get; set;
        }

        public double? FatPercent { get; set; }

        public double? Protein
        {
            get; set;
        }

        public double? ProteinPercent { get; set; }

        public double? CombinedFatAndProtein { get; set; }

        public double? ProductiveLife { get; set; }

        public double? SomaticCellScore { get; set; }

        public double? DaughterPregnancyRate { get; set; }

        public double? SireConceptionRate { get; set; }

        public double? PregCheckValue { get; set; }

        public double? PregCheckPlusValue { get; set; }

        /// <summary>
        /// PregCheckPlusTwoValue is shared only with the mixed-breed shape among the other classes.
        /// </summary>
        public double? PregCheckPlusTwoValue { get; set; }

        public double? PredictedTransmittingAbilityType { get; set; }

        /// <summary>
        /// JerseyUdderIndex is used only in the Jersey shapes; no UdderComposite is declared here.
        /// </summary>
        public double? JerseyUdderIndex { get; set; }

        public double? Stature { get; set; }

        public double? UdderDepth { get; set; }

        public double? FrontTeatPlacement { get; set; }

        public double? TeatLength { get; set; }

        public double? RearTeatRearView { get; set; }

        public double? BodyConditionScore { get; set; }

        public double? MilkingSpeed { get; set; }

        public double? MastitisResistance { get; set; }

        /// <summary>
        /// BBR also appears in the mixed-breed shape.
        /// </summary>
        public double? BBR { get; set; }

        public string BetaCasein
        {
            get { return betaCasein; }
            set
            {
                // Trimmed on assignment; null passes through.
                betaCasein = value?.Trim();
            }
        }

        public string PedigreeLong { get; set; }
    }

    /// <summary>
    /// The Jersey shape plus VIP, including the same swapped order of the two lifetime merit
    /// values.
    /// </summary>
    public class ExportPrimaryTraitsJerseyVIPModel
    {
        private string shortName;
        private string longName;
        private string betaCasein;

        public string NAABCode { get; set; }

        public string BullKey { get; set; }

        public string ShortName
        {
            get { return shortName; }
            set
            {
                // Trims like its twin.
                shortName = value?.Trim();
            }
        }

        public string LongName
        {
            get { return longName; }
            set
            {
                longName = value?.Trim();
            }
        }

        public double? ICC { get; set; }

        public double? LifetimeCheeseMerit { get; set; }

        public double? LifetimeNetMerit { get; set; }

        public double? JPI { get; set; }

        public double? Milk { get; set; }

        public double? Fat
        {
            get; set;
        }

        public double? FatPercent { get; set; }

        public double? Protein
        {
            get; set;
        }

        public double? ProteinPercent { get; set; }

        public double? CombinedFatAndProtein { get; set; }

        public double? ProductiveLife { get; set; }

        public double? SomaticCellScore { get; set; }

        public double? DaughterPregnancyRate { get; set; }
        
        public double? SireConceptionRate { get; set; }

        public double? PregCheckValue { get; set; }

        public double? PregCheckPlusValue { get; set; }
        
        /// <summary>
        /// Keeps the PlusTwo value, as the non-VIP Jersey shape does.
        /// </summary>
        public double? PregCheckPlusTwoValue { get; set; }
        
        public double? PredictedTransmittingAbilityType { get; set; }

        public double? JerseyUdderIndex { get; set; }

        public double? Stature { get; set; }

        public double? UdderDepth { get; set; }

        public double? FrontTeatPlacement { get; set; }

        public double? TeatLength { get; set; }

        public double? RearTeatRearView { get; set; }

        public double? BodyConditionScore { get; set; }

        public double? MilkingSpeed { get; set; }

        public double? MastitisResistance { get; set; }

        public double? BBR { get; set; }

        public string BetaCasein
        {
            get { return betaCasein; }
            set
            {
                betaCasein = value?.Trim();
            }
        }

        public string PedigreeLong { get; set; }

        /// <summary>
        /// The only member beyond the Jersey shape.
        /// </summary>
        public string VIP { get; set; }
    }

    /// <summary>
    /// Milking Shorthorn primary-trait shape. Its trait list matches the Guernsey shape except that
    /// PPR takes the place of PTI. It is the only breed here without a VIP twin.
    /// </summary>
    public class ExportPrimaryTraitsMilkingShorthornModel
    {
        private string shortName;
        private string longName;
        private string betaCasein;
        public string NAABCode { get; set; }

        public string BullKey { get; set; }

        public string ShortName
        {
            get { return shortName; }
            set
            {
                // A null assignment stays null; padded input is trimmed at both ends.
                shortName = value?.Trim();
            }
        }

        public string LongName
        {
            get { return longName; }
            set
            {
                longName = value?.Trim();
            }
        }

        public double? LifetimeNetMerit { get; set; }

        public double? LifetimeCheeseMerit { get; set; }

        public double? PPR { get; set; }

        public double? Milk { get; set; }

        public double? Fat
        {
            get; set;
        }

        public double? FatPercent { get; set; }

        public double? Protein
        {
            get; set;
        }

        public double? ProteinPercent { get; set; }

        public double? CombinedFatAndProtein { get; set; }

        public double? ProductiveLife { get; set; }

        public double? SomaticCellScore { get; set; }

        public double? DaughterPregnancyRate { get; set; }
        
        public double? SireConceptionRate { get; set; }

        public double? PredictedTransmittingAbilityType { get; set; }

        /// <summary>
        /// UdderComposite and FeetAndLegComposite sit in the same order as in the Guernsey shape.
        /// </summary>
        public double? UdderComposite { get; set; }
        
        public double? FeetAndLegComposite { get; set; }

        public double? Stature { get; set; }

        public double? TeatLength { get; set; }

        public string BetaCasein
        {
            get { return betaCasein; }
            set
            {
                // Trimmed like every other BetaCasein setter in the file.
                betaCasein = value?.Trim();
            }
        }

        /// <summary>
        /// Stored verbatim and is the last member of this shape.
        /// </summary>
        public string PedigreeLong { get; set; }
    }
}
