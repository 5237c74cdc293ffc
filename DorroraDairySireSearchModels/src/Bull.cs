/*
 * Describes one bull in two forms: as a row in a local SQLite table through the sqlite-net
 * PrimaryKey attribute, and as a JSON object through Newtonsoft.Json. It carries identity codes,
 * pedigree names, genomic test flags and many nullable trait and index values. Most members are
 * plain stored properties; the rest are computed for display and marked JsonIgnore. The three
 * retail price getters share one filter: when SelectedMarketingList is set, a price shows only if
 * the bull's marketing-list JSON text pairs its code with that list. Price and PriceForBullList
 * are built from those filtered values. RecessivesOrHaplotypes merges the Recessive text and the
 * haplotype flag fields into one comma-separated label list, and writes back to Recessive while
 * doing so.
 */
namespace Dorrora.DairySireSearch.Models {
    using System;
    using System.Text;
    using Newtonsoft.Json;
    using SQLite;

    /// <summary>
    /// Local SQLite row keyed by BullKey, not Id; inserting two bulls with the same BullKey
    /// collides on the primary key.
    /// </summary>
    public class Bull {
        public int Id { get; set; }

        [PrimaryKey]
        public string BullKey { get; set; }
        public string NAABCode { get; set; }
        public string NAABCodeSecondary { get; set; }
        public string Breed { get; set; }
        public string Country { get; set; }
        public string RegistrationNumber { get; set; }
        public string ShortName { get; set; }        
        public string LongName { get; set; }
        public string Proof { get; set; }
        /// <summary>
        /// Nullable flags like this one keep a missing value apart from an explicit false.
        /// </summary>
        public bool? Polled { get; set; }
        public bool? IsDaughterProven { get; set; }
        public int? NumberOfDaughters { get; set; }
        public int? NumberOfHerds { get; set; }        
        public bool? IsGenomicProven { get; set; }
        public bool? IsRedOrRedCarrier { get; set; }
        public string BirthDate { get; set; }
        public string Controller { get; set; }
        public string KappaCasein { get; set; }
        public string BetaCasein { get; set; }
        public string AAA { get; set; }
        public string DMS { get; set; }
        public double? RHA { get; set; }
        public double? BBR { get; set; }
        public double? LifetimeNetMerit { get; set; }
        public double? LifetimeCheeseMerit { get; set; }
        public double? ICC { get; set; }
        public double? TPI { get; set; }
        public double? JPI { get; set; }
        public double? PPR { get; set; }
        public double? PTI { get; set; }
        public string SireBreed { get; set; }
        public string SireCountry { get; set; }
        public string SireRegistrationNumber { get; set; }
        public string SireShortName { get; set; }
        public string SireLongName { get; set; }
        public string DamBreed { get; set; }
        public string DamCountry { get; set; }
        public string DamRegistrationNumber { get; set; }
        public string DamName { get; set; }
        public string MGSShortName { get; set; }
        public string MGSBreed { get; set; }
        public string MGSCountry { get; set; }
        public string MGSRegistrationNumber { get; set; }
        public bool? IsActive { get; set; }
        /// <summary>
        /// IsValsatro reads a null IsDorrora as false through GetValueOrDefault, the same as an
        /// explicit false.
        /// </summary>
        public bool? IsDorrora { get; set; }
        /// <summary>
        /// Non-nullable, unlike the neighbouring flags, so a value that was never set reads as
        /// false.
        /// </summary>
        public bool IsUrus { get; set; }
        public string AvailabilityStatus { get; set; }
        public string ControllerNumber { get; set; }
        public string MGGSName { get; set; }
        public string MGGSBreed { get; set; }
        public string MGGSCountry { get; set; }
        public string MGGSRegistrationNumber { get; set; }
        public bool? IsGenomicOnly { get; set; }
        public string MGSLongName { get; set; }
        public string MGGSLongName { get; set; }
        public string HH0 { get; set; }
        public string HH1 { get; set; }
        public string HH2 { get; set; }
        public string HH3 { get; set; }
        public string HH4 { get; set; }
        public string HH5 { get; set; }
        public string HH6 { get; set; }
        public string HCD { get; set; }
        public string HHB { get; set; }
        public string HHC { get; set; }
        public string HHD { get; set; }
        public string HHM { get; set; }
        public string HMW { get; set; }
        public string PeakTestedHMW { get; set; }
        public string AH1 { get; set; }
        public string AH2 { get; set; }
        public string BH1 { get; set; }
        public string BH2 { get; set; }
        public string BHW { get; set; }
        public string BHD { get; set; }
        public string BHM { get; set; }
        public string JH1 { get; set; }
        public string JH2 { get; set; }
        public string JNS { get; set; }
        public string Recessive { get; set; }
        public double? SireCalvingEase { get; set; }
        public double? DaughterCalvingEase { get; set; }
        public double? DaughterStillbirth { get; set; }
        public double? SireStillbirth { get; set; }
        public double? SireCalvingEaseReliability { get; set; }
        public double? DaughterCalvingEaseReliability { get; set; }
        public double? DaughterStillbirthReliability { get; set; }
        public double? SireStillbirthReliability { get; set; }
        public double? EarlyFirstCalving { get; set; }
        public double? BodyConditionScore { get; set; }
        public double? MilkingSpeed { get; set; }
        public double? MilkingTemperament { get; set; }
        public double? MastitisResistance { get; set; }
        public double? DigitalDermatitis { get; set; }
        public double? PredictedTransmittingAbilityType { get; set; }
        public double? UdderComposite { get; set; }
        public double? DairyComposite { get; set; }
        public double? FeetAndLegComposite { get; set; }
        public double? BodySizeComposite { get; set; }
        public double? PredictedTransmittingAbilityTypeReliability { get; set; }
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
        public double? RearTeatRearView { get; set; }
        public double? RearTeatSideView { get; set; }
        public double? Mobility { get; set; }
        public double? JerseyUdderIndex { get; set; }
        public double? ProductiveLife { get; set; }
        public double? CowLivability { get; set; }
        public double? SomaticCellScore { get; set; }
        public double? DaughterPregnancyRate { get; set; }
        public double? CowConceptionRate { get; set; }
        public double? HeiferConceptionRate { get; set; }
        public double? SireConceptionRate { get; set; }
        public double? ExpectedFutureInbreeding { get; set; }
        public double? PregCheckValue { get; set; }
        public double? PregCheckPlusValue { get; set; }
        public double? PregCheckPlusTwoValue { get; set; }
        public double? PregCheckPlusLabel { get; set; }
        public double? PregCheckPlusTwoLabel { get; set; }
        public double? CDCBHypocaicemia { get; set; }
        public double? CDCBDisplacedAbomasum { get; set; }
        public double? CDCBKetosis { get; set; }
        public double? CDCBMastitis { get; set; }
        public double? CDCBMetritis { get; set; }
        public double? CDCBRetainedPlacenta { get; set; }
        public double? SireConceptionRateReliablity { get; set; }
        public double? PregCheckReliability { get; set; }
        public double? PregCheckPlusReliability { get; set; }
        public double? PregCheckPlusTwoReliability { get; set; }
        public string PriceCardCode501 { get; set; }
        public string PriceCardCode601 { get; set; }

        /// <summary>
        /// When a marketing list is selected, the stored price is shown only if
        /// ConventionalMarketingLists contains a JSON fragment pairing this NAABCode with that list
        /// id; otherwise null. With no list selected the stored price is always returned.
        /// </summary>
        public double? RetailPrice {
            // Reading only filters and never changes the stored value. For example, with NAABCode
            // "7HO1", list "42" selected, and ConventionalMarketingLists holding
            // "NAABCode":"7HO1","MarketingListId":"42", the stored price is returned; with list
            // "43" selected the getter gives null.
            get {
                // The quote after each value stops a list id of "4" from matching an entry for
                // "42". It also stops a code from matching a longer code that begins with it.
                if (this.SelectedMarketingList != null) {
                    // Plain substring match on serialized JSON, so the key order and quoting must
                    // be exactly "NAABCode":"...","MarketingListId":"...". A null list string
                    // gives null and the price is hidden.
                    if (this.ConventionalMarketingLists?.Contains("\"NAABCode\":\"" + this.NAABCode + "\",\"MarketingListId\":\"" + SelectedMarketingList + "\"") == true) {
                        return this.retailPrice;
                    } else {
                        return null;
                    }
                }

                if (this.SelectedMarketingList == null) {
                    return this.retailPrice;
                }

                return null;                
            }
            // Stores the value whatever list is selected, so a price hidden by the current list is
            // kept and shows again once SelectedMarketingList goes back to null.
            set {
                this.retailPrice = value;
            }
        }

        /// <summary>
        /// Holds the price exactly as set, before any marketing-list filtering; only the
        /// RetailPrice getter applies the filter.
        /// </summary>
        private double? retailPrice;

        /// <summary>
        /// Same rule as RetailPrice, but checked against SexedMarketingLists with a code built as
        /// "501" + NAABBreedCode + NAABAnimalCode, e.g. breed "HO" and animal "12345" give
        /// "501HO12345".
        /// </summary>
        public double? RetailPrice501 {
            get {
                if (this.SelectedMarketingList != null) {
                    // Only the breed and animal parts are used, not NAABCompanyCode. With both
                    // parts null, the searched code is just "501", which matches only an entry
                    // whose code is exactly that.
                    if (this.SexedMarketingLists?.Contains("\"NAABCode\":\"501" + this.NAABBreedCode + this.NAABAnimalCode + "\",\"MarketingListId\":\"" + SelectedMarketingList + "\"") == true) {
                        return this.retailPrice501;
                    } else {
                        return null;
                    }
                }

                if (this.SelectedMarketingList == null) {
                    return this.retailPrice501;
                }

                return null;                
            }
            set {
                this.retailPrice501 = value;
            }
        }

        private double? retailPrice501;

        /// <summary>
        /// Same as RetailPrice501 with the "601" prefix.
        /// </summary>
        public double? RetailPrice601 {
            get {
                if (this.SelectedMarketingList != null) {
                    // Reads the same SexedMarketingLists text as RetailPrice501, so for a given
                    // list id one list string can enable the 501 price, the 601 price, both or
                    // neither.
                    if (this.SexedMarketingLists?.Contains("\"NAABCode\":\"601" + this.NAABBreedCode + this.NAABAnimalCode + "\",\"MarketingListId\":\"" + SelectedMarketingList + "\"") == true) {
                        return this.retailPrice601;
                    } else {
                        return null;
                    }
                }

                if (this.SelectedMarketingList == null) {
                    return this.retailPrice601;
                }

                return null;                
            }
            set {
                this.retailPrice601 = value;
            }
        }

        private double? retailPrice601;
        public double? HeiferLivability { get; set; }
        public double? HeiferLivabilityReliability { get; set; }
        public double? FertilityAndFitness { get; set; }
        public double? Health { get; set; }
        public double? ProductionEfficiency { get; set; }
        public double? CheeseMaximizer { get; set; }
        public double? Sustainability { get; set; }
        public double? Fertility { get; set; }
        public double? AgeAtFirstCalving { get; set; }
        public double? Milk { get; set; }
        public double? Fat { get; set; }
        public double? FatPercent { get; set; }
        public double? Protein { get; set; }
        public double? ProteinPercent { get; set; }
        public double? CombinedFatAndProtein { get; set; }
        public double? LifetimeNetMeritRank { get; set; }
        public double? LifetimeNetMeritReliability { get; set; }
        public double? LifetimeFluidMerit { get; set; }
        public double? GrazingMerit { get; set; }
        public double? FeedSaved { get; set; }
        public double? FeedSavedReliability { get; set; }
        public double? RobotComposite { get; set; }
        public double? Mastitis { get; set; }
        public double? Lameness { get; set; }
        public double? Mertritis { get; set; }
        public double? RetainedPlacenta { get; set; }
        public double? DisplacedAbomasum { get; set; }
        public double? Ketosis { get; set; }
        public double? DairyWellnessProfitIndex { get; set; }
        public double? WellnessTraitIndex { get; set; }
        public double? CalfWellnessTraitIndex { get; set; }
        public string Status { get; set; }

        /// <summary>
        /// JsonIgnore keeps this computed value out of Newtonsoft.Json output and input; the same
        /// holds for the other members marked with it below.
        /// </summary>
        [JsonIgnore]
        public bool IsValsatro {
            get {
                // A true IsDorrora decides alone; a null or false one falls through to the
                // Controller check.
                if (IsDorrora.GetValueOrDefault()) {
                    return true;
                }
                if (!string.IsNullOrEmpty(Controller)) {
                    // Lowercasing first makes the match ignore case, and the substring test means
                    // any Controller text that contains either word counts, even inside a longer
                    // name. Any other non-empty Controller gives false.
                    if (Controller.ToLower().Contains("galtenix")) {
                        return true;
                    }
                    if (Controller.ToLower().Contains("jetstream")) {
                        return true;
                    }
                    return false;
                }
                return false;
            }
        }

        [JsonIgnore]
        public string PedigreeLong {
            get {
                // Null names become empty text, so missing ancestors still leave the " x "
                // separators, e.g. "A x  x ".
                return SireShortName?.Trim() + " x " + MGSShortName?.Trim() + " x " + MGGSName?.Trim();
            }
        }

        /// <summary>
        /// Joins the filtered prices. For example, RetailPrice 25, RetailPrice501 40 and
        /// RetailPrice601 null give "25;   501: 40". When RetailPrice is hidden or null, nothing is
        /// written for it, so the text starts directly with the separator.
        /// </summary>
        [JsonIgnore]
        public string Price {
            get {
                StringBuilder price = new StringBuilder();
                // A null double? is appended as nothing, so no placeholder text appears for a
                // hidden price.
                price.Append(this.RetailPrice);
                // A null double? formats as empty text, so this test passes only when a price is
                // still present after the marketing-list filter.
                if (!string.IsNullOrEmpty(this.RetailPrice501.ToString())) {
                    price.Append(string.Format(";   501: {0}", this.RetailPrice501));
                }
                if (!string.IsNullOrEmpty(this.RetailPrice601.ToString())) {
                    price.Append(string.Format(";   601: {0}", this.RetailPrice601));
                }

                return price.ToString();
            }
        }

        /// <summary>
        /// Shows RetailPrice and RetailPrice501 only; RetailPrice601 is left out. With 25 and 40
        /// the builder holds "25 || 40", which becomes "25 | 40". Only 25 gives "25 |", only 40
        /// gives "| 40", and neither gives empty text.
        /// </summary>
        [JsonIgnore]
        public string PriceForBullList {
            get {
                StringBuilder price = new StringBuilder();
                if (!string.IsNullOrEmpty(this.RetailPrice.ToString())) {
                    // string.Format uses the current culture, so a price such as 12.5 can print
                    // with a comma as the decimal mark in some cultures.
                    price.Append(string.Format("{0} |", this.RetailPrice));
                }
                if (!string.IsNullOrEmpty(this.RetailPrice501.ToString())) {
                    price.Append(string.Format("| {0}", this.RetailPrice501));                    
                }
                // The doubled bar appears only when both values are present, since each half adds
                // one bar on its inner side.
                if (price.ToString().Contains("||")) price = price.Replace("||", "|");
                // Trim removes only outer whitespace, so the lone bar in "25 |" or "| 40" stays.
                return price.ToString().Trim();
            }
        }
        
        [JsonIgnore]
        public string Name {
            get {
                // Whitespace-only ShortName counts as missing and falls back to LongName, which
                // may itself be null.
                if (!string.IsNullOrWhiteSpace(this.ShortName)) return this.ShortName;                
                return this.LongName;
            }
        }

        /// <summary>
        /// Either rule alone marks the bull. Contains is case-sensitive and matches "XD" anywhere
        /// in NAABCode. The LongName test needs the trailing space, so "UR Example" counts but
        /// "URBAN" does not. A null field counts as no match.
        /// </summary>
        [JsonIgnore]
        public bool IsUnregistered {
            get {
                if (this.NAABCode?.Contains("XD") == true) {
                    return true;
                }

                if (this.LongName?.StartsWith("UR ") == true) {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Worked trace: Recessive "X=TY,Z=TP*" with HH1 "1" and HMW "2" gives "TY, TP*, HH1,
        /// HMW2". Labels follow a fixed order: Recessive parts, HH0 to HH6, HCD and the HH letter
        /// flags, the HMW labels, then the JH, JNS, BH and AH flags.
        /// </summary>
        [JsonIgnore]
        public string RecessivesOrHaplotypes {
            get {
                var recessives = new StringBuilder();
                // This getter writes back to Recessive, turning null into empty text, so reading
                // the property changes the stored value.
                if (string.IsNullOrEmpty(this.Recessive)) { this.Recessive = string.Empty; }
                             
                // Entries are split on commas; for each, the text after "=" is taken, 3 characters
                // if the entry has "*" and 2 otherwise, e.g. "X=TY" gives "TY". An entry without
                // "=" or with fewer characters after it throws.
                if (this.Recessive.Contains("=")) {
                    foreach (var recessive in this.Recessive.Split(',')) {
                        // The star test looks at the whole entry, not only the part after "=", so
                        // a "*" placed before "=" also makes it read 3 characters.
                        if (recessive.Contains("*")) {
                             recessives.Append(", " + recessive.Substring(recessive.IndexOf("=") + 1, 3));
                        } else {
                             recessives.Append(", " + recessive.Substring(recessive.IndexOf("=") + 1, 2));
                        }
                      
                    }

                    // Drops the leading ", " added before the first entry.
                    recessives.Remove(0, 2);
                } else {
                    // Recessive without "=" is copied whole, e.g. "TL" stays "TL", and each set
                    // flag is then added after it with ", ".
                    recessives.Append(this.Recessive);
                }

                // A flag counts as set when it is non-blank and not exactly "0".
                if (!string.IsNullOrEmpty(this.HH0?.Trim()) && HH0 != "0") {
                    recessives.Append(", HH0");
                }
                if (!string.IsNullOrEmpty(HH1?.Trim()) && HH1 != "0" ) {
                    recessives.Append(", HH1");
                }
                if (!string.IsNullOrEmpty(HH2?.Trim()) && HH2 != "0") {
                    recessives.Append(", HH2");
                }
                if (!string.IsNullOrEmpty(HH3?.Trim()) && HH3 != "0") {
                    recessives.Append(", HH3");
                }
                if (!string.IsNullOrEmpty(HH4?.Trim()) && HH4 != "0") {
                    recessives.Append(", HH4");
                }
                if (!string.IsNullOrEmpty(HH5?.Trim()) && HH5 != "0") {
                    recessives.Append(", HH5");
                }
                if (!string.IsNullOrEmpty(HH6?.Trim())  && HH6 != "0") {
                    recessives.Append(", HH6");
                }
                if (!string.IsNullOrEmpty(HCD?.Trim()) && HCD != "0") {
                    recessives.Append(", HCD");
                }
                if (!string.IsNullOrEmpty(HHB?.Trim()) && HHB != "0") {
                    recessives.Append(", HHB");
                }
                if (!string.IsNullOrEmpty(HHC?.Trim()) && HHC != "0") {
                    recessives.Append(", HHC");
                }
                if (!string.IsNullOrEmpty(HHD?.Trim()) && HHD != "0") {
                    recessives.Append(", HHD");
                }
                if (!string.IsNullOrEmpty(HHM?.Trim()) && HHM != "0") {
                    recessives.Append(", HHM");
                }
                // Unlike the flags above, these two emit a label per value: "0" and "1" for
                // PeakTestedHMW, "0" to "4" for HMW; any other value adds nothing.
                if (!string.IsNullOrEmpty(PeakTestedHMW?.Trim()) && PeakTestedHMW == "0") {
                    recessives.Append(", HMWF");
                } else if (!string.IsNullOrEmpty(PeakTestedHMW?.Trim()) && PeakTestedHMW == "1") {
                    recessives.Append(", HMWC");
                }
                if (!string.IsNullOrEmpty(HMW?.Trim()) && HMW == "0") {
                    recessives.Append(", HMW0");
                } else if (!string.IsNullOrEmpty(HMW?.Trim()) && HMW == "1") {
                    recessives.Append(", HMW1");
                } else if (!string.IsNullOrEmpty(HMW?.Trim()) && HMW == "2") {
                    recessives.Append(", HMW2");
                } else if (!string.IsNullOrEmpty(HMW?.Trim()) && HMW == "3") {
                    recessives.Append(", HMW3");
                } else if (!string.IsNullOrEmpty(HMW?.Trim()) && HMW == "4") {
                    recessives.Append(", HMW4");
                }
                if (!string.IsNullOrEmpty(JH1?.Trim()) && JH1 != "0") {
                    recessives.Append(", JH1");
                }
                if (!string.IsNullOrEmpty(JH2?.Trim()) && JH2 != "0") {
                    recessives.Append(", JH2");
                }
                if (!string.IsNullOrEmpty(JNS?.Trim()) && JNS != "0") {
                    recessives.Append(", JNS");
                }
                if (!string.IsNullOrEmpty(BH1?.Trim()) && BH1 != "0") {
                    recessives.Append(", BH1");
                }
                if (!string.IsNullOrEmpty(BH2?.Trim()) && BH2 != "0") {
                    recessives.Append(", BH2");
                }
                if (!string.IsNullOrEmpty(BHW?.Trim()) && BHW != "0") {
                    recessives.Append(", BHW");
                }
                if (!string.IsNullOrEmpty(BHD?.Trim()) && BHD != "0") {
                    recessives.Append(", BHD");
                }
                if (!string.IsNullOrEmpty(BHM?.Trim()) && BHM != "0") {
                    recessives.Append(", BHM");
                }
                if (!string.IsNullOrEmpty(AH1?.Trim()) && AH1 != "0") {
                    recessives.Append(", AH1");
                }
                if (!string.IsNullOrEmpty(AH2?.Trim()) && AH2 != "0") {
                    recessives.Append(", AH2");
                }
                // When Recessive was empty the text begins with ", " from the first haplotype,
                // which is removed here. If Recessive contained "=" but every part produced empty
                // text, the first part is not stripped and a leading ", " can remain.
                if (!string.IsNullOrEmpty(recessives.ToString()) && string.IsNullOrEmpty(Recessive) == true)
                    recessives.Remove(0, 2);

                // Gives empty text when Recessive is empty and no flag is set, because the final
                // strip is skipped on an empty builder.
                return recessives.ToString();
            }
        }

        /// <summary>
        /// Used with NAABAnimalCode by RetailPrice501 and RetailPrice601 to build the sexed codes
        /// they search for.
        /// </summary>
        public string NAABBreedCode { get; set; }
        public string NAABCompanyCode { get; set; }
        public string NAABAnimalCode { get; set; }
        /// <summary>
        /// Secondary NAAB parts default to empty rather than null, unlike the primary ones.
        /// </summary>
        public string SecondaryNAABBreedCode { get; set; } = string.Empty;
        public string SecondaryNAABCompanyCode { get; set; } = string.Empty;
        public string SecondaryNAABAnimalCode { get; set; } = string.Empty;

        /// <summary>
        /// Plain concatenation with no separator, e.g. "HO" + "USA" + "123" gives "HOUSA123"; null
        /// parts add nothing. Both properties return the same value.
        /// </summary>
        public string BreedCountryRegistrationNumber {
            get {
                return Breed + Country + RegistrationNumber;
            }
        }

        public string BreedCountryRegistration {
            get {
                return Breed + Country + RegistrationNumber;
            }
        }

        public DateTime UpdateDate { get; set; }
        public DateTimeOffset? MarketingUpdateDate { get; set; }
        /// <summary>
        /// Kept as raw JSON text. RetailPrice searches it by substring rather than parsing it, so
        /// its exact key order and quoting decide whether a price shows.
        /// </summary>
        public string ConventionalMarketingLists { get; set; }
        /// <summary>
        /// Searched the same way by RetailPrice501 and RetailPrice601, for codes that carry the 501
        /// or 601 prefix.
        /// </summary>
        public string SexedMarketingLists { get; set; }
        /// <summary>
        /// Not serialized; set on the client to filter the prices above. Null means no filtering.
        /// </summary>
        [JsonIgnore]
        public string SelectedMarketingList { get; set; }
    }
}
