/*
 * Holds one row of sire data as a plain mutable object: identifier and label strings, nullable
 * double trait values, nullable int counts and free text fields. It has no constructor or methods,
 * so every value starts as null and is filled through setters. Five string setters trim their
 * input as it is assigned, while every other property stores exactly what it is given. No property
 * checks ranges or depends on another, so any mix of set and unset values is a valid instance.
 */
using System;

namespace Dorrora.DairySireSearch.Models
{
    public class ExportAllTraitsMilkingShorthornWithoutPriceModel
    {
        public string NAABCode { get; set; }
        public string BullKey { get; set; }

        /// <summary>
        /// Backing field for ShortName; it is written only through the setter, so it holds either
        /// null or a trimmed string.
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
                // The null-conditional keeps a null input as null instead of throwing; ' ABC ' is
                // stored as 'ABC', and an all-whitespace input becomes an empty string, not null.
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
        /// Every trait value is a nullable double, so a trait with no value stays null and can be
        /// told apart from a real zero.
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
        /// BirthDate is held as text with no parsing, so whatever format the caller supplies is
        /// kept as is.
        /// </summary>
        public string BirthDate { get; set; }
        public string Proof { get; set; }
        /// <summary>
        /// Counts are nullable ints; an unset count is null, not zero.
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
        /// Unlike the casein and AAA setters around it, this property is not trimmed, so any
        /// surrounding whitespace in the value is kept.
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
                aaa = value?.Trim();
            }
        }

        public string DMS { get; set; }
        public string PedigreeLong { get; set; }
    }
}
