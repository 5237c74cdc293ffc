/*
 * Holds one Ayrshire bull as a flat row of export values: identifiers and names, nullable trait
 * numbers, text such as birth date and proof, and three price strings. Name and genetic text
 * fields are trimmed as they are set. The price setters read SettingsHelper.IsDorroraEmployee on
 * each assignment, so the flag must be set before the row is filled; values assigned while it is
 * false are lost.
 */
using System;
using Dorrora.DairySireSearch.Helpers;
using System.ComponentModel.DataAnnotations;
using AutoMapper;
using Newtonsoft.Json;

namespace Dorrora.DairySireSearch.Models
{
    /// <summary>
    /// Ayrshire export row with the three price columns, which keep a value only for Dorrora
    /// employees; otherwise the same columns as ExportAllTraitsAyrshireWithoutPriceModel.
    /// </summary>
    public class ExportAllTraitsAyrshireModel
    {
        /// <summary>
        /// Codes are stored exactly as given, without the trimming applied to the names.
        /// </summary>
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
                // Trims at set time, so "  Name " is stored as "Name"; null stays null and a
                // whitespace-only value becomes empty.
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
        /// Trait values are nullable, so a bull that lacks a trait keeps null rather than 0.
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
        public double? MastitisResistance { get; set; }
        public double? PredictedTransmittingAbilityType { get; set; }
        public double? BodySizeComposite { get; set; }
        public double? Stature { get; set; }
        public double? Strength { get; set; }
        public double? BodyDepth { get; set; }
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
        public double? BBR { get; set; }
        /// <summary>
        /// Birth date is held as text, with no parsing or format check here.
        /// </summary>
        public string BirthDate { get; set; }
        public string Proof { get; set; }
        /// <summary>
        /// Daughter and herd counts are whole numbers and may also be null.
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
                // Uses the same trimming as the names; a null casein value stays null.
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
        /// Stored untrimmed, unlike the casein and AAA fields around it.
        /// </summary>
        public string RecessivesOrHaplotypes { get; set; }
        private string aaa;
        public string AAA
        {
            get { return aaa; }
            set
            {
                // Trimmed like the casein fields.
                aaa = value?.Trim();
            }
        }
        /// <summary>
        /// DMS and the long pedigree are kept exactly as assigned.
        /// </summary>
        public string DMS { get; set; }
        public string PedigreeLong { get; set; }

        private string conventionalPrice;
        public string ConventionalPrice
        {
            get { return conventionalPrice; }
            set
            {
                // Kept only when the employee flag is true at assignment, as in the other priced
                // export rows.
                if (SettingsHelper.IsDorroraEmployee)
                {
                    // When the flag is false the assignment is dropped and the field keeps its
                    // earlier value, which is null on a new row.
                    conventionalPrice = value;
                }
            }
        }
        private string price501;
        public string Price501
        {
            get { return price501; }
            set
            {
                if (SettingsHelper.IsDorroraEmployee)
                {
                    // Same rule as the conventional price: a 501 price set while the flag is false
                    // is discarded.
                    price501 = value;
                }
            }
        }
        private string price601;
        public string Price601
        {
            get { return price601; }
            set
            {
                if (SettingsHelper.IsDorroraEmployee)
                {
                    // Same rule again for the 601 price; the getter never checks the flag, so it
                    // returns whatever was kept.
                    price601 = value;
                }
            }
        }
    }
}
