/*
 * Holds one bull's full record as a flat set of auto-properties. Newtonsoft.Json fills these from,
 * and writes them to, JSON objects keyed by short codes, and the SQLite PrimaryKey attribute lets
 * the same object be stored as a table row keyed by Index. No member has logic, so values pass
 * through unchanged between the JSON payload and the row. Most members pair
 * NullValueHandling.Ignore with a nullable or reference type, so a trait missing from the payload
 * stays null instead of turning into zero or false.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using SQLite;

namespace Dorrora.DairySireSearch.Models
{
    /// <summary>
    /// When sqlite-net maps this type, the C# property names become the column names, not the JSON
    /// keys. Renaming a property changes the stored column but leaves the JSON contract alone, and
    /// changing a JsonProperty key does the reverse.
    /// </summary>
    public class BullDetail : ModelBase
    {
        /// <summary>
        /// Index is the row identity. PrimaryKey is set without AutoIncrement, so the value is
        /// whatever arrives under "Idx" or whatever the caller sets. Two records with the same Idx
        /// collide in the table, and a payload without Idx leaves Index at 0.
        /// </summary>
        [JsonProperty("Idx")]
        [PrimaryKey]
        public int Index { get; set; }
        /// <summary>
        /// BullKey, Breed, Country and RegistrationNumber (a0, a3, a4, a5) carry no
        /// NullValueHandling, so their nulls follow the serializer's own settings rather than the
        /// per-property Ignore used elsewhere. With default settings, a null here is written as an
        /// explicit JSON null instead of being omitted.
        /// </summary>
        [JsonProperty("a0")]
        public string BullKey { get; set; }
        /// <summary>
        /// With Ignore, deserializing a JSON null for "a1" skips the setter, so NAABCode keeps its
        /// current value, which is null on a fresh instance. Serializing a null NAABCode leaves
        /// "a1" out of the output entirely.
        /// </summary>
        [JsonProperty("a1", NullValueHandling = NullValueHandling.Ignore)]
        public string NAABCode { get; set; }
        /// <summary>
        /// The key, not the property name, must match the JSON source, and each key must stay
        /// unique within this class. Json.NET rejects a type with two members mapped to the same
        /// name, so adding another property keyed "a2" would clash with this one.
        /// </summary>
        [JsonProperty("a2", NullValueHandling = NullValueHandling.Ignore)]
        public string NAABCodeSecondary { get; set; }
        [JsonProperty("a3")]
        public string Breed { get; set; }
        [JsonProperty("a4")]
        public string Country { get; set; }
        [JsonProperty("a5")]
        public string RegistrationNumber { get; set; }
        /// <summary>
        /// ShortName and LongName are independent optional strings. Nothing here derives one from
        /// the other, so a record may carry either, both or neither.
        /// </summary>
        [JsonProperty("a6", NullValueHandling = NullValueHandling.Ignore)]
        public string ShortName { get; set; }
        [JsonProperty("a7", NullValueHandling = NullValueHandling.Ignore)]
        public string LongName { get; set; }
        [JsonProperty("a8", NullValueHandling = NullValueHandling.Ignore)]
        public string Proof { get; set; }
        /// <summary>
        /// A bool? has three states: true, false, or null when "a9" is absent or null, and null
        /// must not be read as false. The same holds for every bool? flag in this class (b0, b3,
        /// b4, e3, e4 and f1).
        /// </summary>
        [JsonProperty("a9", NullValueHandling = NullValueHandling.Ignore)]
        public bool? Polled { get; set; }
        [JsonProperty("b0", NullValueHandling = NullValueHandling.Ignore)]
        public bool? IsDaughterProven { get; set; }
        /// <summary>
        /// Daughter and herd counts are int?, so null means not reported, which is distinct from a
        /// reported 0. Any count filter needs an explicit null branch.
        /// </summary>
        [JsonProperty("b1", NullValueHandling = NullValueHandling.Ignore)]
        public int? NumberOfDaughters { get; set; }
        [JsonProperty("b2", NullValueHandling = NullValueHandling.Ignore)]
        public int? NumberOfHerds { get; set; }
        [JsonProperty("b3", NullValueHandling = NullValueHandling.Ignore)]
        public bool? IsGenomicProven { get; set; }
        [JsonProperty("b4", NullValueHandling = NullValueHandling.Ignore)]
        public bool? IsRedOrRedCarrier { get; set; }
        /// <summary>
        /// BirthDate keeps the raw string from "b5" and is not parsed to DateTime. No culture or
        /// time-zone conversion happens here, any ordering on it is textual, and a malformed value
        /// is kept as it arrives.
        /// </summary>
        [JsonProperty("b5", NullValueHandling = NullValueHandling.Ignore)]
        public string BirthDate { get; set; }
        [JsonProperty("b6", NullValueHandling = NullValueHandling.Ignore)]
        public string Controller { get; set; }
        /// <summary>
        /// KappaCasein, BetaCasein, AAA and DMS are kept as free text with no validation or enum
        /// mapping. Two values that differ only in case or spacing count as different strings.
        /// </summary>
        [JsonProperty("b7", NullValueHandling = NullValueHandling.Ignore)]
        public string KappaCasein { get; set; }
        [JsonProperty("b8", NullValueHandling = NullValueHandling.Ignore)]
        public string BetaCasein { get; set; }
        [JsonProperty("b9", NullValueHandling = NullValueHandling.Ignore)]
        public string AAA { get; set; }
        [JsonProperty("c0", NullValueHandling = NullValueHandling.Ignore)]
        public string DMS { get; set; }
        /// <summary>
        /// The scores from c1 to c9 are double?, so a missing score stays null. Code that sorts or
        /// sums them must treat null separately from 0.0. Filling null with 0 would, for example,
        /// rank an unscored bull alongside one that truly scored zero.
        /// </summary>
        [JsonProperty("c1", NullValueHandling = NullValueHandling.Ignore)]
        public double? RHA { get; set; }
        [JsonProperty("c2", NullValueHandling = NullValueHandling.Ignore)]
        public double? BBR { get; set; }
        [JsonProperty("c3", NullValueHandling = NullValueHandling.Ignore)]
        public double? LifetimeNetMerit { get; set; }
        [JsonProperty("c4", NullValueHandling = NullValueHandling.Ignore)]
        public double? LifetimeCheeseMerit { get; set; }
        [JsonProperty("c5", NullValueHandling = NullValueHandling.Ignore)]
        public double? ICC { get; set; }
        [JsonProperty("c6", NullValueHandling = NullValueHandling.Ignore)]
        public double? TPI { get; set; }
        [JsonProperty("c7", NullValueHandling = NullValueHandling.Ignore)]
        public double? JPI { get; set; }
        [JsonProperty("c8", NullValueHandling = NullValueHandling.Ignore)]
        public double? PPR { get; set; }
        [JsonProperty("c9", NullValueHandling = NullValueHandling.Ignore)]
        public double? PTI { get; set; }
        /// <summary>
        /// The pedigree strings (d0 to e2 and e7 to f3) are all independent and optional, so
        /// SireRegistrationNumber can be present while SireBreed is null. MGSLongName and
        /// MGGSLongName sit at f2 and f3, away from the rest of their group, so key prefix is not a
        /// reliable way to group fields by ancestor.
        /// </summary>
        [JsonProperty("d0", NullValueHandling = NullValueHandling.Ignore)]
        public string SireBreed { get; set; }
        [JsonProperty("d1", NullValueHandling = NullValueHandling.Ignore)]
        public string SireCountry { get; set; }
        [JsonProperty("d2", NullValueHandling = NullValueHandling.Ignore)]
        public string SireRegistrationNumber { get; set; }
        [JsonProperty("d3", NullValueHandling = NullValueHandling.Ignore)]
        public string SireShortName { get; set; }
        [JsonProperty("d4", NullValueHandling = NullValueHandling.Ignore)]
        public string SireLongName { get; set; }
        [JsonProperty("d5", NullValueHandling = NullValueHandling.Ignore)]
        public string DamBreed { get; set; }
        [JsonProperty("d6", NullValueHandling = NullValueHandling.Ignore)]
        public string DamCountry { get; set; }
        [JsonProperty("d7", NullValueHandling = NullValueHandling.Ignore)]
        public string DamRegistrationNumber { get; set; }
        [JsonProperty("d8", NullValueHandling = NullValueHandling.Ignore)]
        public string DamName { get; set; }
        [JsonProperty("d9", NullValueHandling = NullValueHandling.Ignore)]
        public string MGSShortName { get; set; }
        [JsonProperty("e0", NullValueHandling = NullValueHandling.Ignore)]
        public string MGSBreed { get; set; }
        [JsonProperty("e1", NullValueHandling = NullValueHandling.Ignore)]
        public string MGSCountry { get; set; }
        [JsonProperty("e2", NullValueHandling = NullValueHandling.Ignore)]
        public string MGSRegistrationNumber { get; set; }
        [JsonProperty("e3", NullValueHandling = NullValueHandling.Ignore)]
        public bool? IsActive { get; set; }
        [JsonProperty("e4", NullValueHandling = NullValueHandling.Ignore)]
        public bool? IsDorrora { get; set; }
        /// <summary>
        /// AvailabilityStatus and ControllerNumber are plain strings that are stored as received.
        /// Any allowed set of values is not enforced here.
        /// </summary>
        [JsonProperty("e5", NullValueHandling = NullValueHandling.Ignore)]
        public string AvailabilityStatus { get; set; }
        [JsonProperty("e6", NullValueHandling = NullValueHandling.Ignore)]
        public string ControllerNumber { get; set; }
        [JsonProperty("e7", NullValueHandling = NullValueHandling.Ignore)]
        public string MGGSName { get; set; }
        [JsonProperty("e8", NullValueHandling = NullValueHandling.Ignore)]
        public string MGGSBreed { get; set; }
        [JsonProperty("e9", NullValueHandling = NullValueHandling.Ignore)]
        public string MGGSCountry { get; set; }
        [JsonProperty("f0", NullValueHandling = NullValueHandling.Ignore)]
        public string MGGSRegistrationNumber { get; set; }
        [JsonProperty("f1", NullValueHandling = NullValueHandling.Ignore)]
        public bool? IsGenomicOnly { get; set; }
        [JsonProperty("f2", NullValueHandling = NullValueHandling.Ignore)]
        public string MGSLongName { get; set; }
        [JsonProperty("f3", NullValueHandling = NullValueHandling.Ignore)]
        public string MGGSLongName { get; set; }
        /// <summary>
        /// HH0 through HH6 map to f4 through f10. Keys are not fixed-width: f10, g10 to g17 and w10
        /// to w12 have two-digit suffixes. Code that splits a key into one letter and one digit
        /// would misread them.
        /// </summary>
        [JsonProperty("f4", NullValueHandling = NullValueHandling.Ignore)]
        public string HH0 { get; set; }
        [JsonProperty("f5", NullValueHandling = NullValueHandling.Ignore)]
        public string HH1 { get; set; }
        [JsonProperty("f6", NullValueHandling = NullValueHandling.Ignore)]
        public string HH2 { get; set; }
        [JsonProperty("f7", NullValueHandling = NullValueHandling.Ignore)]
        public string HH3 { get; set; }
        [JsonProperty("f8", NullValueHandling = NullValueHandling.Ignore)]
        public string HH4 { get; set; }
        [JsonProperty("f9", NullValueHandling = NullValueHandling.Ignore)]
        public string HH5 { get; set; }
        [JsonProperty("f10", NullValueHandling = NullValueHandling.Ignore)]
        public string HH6 { get; set; }
        /// <summary>
        /// The codes from g0 to g17 are opaque strings copied verbatim from JSON. Nothing here
        /// parses them, so any interpretation of their contents belongs to the code that reads
        /// them.
        /// </summary>
        [JsonProperty("g0", NullValueHandling = NullValueHandling.Ignore)]
        public string HCD { get; set; }
        [JsonProperty("g1", NullValueHandling = NullValueHandling.Ignore)]
        public string HHB { get; set; }
        [JsonProperty("g2", NullValueHandling = NullValueHandling.Ignore)]
        public string HHC { get; set; }
        [JsonProperty("g3", NullValueHandling = NullValueHandling.Ignore)]
        public string HHD { get; set; }
        [JsonProperty("g4", NullValueHandling = NullValueHandling.Ignore)]
        public string HHM { get; set; }
        [JsonProperty("g5", NullValueHandling = NullValueHandling.Ignore)]
        public string AH1 { get; set; }
        [JsonProperty("g6", NullValueHandling = NullValueHandling.Ignore)]
        public string AH2 { get; set; }
        [JsonProperty("g7", NullValueHandling = NullValueHandling.Ignore)]
        public string BH1 { get; set; }
        [JsonProperty("g8", NullValueHandling = NullValueHandling.Ignore)]
        public string BH2 { get; set; }
        [JsonProperty("g9", NullValueHandling = NullValueHandling.Ignore)]
        public string BHW { get; set; }
        [JsonProperty("g10", NullValueHandling = NullValueHandling.Ignore)]
        public string BHD { get; set; }
        [JsonProperty("g11", NullValueHandling = NullValueHandling.Ignore)]
        public string BHM { get; set; }
        [JsonProperty("g12", NullValueHandling = NullValueHandling.Ignore)]
        public string JH1 { get; set; }
        [JsonProperty("g13", NullValueHandling = NullValueHandling.Ignore)]
        public string JH2 { get; set; }
        [JsonProperty("g14", NullValueHandling = NullValueHandling.Ignore)]
        public string Recessive { get; set; }
        [JsonProperty("g15", NullValueHandling = NullValueHandling.Ignore)]
        public string JNS { get; set; }
        [JsonProperty("g16", NullValueHandling = NullValueHandling.Ignore)]
        public string HMW { get; set; }
        [JsonProperty("g17", NullValueHandling = NullValueHandling.Ignore)]
        public string PeakTestedHMW { get; set; }
        /// <summary>
        /// Each calving trait and its reliability (h0–h3 against h4–h7) are separate nullable
        /// doubles. A trait can arrive without its reliability or the reverse, and no range is
        /// checked on either.
        /// </summary>
        [JsonProperty("h0", NullValueHandling = NullValueHandling.Ignore)]
        public double? SireCalvingEase { get; set; }
        [JsonProperty("h1", NullValueHandling = NullValueHandling.Ignore)]
        public double? DaughterCalvingEase { get; set; }
        [JsonProperty("h2", NullValueHandling = NullValueHandling.Ignore)]
        public double? DaughterStillbirth { get; set; }
        [JsonProperty("h3", NullValueHandling = NullValueHandling.Ignore)]
        public double? SireStillbirth { get; set; }
        [JsonProperty("h4", NullValueHandling = NullValueHandling.Ignore)]
        public double? SireCalvingEaseReliability { get; set; }
        [JsonProperty("h5", NullValueHandling = NullValueHandling.Ignore)]
        public double? DaughterCalvingEaseReliability { get; set; }
        [JsonProperty("h6", NullValueHandling = NullValueHandling.Ignore)]
        public double? DaughterStillbirthReliability { get; set; }
        [JsonProperty("h7", NullValueHandling = NullValueHandling.Ignore)]
        public double? SireStillbirthReliability { get; set; }
        [JsonProperty("h8", NullValueHandling = NullValueHandling.Ignore)]
        public double? EarlyFirstCalving { get; set; }
        /// <summary>
        /// Keys skip some letters and indexes, for example i, k, m, q and x, and u3 to u5. A new
        /// property may take any unused key, provided it does not reuse one that is already
        /// assigned.
        /// </summary>
        [JsonProperty("j0", NullValueHandling = NullValueHandling.Ignore)]
        public double? BodyConditionScore { get; set; }
        [JsonProperty("j1", NullValueHandling = NullValueHandling.Ignore)]
        public double? MilkingSpeed { get; set; }
        [JsonProperty("j2", NullValueHandling = NullValueHandling.Ignore)]
        public double? MilkingTemperament { get; set; }
        [JsonProperty("j3", NullValueHandling = NullValueHandling.Ignore)]
        public double? MastitisResistance { get; set; }
        [JsonProperty("j4", NullValueHandling = NullValueHandling.Ignore)]
        public double? DigitalDermatitis { get; set; }
        /// <summary>
        /// The type composites (l0–l4) and their single reliability (l5) are independent values.
        /// Nothing here recomputes a composite from the linear traits below, so each is only what
        /// the payload supplied.
        /// </summary>
        [JsonProperty("l0", NullValueHandling = NullValueHandling.Ignore)]
        public double? PredictedTransmittingAbilityType { get; set; }
        [JsonProperty("l1", NullValueHandling = NullValueHandling.Ignore)]
        public double? UdderComposite { get; set; }
        [JsonProperty("l2", NullValueHandling = NullValueHandling.Ignore)]
        public double? DairyComposite { get; set; }
        [JsonProperty("l3", NullValueHandling = NullValueHandling.Ignore)]
        public double? FeetAndLegComposite { get; set; }
        [JsonProperty("l4", NullValueHandling = NullValueHandling.Ignore)]
        public double? BodySizeComposite { get; set; }
        [JsonProperty("l5", NullValueHandling = NullValueHandling.Ignore)]
        public double? PredictedTransmittingAbilityTypeReliability { get; set; }
        /// <summary>
        /// The linear traits from n0 to n9 and the udder traits from o0 to o9 are plain nullable
        /// doubles. A record from a breed or source that omits them keeps every one of them null.
        /// </summary>
        [JsonProperty("n0", NullValueHandling = NullValueHandling.Ignore)]
        public double? Stature { get; set; }
        [JsonProperty("n1", NullValueHandling = NullValueHandling.Ignore)]
        public double? Strength { get; set; }
        [JsonProperty("n2", NullValueHandling = NullValueHandling.Ignore)]
        public double? BodyDepth { get; set; }
        [JsonProperty("n3", NullValueHandling = NullValueHandling.Ignore)]
        public double? DairyForm { get; set; }
        [JsonProperty("n4", NullValueHandling = NullValueHandling.Ignore)]
        public double? RumpAngle { get; set; }
        [JsonProperty("n5", NullValueHandling = NullValueHandling.Ignore)]
        public double? ThurlWidth { get; set; }
        [JsonProperty("n6", NullValueHandling = NullValueHandling.Ignore)]
        public double? RearLegsSideView { get; set; }
        [JsonProperty("n7", NullValueHandling = NullValueHandling.Ignore)]
        public double? RearLegsRearView { get; set; }
        [JsonProperty("n8", NullValueHandling = NullValueHandling.Ignore)]
        public double? FootAngle { get; set; }
        [JsonProperty("n9", NullValueHandling = NullValueHandling.Ignore)]
        public double? FeetAndLegsScore { get; set; }
        [JsonProperty("o0", NullValueHandling = NullValueHandling.Ignore)]
        public double? ForeUdderAttachement { get; set; }
        [JsonProperty("o1", NullValueHandling = NullValueHandling.Ignore)]
        public double? RearUdderHeight { get; set; }
        [JsonProperty("o2", NullValueHandling = NullValueHandling.Ignore)]
        public double? RearUdderWidth { get; set; }
        [JsonProperty("o3", NullValueHandling = NullValueHandling.Ignore)]
        public double? UdderCleft { get; set; }
        [JsonProperty("o4", NullValueHandling = NullValueHandling.Ignore)]
        public double? UdderDepth { get; set; }
        [JsonProperty("o5", NullValueHandling = NullValueHandling.Ignore)]
        public double? FrontTeatPlacement { get; set; }
        [JsonProperty("o6", NullValueHandling = NullValueHandling.Ignore)]
        public double? RearTeatPlacement { get; set; }
        [JsonProperty("o7", NullValueHandling = NullValueHandling.Ignore)]
        public double? TeatLength { get; set; }
        [JsonProperty("o8", NullValueHandling = NullValueHandling.Ignore)]
        public double? RearTeatRearView { get; set; }
        [JsonProperty("o9", NullValueHandling = NullValueHandling.Ignore)]
        public double? RearTeatSideView { get; set; }
        [JsonProperty("p0", NullValueHandling = NullValueHandling.Ignore)]
        public double? Mobility { get; set; }
        [JsonProperty("p1", NullValueHandling = NullValueHandling.Ignore)]
        public double? JerseyUdderIndex { get; set; }
        /// <summary>
        /// The longevity and fertility values from r0 to r9 can each be absent on their own. A null
        /// ExpectedFutureInbreeding, for instance, says nothing about whether DaughterPregnancyRate
        /// is set.
        /// </summary>
        [JsonProperty("r0", NullValueHandling = NullValueHandling.Ignore)]
        public double? ProductiveLife { get; set; }
        [JsonProperty("r1", NullValueHandling = NullValueHandling.Ignore)]
        public double? CowLivability { get; set; }
        [JsonProperty("r2", NullValueHandling = NullValueHandling.Ignore)]
        public double? SomaticCellScore { get; set; }

        [JsonProperty("r3", NullValueHandling = NullValueHandling.Ignore)]
        public double? DaughterPregnancyRate { get; set; }
        [JsonProperty("r4", NullValueHandling = NullValueHandling.Ignore)]
        public double? CowConceptionRate { get; set; }
        [JsonProperty("r5", NullValueHandling = NullValueHandling.Ignore)]
        public double? HeiferConceptionRate { get; set; }
        [JsonProperty("r6", NullValueHandling = NullValueHandling.Ignore)]
        public double? SireConceptionRate { get; set; }
        [JsonProperty("r7", NullValueHandling = NullValueHandling.Ignore)]
        public double? ExpectedFutureInbreeding { get; set; }
        [JsonProperty("r8", NullValueHandling = NullValueHandling.Ignore)]
        public double? PregCheckValue { get; set; }
        [JsonProperty("r9", NullValueHandling = NullValueHandling.Ignore)]
        public double? PregCheckPlusValue { get; set; }
        [JsonProperty("s0", NullValueHandling = NullValueHandling.Ignore)]
        public double? PregCheckPlusTwoValue { get; set; }
        [JsonProperty("s1", NullValueHandling = NullValueHandling.Ignore)]
        public double? PregCheckPlusLabel { get; set; }
        [JsonProperty("s2", NullValueHandling = NullValueHandling.Ignore)]
        public double? PregCheckPlusTwoLabel { get; set; }
        /// <summary>
        /// The CDCB-prefixed health values (s3–s8) and the unprefixed Mastitis, Ketosis and similar
        /// values (y0–y5) are filled from different keys. Nothing copies one group into the other,
        /// so "s6" sets only CDCBMastitis and "y0" sets only Mastitis.
        /// </summary>
        [JsonProperty("s3", NullValueHandling = NullValueHandling.Ignore)]
        public double? CDCBHypocaicemia { get; set; }
        [JsonProperty("s4", NullValueHandling = NullValueHandling.Ignore)]
        public double? CDCBDisplacedAbomasum { get; set; }
        [JsonProperty("s5", NullValueHandling = NullValueHandling.Ignore)]
        public double? CDCBKetosis { get; set; }
        [JsonProperty("s6", NullValueHandling = NullValueHandling.Ignore)]
        public double? CDCBMastitis { get; set; }
        [JsonProperty("s7", NullValueHandling = NullValueHandling.Ignore)]
        public double? CDCBMetritis { get; set; }
        [JsonProperty("s8", NullValueHandling = NullValueHandling.Ignore)]
        public double? CDCBRetainedPlacenta { get; set; }
        /// <summary>
        /// SireConceptionRateReliablity pairs by name with SireConceptionRate at r6 but lives at
        /// s9. The two are linked only by naming, not by any code.
        /// </summary>
        [JsonProperty("s9", NullValueHandling = NullValueHandling.Ignore)]
        public double? SireConceptionRateReliablity { get; set; }
        [JsonProperty("t0", NullValueHandling = NullValueHandling.Ignore)]
        public double? PregCheckReliability { get; set; }
        [JsonProperty("t1", NullValueHandling = NullValueHandling.Ignore)]
        public double? PregCheckPlusReliability { get; set; }
        [JsonProperty("t2", NullValueHandling = NullValueHandling.Ignore)]
        public double? PregCheckPlusTwoReliability { get; set; }
        /// <summary>
        /// The price fields are tied together only by their suffixes: PriceCardCode501 with
        /// RetailPrice501 and PriceCardCode601 with RetailPrice601. The class does not look up or
        /// check one against the other, and RetailPrice stands alone.
        /// </summary>
        [JsonProperty("t3", NullValueHandling = NullValueHandling.Ignore)]
        public string PriceCardCode501 { get; set; }
        [JsonProperty("t4", NullValueHandling = NullValueHandling.Ignore)]
        public string PriceCardCode601 { get; set; }
        [JsonProperty("t5", NullValueHandling = NullValueHandling.Ignore)]
        public double? RetailPrice { get; set; }
        [JsonProperty("t6", NullValueHandling = NullValueHandling.Ignore)]
        public double? RetailPrice501 { get; set; }
        [JsonProperty("t7", NullValueHandling = NullValueHandling.Ignore)]
        public double? RetailPrice601 { get; set; }
        [JsonProperty("t8", NullValueHandling = NullValueHandling.Ignore)]
        public double? HeiferLivability { get; set; }
        [JsonProperty("t9", NullValueHandling = NullValueHandling.Ignore)]
        public double? HeiferLivabilityReliability { get; set; }
        /// <summary>
        /// The composite indexes (u0–u2, u6–u9, v0–v2) arrive precomputed. Nothing here derives
        /// them from the component traits, so a composite and its parts can disagree if the payload
        /// says so.
        /// </summary>
        [JsonProperty("u0", NullValueHandling = NullValueHandling.Ignore)]
        public double? CalvingAbility { get; set; }
        [JsonProperty("u1", NullValueHandling = NullValueHandling.Ignore)]
        public double? FertilityAndFitness { get; set; }
        [JsonProperty("u2", NullValueHandling = NullValueHandling.Ignore)]
        public double? Health { get; set; }
        [JsonProperty("u6", NullValueHandling = NullValueHandling.Ignore)]
        public double? ProductionEfficiency { get; set; }
        [JsonProperty("u7", NullValueHandling = NullValueHandling.Ignore)]
        public double? MilkingAbility { get; set; }
        [JsonProperty("u8", NullValueHandling = NullValueHandling.Ignore)]
        public double? CheeseMaximizer { get; set; }
        [JsonProperty("u9", NullValueHandling = NullValueHandling.Ignore)]
        public double? Sustainability { get; set; }
        [JsonProperty("v0", NullValueHandling = NullValueHandling.Ignore)]
        public double? Fertility { get; set; }
        [JsonProperty("v1", NullValueHandling = NullValueHandling.Ignore)]
        public double? AgeAtFirstCalving { get; set; }
        [JsonProperty("v2", NullValueHandling = NullValueHandling.Ignore)]
        public double? CalfSurvivability { get; set; }
        /// <summary>
        /// The production values (w0–w5) are stored as supplied. FatPercent is not derived from Fat
        /// and Milk, so each is null or set independently.
        /// </summary>
        [JsonProperty("w0", NullValueHandling = NullValueHandling.Ignore)]
        public double? Milk { get; set; }
        [JsonProperty("w1", NullValueHandling = NullValueHandling.Ignore)]
        public double? Fat { get; set; }
        [JsonProperty("w2", NullValueHandling = NullValueHandling.Ignore)]
        public double? FatPercent { get; set; }
        [JsonProperty("w3", NullValueHandling = NullValueHandling.Ignore)]
        public double? Protein { get; set; }
        [JsonProperty("w4", NullValueHandling = NullValueHandling.Ignore)]
        public double? ProteinPercent { get; set; }
        [JsonProperty("w5", NullValueHandling = NullValueHandling.Ignore)]
        public double? CombinedFatAndProtein { get; set; }
        /// <summary>
        /// LifetimeNetMeritRank is a double? like the merit values around it. A rank that arrives
        /// as a whole number deserializes into a double without change.
        /// </summary>
        [JsonProperty("w6", NullValueHandling = NullValueHandling.Ignore)]
        public double? LifetimeNetMeritRank { get; set; }
        [JsonProperty("w7", NullValueHandling = NullValueHandling.Ignore)]
        public double? LifetimeNetMeritReliability { get; set; }
        [JsonProperty("w8", NullValueHandling = NullValueHandling.Ignore)]
        public double? LifetimeFluidMerit { get; set; }
        [JsonProperty("w9", NullValueHandling = NullValueHandling.Ignore)]
        public double? GrazingMerit { get; set; }
        /// <summary>
        /// FeedSaved, FeedSavedReliability and RobotComposite use the two-digit keys w10 to w12.
        /// Their position among the w keys does not follow from the digits alone.
        /// </summary>
        [JsonProperty("w10", NullValueHandling = NullValueHandling.Ignore)]
        public double? FeedSaved { get; set; }
        [JsonProperty("w11", NullValueHandling = NullValueHandling.Ignore)]
        public double? FeedSavedReliability { get; set; }
        [JsonProperty("w12", NullValueHandling = NullValueHandling.Ignore)]
        public double? RobotComposite { get; set; }
        /// <summary>
        /// The wellness values and indexes from y0 to y8 follow the same rule as the other nullable
        /// doubles: an absent key leaves null. Any derived total must decide explicitly how to
        /// treat missing parts.
        /// </summary>
        [JsonProperty("y0", NullValueHandling = NullValueHandling.Ignore)]
        public double? Mastitis { get; set; }
        [JsonProperty("y1", NullValueHandling = NullValueHandling.Ignore)]
        public double? Lameness { get; set; }
        [JsonProperty("y2", NullValueHandling = NullValueHandling.Ignore)]
        public double? Mertritis { get; set; }
        [JsonProperty("y3", NullValueHandling = NullValueHandling.Ignore)]
        public double? RetainedPlacenta { get; set; }
        [JsonProperty("y4", NullValueHandling = NullValueHandling.Ignore)]
        public double? DisplacedAbomasum { get; set; }
        [JsonProperty("y5", NullValueHandling = NullValueHandling.Ignore)]
        public double? Ketosis { get; set; }
        [JsonProperty("y6", NullValueHandling = NullValueHandling.Ignore)]
        public double? DairyWellnessProfitIndex { get; set; }
        [JsonProperty("y7", NullValueHandling = NullValueHandling.Ignore)]
        public double? WellnessTraitIndex { get; set; }
        [JsonProperty("y8", NullValueHandling = NullValueHandling.Ignore)]
        public double? CalfWellnessTraitIndex { get; set; }
        /// <summary>
        /// Status is an unvalidated string. Its values are not constrained here, so comparisons
        /// against it are exact string matches.
        /// </summary>
        [JsonProperty("z0", NullValueHandling = NullValueHandling.Ignore)]
        public string Status { get; set; }
        /// <summary>
        /// UpdateDate is a non-nullable DateTime, so Ignore never omits it on output, because it
        /// can never be null. On input, a missing or null "z1" leaves it at default(DateTime), not
        /// at any "unknown" marker.
        /// </summary>
        [JsonProperty("z1", NullValueHandling = NullValueHandling.Ignore)]
        public DateTime UpdateDate { get; set; }
        /// <summary>
        /// MarketingLists deserializes a nested array through MarketingListBull's own attributes. A
        /// missing or null "z2" leaves the property null rather than an empty list, so callers must
        /// null-check it before iterating.
        /// </summary>
        [JsonProperty("z2", NullValueHandling = NullValueHandling.Ignore)]
        public List<MarketingListBull> MarketingLists { get; set; }
    }
}
