/*
 * Holds one Holstein bull record with the same identifiers, trait numbers, counts and text fields
 * as the priced Holstein model, but with no price properties. No setter depends on SettingsHelper,
 * so every assignment is kept. ShortName, LongName, BetaCasein, KappaCasein and AAA trim on set,
 * and the other strings keep whatever text is passed in, spaces included. Numeric traits and
 * counts are nullable and start as null, so an unset value stays distinguishable from zero.
 */
using System;

namespace Dorrora.DairySireSearch.Models
{
    public class ExportAllTraitsHolsteinWithoutPriceModel
    {
        /// <summary>
        /// These five backing fields pair with the trimming setters. Every other property is an
        /// auto-property that stores its value unchanged.
        /// </summary>
        private string shortName;
        private string longName;
        private string betaCasein;
        private string kappaCasein;
        private string aaa;

        public string NAABCode { get; set; }
        public string BullKey { get; set; }
        /// <summary>
        /// Trim runs only on a non-null value. "  Name  " becomes "Name", null stays null, and a
        /// string of only spaces becomes empty.
        /// </summary>
        public string ShortName
        {
            get { return shortName; }
            set { shortName = value?.Trim(); }
        }
        public string LongName
        {
            get { return longName; }
            set { longName = value?.Trim(); }
        }
        /// <summary>
        /// Each trait is a nullable double that defaults to null, so an absent value is never
        /// silently read as 0.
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
        public double? TPI { get; set; }
        public double? Milk { get; set; }
        public double? Fat { get; set; }
        public double? FatPercent { get; set; }
        public double? Protein { get; set; }
        public double? ProteinPercent { get; set; }
        public double? CombinedFatAndProtein { get; set; }
        /// <summary>
        /// Reliability values such as FeedSavedReliability are separate nullable properties.
        /// Nothing here ties them to their trait or checks their range.
        /// </summary>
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
        public double? RHA { get; set; }
        /// <summary>
        /// BirthDate is plain text with no date parsing, so any string, including an empty one, is
        /// kept as given.
        /// </summary>
        public string BirthDate { get; set; }
        public string Proof { get; set; }
        /// <summary>
        /// Counts are nullable ints: null means unset, which differs from zero daughters or herds.
        /// </summary>
        public int? NumberOfDaughters { get; set; }
        public int? NumberOfHerds { get; set; }
        /// <summary>
        /// Both casein setters trim, so a value read back has no surrounding spaces. A null
        /// assignment stores null.
        /// </summary>
        public string BetaCasein
        {
            get { return betaCasein; }
            set { betaCasein = value?.Trim(); }
        }
        public string KappaCasein
        {
            get { return kappaCasein; }
            set { kappaCasein = value?.Trim(); }
        }
        /// <summary>
        /// RecessivesOrHaplotypes is stored untrimmed, unlike the casein values above it.
        /// </summary>
        public string RecessivesOrHaplotypes { get; set; }
        public string AAA
        {
            get { return aaa; }
            set { aaa = value?.Trim(); }
        }
        /// <summary>
        /// DMS and PedigreeLong are auto-properties, stored exactly as passed, spaces included.
        /// </summary>
        public string DMS { get; set; }
        public string PedigreeLong { get; set; }
    }
}
