/*
 * Finds the smallest and largest value of one bull trait across the bulls in the static
 * minMaxQuery sequence and wraps the pair, with the trait key, in a BullTraitMinMax. GetMinMax
 * switches on the key string, and each case runs the same pipeline on its own property: skip bulls
 * whose nullable value is missing, cast the rest to double, put in a single 0 when nothing is
 * left, and take Min and Max. The minimum then goes through Floor and the maximum through Ceiling,
 * both with the same per-trait argument of 0, 1 or 2. Because minMaxQuery is static, every call
 * reads the same shared sequence, so results follow whatever it holds at call time. A key that
 * matches no case gets a 0-to-0 range without reading the sequence.
 */
using System.Linq;
using Dorrora.DairySireSearch.Models;

namespace Dorrora.DairySireSearch.Services
{
    public partial class FilterService
    {
        /// <summary>
        /// Returns the range for one trait key. Matching is exact and case-sensitive, because a C#
        /// string switch compares with ordinal string equality, so "milk" or "Milk " falls through
        /// to the 0-to-0 result at the end, as does a null key. The key is copied into the result
        /// as given, not the property name. This matters where the two differ, as with "RHA%"
        /// reading RHA. Each case builds its filtered sequence twice and enumerates it once for Min
        /// and once for Max.
        /// </summary>
        public static BullTraitMinMax GetMinMax(string trait)
        {
            // Each case label must be a distinct constant string, and a second label with the same
            // text will not compile. To add a trait, add one label, its two Min/Max lines and a
            // return, as every case below does. Order among cases has no effect on which one
            // matches.
            switch (trait)
            {
                // Worked example: bulls with RetailPrice 25, null and 40 leave 25 and 40 after the
                // HasValue filter, so Min is 25 and Max is 40 before Floor(2) and Ceiling(2). The
                // null bull is skipped rather than counted as 0, so it cannot pull the minimum
                // down.
                case "RetailPrice":
                    // DefaultIfEmpty only acts when no bull has a RetailPrice. The empty sequence
                    // becomes a single 0.0, so Min returns 0 instead of throwing
                    // InvalidOperationException, as Enumerable.Min does on an empty double
                    // sequence.
                    double retailPriceMin = minMaxQuery.Where(b => b.RetailPrice.HasValue).Select(b => (double)b.RetailPrice.Value).DefaultIfEmpty().Min();
                    // The same filter-and-cast chain is built again for Max, so minMaxQuery is
                    // read in two separate passes. The two ends describe the same bulls only if
                    // the sequence yields the same items both times.
                    double retailPriceMax = minMaxQuery.Where(b => b.RetailPrice.HasValue).Select(b => (double)b.RetailPrice.Value).DefaultIfEmpty().Max();

                    // Min is passed through Floor and Max through Ceiling with the same argument,
                    // 2 here. Apart from the key and the property, this argument is the only thing
                    // that changes from case to case, and it is 0, 1 or 2 throughout the switch.
                    return new BullTraitMinMax(trait, retailPriceMin.Floor(2), retailPriceMax.Ceiling(2));
                // When no bull has a value for this trait, the result is 0 and 0. A caller cannot
                // tell that apart from a trait whose real values are all exactly 0, or from an
                // unknown key handled at the end of the method.
                case "CalfWellnessTraitIndex":

                    // The cast reads .Value only after Where has kept bulls whose HasValue is
                    // true. Putting Select before Where would read .Value on a missing value, and
                    // for an in-memory nullable that throws InvalidOperationException.
                    double calfWellnessMin = minMaxQuery.Where(b => b.CalfWellnessTraitIndex.HasValue).Select(b => (double)b.CalfWellnessTraitIndex.Value).DefaultIfEmpty().Min();
                    double calfWellnessTraitIndexMax = minMaxQuery.Where(b => b.CalfWellnessTraitIndex.HasValue).Select(b => (double)b.CalfWellnessTraitIndex.Value).DefaultIfEmpty().Max();

                    return new BullTraitMinMax(trait, calfWellnessMin.Floor(0), calfWellnessTraitIndexMax.Ceiling(0));
                // Negative values pass through unchanged. Bulls at -0.5 and 1.25 give Min -0.5 and
                // Max 1.25. No 0 is added, because DefaultIfEmpty leaves a non-empty sequence as
                // it is.
                case "PredictedTransmittingAbilityType":
                    double predictedTransmittingAbilityTypeMin = minMaxQuery.Where(b => b.PredictedTransmittingAbilityType.HasValue).Select(b => (double)b.PredictedTransmittingAbilityType.Value).DefaultIfEmpty().Min();
                    double predictedTransmittingAbilityTypeMax = minMaxQuery.Where(b => b.PredictedTransmittingAbilityType.HasValue).Select(b => (double)b.PredictedTransmittingAbilityType.Value).DefaultIfEmpty().Max();

                    return new BullTraitMinMax(trait, predictedTransmittingAbilityTypeMin.Floor(2), predictedTransmittingAbilityTypeMax.Ceiling(2));

                // A single bull with Health 4 gives Min and Max both 4, so the range collapses to
                // one point before Floor(0) and Ceiling(0) are applied.
                case "Health":
                    double healthMin = minMaxQuery.Where(b => b.Health.HasValue).Select(b => (double)b.Health.Value).DefaultIfEmpty().Min();
                    double healthMax = minMaxQuery.Where(b => b.Health.HasValue).Select(b => (double)b.Health.Value).DefaultIfEmpty().Max();

                    return new BullTraitMinMax(trait, healthMin.Floor(0), healthMax.Ceiling(0));

                // This key is separate from "LifetimeNetMerit" and "LifetimeNetMeritRank" further
                // down. Each reads its own property, so the three ranges are computed
                // independently and can differ in which bulls they count.
                case "LifetimeNetMeritReliability":
                    double lifetimeNetMeritReliabilityMin = minMaxQuery.Where(b => b.LifetimeNetMeritReliability.HasValue).Select(b => (double)b.LifetimeNetMeritReliability.Value).DefaultIfEmpty().Min();
                    double lifetimeNetMeritReliabilityMax = minMaxQuery.Where(b => b.LifetimeNetMeritReliability.HasValue).Select(b => (double)b.LifetimeNetMeritReliability.Value).DefaultIfEmpty().Max();

                    return new BullTraitMinMax(trait, lifetimeNetMeritReliabilityMin.Floor(0), lifetimeNetMeritReliabilityMax.Ceiling(0));
                // All-negative data keeps its sign. Milk values -400 and -120 give Min -400 and
                // Max -120. The 0 from DefaultIfEmpty is never mixed in while at least one bull
                // has a value, so Max does not jump to 0.
                case "Milk":

                    double milkMin = minMaxQuery.Where(b => b.Milk.HasValue).Select(b => (double)b.Milk.Value).DefaultIfEmpty().Min();
                    double milkMax = minMaxQuery.Where(b => b.Milk.HasValue).Select(b => (double)b.Milk.Value).DefaultIfEmpty().Max();

                    return new BullTraitMinMax(trait, milkMin.Floor(0), milkMax.Ceiling(0));
                // The key includes the percent sign and matches only as "RHA%". The property read
                // is RHA, so a search for the key text alone will not lead to the property.
                case "RHA%":
                    double rhaMin = minMaxQuery.Where(b => b.RHA.HasValue).Select(b => (double)b.RHA.Value).DefaultIfEmpty().Min();
                    double rhaMax = minMaxQuery.Where(b => b.RHA.HasValue).Select(b => (double)b.RHA.Value).DefaultIfEmpty().Max();

                    return new BullTraitMinMax(trait, rhaMin.Floor(0), rhaMax.Ceiling(0));
                // This key matches its property name. The "PregCheck" and "PregCheckPlus" keys
                // further down read PregCheckValue and PregCheckPlusValue instead. The three stay
                // distinct because the switch compares whole strings, not prefixes.
                case "PregCheckPlusTwoValue":
                    double pregCheckPlusTwoValueMin = minMaxQuery.Where(b => b.PregCheckPlusTwoValue.HasValue).Select(b => (double)b.PregCheckPlusTwoValue.Value).DefaultIfEmpty().Min();
                    double pregCheckPlusTwoValueMax = minMaxQuery.Where(b => b.PregCheckPlusTwoValue.HasValue).Select(b => (double)b.PregCheckPlusTwoValue.Value).DefaultIfEmpty().Max();

                    return new BullTraitMinMax(trait, pregCheckPlusTwoValueMin.Floor(0), pregCheckPlusTwoValueMax.Ceiling(0));
                // Bulls with FeedSaved 90, 150 and one missing value give Min 90 and Max 150. The
                // bull without a value neither widens nor narrows the range.
                case "FeedSaved":
                    double feedSavedMin = minMaxQuery.Where(b => b.FeedSaved.HasValue).Select(b => (double)b.FeedSaved.Value).DefaultIfEmpty().Min();
                    double feedSavedMax = minMaxQuery.Where(b => b.FeedSaved.HasValue).Select(b => (double)b.FeedSaved.Value).DefaultIfEmpty().Max();

                    return new BullTraitMinMax(trait, feedSavedMin.Floor(0), feedSavedMax.Ceiling(0));
                // The key "PregCheck" reads the PregCheckValue property, not a property of the
                // same name as the key.
                case "PregCheck":

                    double pregCheckMin = minMaxQuery.Where(b => b.PregCheckValue.HasValue).Select(b => (double)b.PregCheckValue.Value).DefaultIfEmpty().Min();
                    double pregCheckMax = minMaxQuery.Where(b => b.PregCheckValue.HasValue).Select(b => (double)b.PregCheckValue.Value).DefaultIfEmpty().Max();

                    return new BullTraitMinMax(trait, pregCheckMin.Floor(0), pregCheckMax.Ceiling(0));
                // "Fat" is a different key from "FatPercent" further down. This one passes 0 to
                // Floor and Ceiling, while FatPercent passes 2, so the two ranges are finished
                // with different arguments even though the names are close.
                case "Fat":
                    double fatMin = minMaxQuery.Where(b => b.Fat.HasValue).Select(b => (double)b.Fat.Value).DefaultIfEmpty().Min();
                    double fatMax = minMaxQuery.Where(b => b.Fat.HasValue).Select(b => (double)b.Fat.Value).DefaultIfEmpty().Max();

                    return new BullTraitMinMax(trait, fatMin.Floor(0), fatMax.Ceiling(0));
                // The short keys PPR, PTI, JPI, TPI and BBR match only in this upper-case form.
                // Each reads the property of the same name.
                case "PPR":
                    double pprMin = minMaxQuery.Where(b => b.PPR.HasValue).Select(b => (double)b.PPR.Value).DefaultIfEmpty().Min();
                    double pprMax = minMaxQuery.Where(b => b.PPR.HasValue).Select(b => (double)b.PPR.Value).DefaultIfEmpty().Max();

                    return new BullTraitMinMax(trait, pprMin.Floor(0), pprMax.Ceiling(0));
                case "PTI":
                    double ptiMin = minMaxQuery.Where(b => b.PTI.HasValue).Select(b => (double)b.PTI.Value).DefaultIfEmpty().Min();
                    double ptiMax = minMaxQuery.Where(b => b.PTI.HasValue).Select(b => (double)b.PTI.Value).DefaultIfEmpty().Max();

                    return new BullTraitMinMax(trait, ptiMin.Floor(0), ptiMax.Ceiling(0));
                case "JPI":
                    double jpiMin = minMaxQuery.Where(b => b.JPI.HasValue).Select(b => (double)b.JPI.Value).DefaultIfEmpty().Min();
                    double jpiMax = minMaxQuery.Where(b => b.JPI.HasValue).Select(b => (double)b.JPI.Value).DefaultIfEmpty().Max();

                    return new BullTraitMinMax(trait, jpiMin.Floor(0), jpiMax.Ceiling(0));
                case "TPI":
                    double tpiMin = minMaxQuery.Where(b => b.TPI.HasValue).Select(b => (double)b.TPI.Value).DefaultIfEmpty().Min();
                    double tpiMax = minMaxQuery.Where(b => b.TPI.HasValue).Select(b => (double)b.TPI.Value).DefaultIfEmpty().Max();

                    return new BullTraitMinMax(trait, tpiMin.Floor(0), tpiMax.Ceiling(0));
                case "BBR":
                    double bbrMin = minMaxQuery.Where(b => b.BBR.HasValue).Select(b => (double)b.BBR.Value).DefaultIfEmpty().Min();
                    double bbrMax = minMaxQuery.Where(b => b.BBR.HasValue).Select(b => (double)b.BBR.Value).DefaultIfEmpty().Max();

                    return new BullTraitMinMax(trait, bbrMin.Floor(0), bbrMax.Ceiling(0));
                // The first case in the switch that passes 1 to Floor and Ceiling. Others with 1
                // include HeiferLivability, Mobility, Metritis, the conception-rate, calving-ease
                // and stillbirth keys, ProductiveLife and ExpectedFutureInbreeding.
                case "JerseyUdderIndex":
                    double jerseyUdderIndexMin = minMaxQuery.Where(b => b.JerseyUdderIndex.HasValue).Select(b => (double)b.JerseyUdderIndex.Value).DefaultIfEmpty().Min();
                    double jerseyUdderIndexMax = minMaxQuery.Where(b => b.JerseyUdderIndex.HasValue).Select(b => (double)b.JerseyUdderIndex.Value).DefaultIfEmpty().Max();

                    return new BullTraitMinMax(trait, jerseyUdderIndexMin.Floor(1), jerseyUdderIndexMax.Ceiling(1));
                // Passes 2, as do the rear-teat, rear-leg, udder, body and foot-angle cases that
                // follow. Keeping both ends on the same argument means a range built from one bull
                // stays a single point, or close to one.
                case "RearLegsSideView":
                    double rearLegsSideViewMin = minMaxQuery.Where(b => b.RearLegsSideView.HasValue).Select(b => (double)b.RearLegsSideView.Value).DefaultIfEmpty().Min();
                    double rearLegsSideViewMax = minMaxQuery.Where(b => b.RearLegsSideView.HasValue).Select(b => (double)b.RearLegsSideView.Value).DefaultIfEmpty().Max();

                    return new BullTraitMinMax(trait, rearLegsSideViewMin.Floor(2), rearLegsSideViewMax.Ceiling(2));
                // Bulls at 350 and 1020 give Min 350 and Max 1020 before Floor(0) and Ceiling(0).
                // If none has LifetimeNetMerit, the DefaultIfEmpty 0 makes both ends 0.
                case "LifetimeNetMerit":
                    double lifetimeNetMeritMin = minMaxQuery.Where(b => b.LifetimeNetMerit.HasValue).Select(b => (double)b.LifetimeNetMerit.Value).DefaultIfEmpty().Min();
                    double lifetimeNetMeritMax = minMaxQuery.Where(b => b.LifetimeNetMerit.HasValue).Select(b => (double)b.LifetimeNetMerit.Value).DefaultIfEmpty().Max();

                    return new BullTraitMinMax(trait, lifetimeNetMeritMin.Floor(0), lifetimeNetMeritMax.Ceiling(0));
                // Values 1.2 and 3.8 give Min 1.2 and Max 3.8, which then go to Floor(1) and
                // Ceiling(1).
                case "HeiferLivability":
                    double heiferLivabilityMin = minMaxQuery.Where(b => b.HeiferLivability.HasValue).Select(b => (double)b.HeiferLivability.Value).DefaultIfEmpty().Min();
                    double heiferLivabilityMax = minMaxQuery.Where(b => b.HeiferLivability.HasValue).Select(b => (double)b.HeiferLivability.Value).DefaultIfEmpty().Max();

                    return new BullTraitMinMax(trait, heiferLivabilityMin.Floor(1), heiferLivabilityMax.Ceiling(1));
                // RearTeatSideView and RearTeatRearView are separate keys on separate properties.
                // Each must be sent exactly as written, and both pass 2 to Floor and Ceiling.
                case "RearTeatSideView":

                    double rearTeatSideViewMin = minMaxQuery.Where(b => b.RearTeatSideView.HasValue).Select(b => (double)b.RearTeatSideView.Value).DefaultIfEmpty().Min();
                    double rearTeatSideViewMax = minMaxQuery.Where(b => b.RearTeatSideView.HasValue).Select(b => (double)b.RearTeatSideView.Value).DefaultIfEmpty().Max();

                    return new BullTraitMinMax(trait, rearTeatSideViewMin.Floor(2), rearTeatSideViewMax.Ceiling(2));
                case "RearTeatRearView":
                    double rearTeatRearViewMin = minMaxQuery.Where(b => b.RearTeatRearView.HasValue).Select(b => (double)b.RearTeatRearView.Value).DefaultIfEmpty().Min();
                    double rearTeatRearViewMax = minMaxQuery.Where(b => b.RearTeatRearView.HasValue).Select(b => (double)b.RearTeatRearView.Value).DefaultIfEmpty().Max();

                    return new BullTraitMinMax(trait, rearTeatRearViewMin.Floor(2), rearTeatRearViewMax.Ceiling(2));
                // RearLegsRearView pairs with RearLegsSideView above. Each key has its own case,
                // so one cannot be requested through the other.
                case "RearLegsRearView":
                    double rearLegsRearViewMin = minMaxQuery.Where(b => b.RearLegsRearView.HasValue).Select(b => (double)b.RearLegsRearView.Value).DefaultIfEmpty().Min();
                    double rearLegsRearViewMax = minMaxQuery.Where(b => b.RearLegsRearView.HasValue).Select(b => (double)b.RearLegsRearView.Value).DefaultIfEmpty().Max();

                    return new BullTraitMinMax(trait, rearLegsRearViewMin.Floor(2), rearLegsRearViewMax.Ceiling(2));
                // "FeetAndLegsScore" and "FeetAndLegComposite" further down differ only in
                // wording, and each matches only its exact spelling. A near miss such as
                // "FeetAndLegScore" lands on the 0-to-0 fallback.
                case "FeetAndLegsScore":
                    double feetAndLegsScoreMin = minMaxQuery.Where(b => b.FeetAndLegsScore.HasValue).Select(b => (double)b.FeetAndLegsScore.Value).DefaultIfEmpty().Min();
                    double feetAndLegsScoreMax = minMaxQuery.Where(b => b.FeetAndLegsScore.HasValue).Select(b => (double)b.FeetAndLegsScore.Value).DefaultIfEmpty().Max();

                    return new BullTraitMinMax(trait, feetAndLegsScoreMin.Floor(2), feetAndLegsScoreMax.Ceiling(2));
                case "RetainedPlacenta":
                    double retainedPlacentaMin = minMaxQuery.Where(b => b.RetainedPlacenta.HasValue).Select(b => (double)b.RetainedPlacenta.Value).DefaultIfEmpty().Min();
                    double retainedPlacentaMax = minMaxQuery.Where(b => b.RetainedPlacenta.HasValue).Select(b => (double)b.RetainedPlacenta.Value).DefaultIfEmpty().Max();

                    return new BullTraitMinMax(trait, retainedPlacentaMin.Floor(0), retainedPlacentaMax.Ceiling(0));
                // Values 2.81 and 3.07 give Min 2.81 and Max 3.07 before Floor(2) and Ceiling(2).
                // This is one of the cases that keeps the finer argument.
                case "SomaticCellScore":
                    double somaticCellScoreMin = minMaxQuery.Where(b => b.SomaticCellScore.HasValue).Select(b => (double)b.SomaticCellScore.Value).DefaultIfEmpty().Min();
                    double somaticCellScoreMax = minMaxQuery.Where(b => b.SomaticCellScore.HasValue).Select(b => (double)b.SomaticCellScore.Value).DefaultIfEmpty().Max();

                    return new BullTraitMinMax(trait, somaticCellScoreMin.Floor(2), somaticCellScoreMax.Ceiling(2));
                case "Lameness":
                    double lamenessMin = minMaxQuery.Where(b => b.Lameness.HasValue).Select(b => (double)b.Lameness.Value).DefaultIfEmpty().Min();
                    double lamenessMax = minMaxQuery.Where(b => b.Lameness.HasValue).Select(b => (double)b.Lameness.Value).DefaultIfEmpty().Max();

                    return new BullTraitMinMax(trait, lamenessMin.Floor(0), lamenessMax.Ceiling(0));
                // "Mastitis" here and "MastitisResistance" near the end read different properties.
                // Both pass 0 to Floor and Ceiling.
                case "Mastitis":
                    double mastitisMin = minMaxQuery.Where(b => b.Mastitis.HasValue).Select(b => (double)b.Mastitis.Value).DefaultIfEmpty().Min();
                    double mastitisMax = minMaxQuery.Where(b => b.Mastitis.HasValue).Select(b => (double)b.Mastitis.Value).DefaultIfEmpty().Max();

                    return new BullTraitMinMax(trait, mastitisMin.Floor(0), mastitisMax.Ceiling(0));
                case "Strength":
                    double strengthMin = minMaxQuery.Where(b => b.Strength.HasValue).Select(b => (double)b.Strength.Value).DefaultIfEmpty().Min();
                    double strengthMax = minMaxQuery.Where(b => b.Strength.HasValue).Select(b => (double)b.Strength.Value).DefaultIfEmpty().Max();

                    return new BullTraitMinMax(trait, strengthMin.Floor(2), strengthMax.Ceiling(2));
                // One bull at -1.4 and another with no Mobility value give Min and Max both -1.4.
                // The missing value is dropped, not treated as 0.
                case "Mobility":
                    double mobilityMin = minMaxQuery.Where(b => b.Mobility.HasValue).Select(b => (double)b.Mobility.Value).DefaultIfEmpty().Min();
                    double mobilityMax = minMaxQuery.Where(b => b.Mobility.HasValue).Select(b => (double)b.Mobility.Value).DefaultIfEmpty().Max();

                    return new BullTraitMinMax(trait, mobilityMin.Floor(1), mobilityMax.Ceiling(1));
                // The key "Metritis" reads the property Mertritis. Renaming either side changes
                // which calls match or which property is read, so the key and the property are
                // tied together only by this case.
                case "Metritis":
                    double metritisMin = minMaxQuery.Where(b => b.Mertritis.HasValue).Select(b => (double)b.Mertritis.Value).DefaultIfEmpty().Min();
                    double metritisMax = minMaxQuery.Where(b => b.Mertritis.HasValue).Select(b => (double)b.Mertritis.Value).DefaultIfEmpty().Max();

                    return new BullTraitMinMax(trait, metritisMin.Floor(1), metritisMax.Ceiling(1));

                case "DisplacedAbomasum":
                    double displacedAbomasumMin = minMaxQuery.Where(b => b.DisplacedAbomasum.HasValue).Select(b => (double)b.DisplacedAbomasum.Value).DefaultIfEmpty().Min();
                    double displacedAbomasumMax = minMaxQuery.Where(b => b.DisplacedAbomasum.HasValue).Select(b => (double)b.DisplacedAbomasum.Value).DefaultIfEmpty().Max();

                    return new BullTraitMinMax(trait, displacedAbomasumMin.Floor(0), displacedAbomasumMax.Ceiling(0));

                // CowConceptionRate, HeiferConceptionRate and SireConceptionRate each have their
                // own case, and all three pass 1 to Floor and Ceiling.
                case "CowConceptionRate":
                    double cowConceptionRateMin = minMaxQuery.Where(b => b.CowConceptionRate.HasValue).Select(b => (double)b.CowConceptionRate.Value).DefaultIfEmpty().Min();
                    double cowConceptionRateMax = minMaxQuery.Where(b => b.CowConceptionRate.HasValue).Select(b => (double)b.CowConceptionRate.Value).DefaultIfEmpty().Max();

                    return new BullTraitMinMax(trait, cowConceptionRateMin.Floor(1), cowConceptionRateMax.Ceiling(1));
                // "EarlyFirstCalving" passes 1, while "AgeAtFirstCalving" just below passes 0. The
                // two keys read different properties despite the related names.
                case "EarlyFirstCalving":
                    double earlyFirstCalvingMin = minMaxQuery.Where(b => b.EarlyFirstCalving.HasValue).Select(b => (double)b.EarlyFirstCalving.Value).DefaultIfEmpty().Min();
                    double earlyFirstCalvingMax = minMaxQuery.Where(b => b.EarlyFirstCalving.HasValue).Select(b => (double)b.EarlyFirstCalving.Value).DefaultIfEmpty().Max();

                    return new BullTraitMinMax(trait, earlyFirstCalvingMin.Floor(1), earlyFirstCalvingMax.Ceiling(1));
                case "AgeAtFirstCalving":
                    double ageAtFirstCalvingMin = minMaxQuery.Where(b => b.AgeAtFirstCalving.HasValue).Select(b => (double)b.AgeAtFirstCalving.Value).DefaultIfEmpty().Min();
                    double ageAtFirstCalvingMax = minMaxQuery.Where(b => b.AgeAtFirstCalving.HasValue).Select(b => (double)b.AgeAtFirstCalving.Value).DefaultIfEmpty().Max();

                    return new BullTraitMinMax(trait, ageAtFirstCalvingMin.Floor(0), ageAtFirstCalvingMax.Ceiling(0));
                // BodySizeComposite, UdderComposite, DairyComposite and FeetAndLegComposite all
                // pass 2. RobotComposite passes 0.
                case "BodySizeComposite":
                    double bodySizeCompositeMin = minMaxQuery.Where(b => b.BodySizeComposite.HasValue).Select(b => (double)b.BodySizeComposite.Value).DefaultIfEmpty().Min();
                    double bodySizeCompositeMax = minMaxQuery.Where(b => b.BodySizeComposite.HasValue).Select(b => (double)b.BodySizeComposite.Value).DefaultIfEmpty().Max();

                    return new BullTraitMinMax(trait, bodySizeCompositeMin.Floor(2), bodySizeCompositeMax.Ceiling(2));

                case "RearTeatPlacement":
                    double rearTeatPlacementMin = minMaxQuery.Where(b => b.RearTeatPlacement.HasValue).Select(b => (double)b.RearTeatPlacement.Value).DefaultIfEmpty().Min();
                    double rearTeatPlacementMax = minMaxQuery.Where(b => b.RearTeatPlacement.HasValue).Select(b => (double)b.RearTeatPlacement.Value).DefaultIfEmpty().Max();

                    return new BullTraitMinMax(trait, rearTeatPlacementMin.Floor(2), rearTeatPlacementMax.Ceiling(2));

                case "DigitalDermatitis":
                    double digitalDermatitisMin = minMaxQuery.Where(b => b.DigitalDermatitis.HasValue).Select(b => (double)b.DigitalDermatitis.Value).DefaultIfEmpty().Min();
                    double digitalDermatitisMax = minMaxQuery.Where(b => b.DigitalDermatitis.HasValue).Select(b => (double)b.DigitalDermatitis.Value).DefaultIfEmpty().Max();

                    return new BullTraitMinMax(trait, digitalDermatitisMin.Floor(0), digitalDermatitisMax.Ceiling(0));

                // "Protein" passes 0, while "ProteinPercent" further down passes 2. The same
                // pattern holds for "Fat" and "FatPercent".
                case "Protein":
                    double proteinMin = minMaxQuery.Where(b => b.Protein.HasValue).Select(b => (double)b.Protein.Value).DefaultIfEmpty().Min();
                    double proteinMax = minMaxQuery.Where(b => b.Protein.HasValue).Select(b => (double)b.Protein.Value).DefaultIfEmpty().Max();

                    return new BullTraitMinMax(trait, proteinMin.Floor(0), proteinMax.Ceiling(0));
                case "Ketosis":
                    double ketosisMin = minMaxQuery.Where(b => b.Ketosis.HasValue).Select(b => (double)b.Ketosis.Value).DefaultIfEmpty().Min();
                    double ketosisMax = minMaxQuery.Where(b => b.Ketosis.HasValue).Select(b => (double)b.Ketosis.Value).DefaultIfEmpty().Max();

                    return new BullTraitMinMax(trait, ketosisMin.Floor(0), ketosisMax.Ceiling(0));
                case "Stature":
                    double statureMin = minMaxQuery.Where(b => b.Stature.HasValue).Select(b => (double)b.Stature.Value).DefaultIfEmpty().Min();
                    double statureMax = minMaxQuery.Where(b => b.Stature.HasValue).Select(b => (double)b.Stature.Value).DefaultIfEmpty().Max();

                    return new BullTraitMinMax(trait, statureMin.Floor(2), statureMax.Ceiling(2));

                case "RearUdderHeight":
                    double rearUdderHeightMin = minMaxQuery.Where(b => b.RearUdderHeight.HasValue).Select(b => (double)b.RearUdderHeight.Value).DefaultIfEmpty().Min();
                    double rearUdderHeightMax = minMaxQuery.Where(b => b.RearUdderHeight.HasValue).Select(b => (double)b.RearUdderHeight.Value).DefaultIfEmpty().Max();

                    return new BullTraitMinMax(trait, rearUdderHeightMin.Floor(2), rearUdderHeightMax.Ceiling(2));

                // "CheeseMaximizer" and "LifetimeCheeseMerit" are separate keys on separate
                // properties, and both pass 0.
                case "CheeseMaximizer":
                    double cheeseMaximizerMin = minMaxQuery.Where(b => b.CheeseMaximizer.HasValue).Select(b => (double)b.CheeseMaximizer.Value).DefaultIfEmpty().Min();
                    double cheeseMaximizerMax = minMaxQuery.Where(b => b.CheeseMaximizer.HasValue).Select(b => (double)b.CheeseMaximizer.Value).DefaultIfEmpty().Max();

                    return new BullTraitMinMax(trait, cheeseMaximizerMin.Floor(0), cheeseMaximizerMax.Ceiling(0));

                // Key and property are both ICC. The local variables use other names, but only the
                // key and the property decide what is computed.
                case "ICC":
                    double ichMin = minMaxQuery.Where(b => b.ICC.HasValue).Select(b => (double)b.ICC.Value).DefaultIfEmpty().Min();
                    double ichMax = minMaxQuery.Where(b => b.ICC.HasValue).Select(b => (double)b.ICC.Value).DefaultIfEmpty().Max();

                    return new BullTraitMinMax(trait, ichMin.Floor(0), ichMax.Ceiling(0));

                // Bulls at 1.9 and 2.6 give Min 1.9 and Max 2.6 before Floor(1) and Ceiling(1).
                // "DaughterCalvingEase" follows the same pattern on its own property.
                case "SireCalvingEase":
                    double sireCalvingEaseMin = minMaxQuery.Where(b => b.SireCalvingEase.HasValue).Select(b => (double)b.SireCalvingEase.Value).DefaultIfEmpty().Min();
                    double sireCalvingEaseMax = minMaxQuery.Where(b => b.SireCalvingEase.HasValue).Select(b => (double)b.SireCalvingEase.Value).DefaultIfEmpty().Max();

                    return new BullTraitMinMax(trait, sireCalvingEaseMin.Floor(1), sireCalvingEaseMax.Ceiling(1));
                case "UdderComposite":
                    double udderCompositeMin = minMaxQuery.Where(b => b.UdderComposite.HasValue).Select(b => (double)b.UdderComposite.Value).DefaultIfEmpty().Min();
                    double udderCompositeMax = minMaxQuery.Where(b => b.UdderComposite.HasValue).Select(b => (double)b.UdderComposite.Value).DefaultIfEmpty().Max();

                    return new BullTraitMinMax(trait, udderCompositeMin.Floor(2), udderCompositeMax.Ceiling(2));
                case "DairyComposite":
                    double dairyCompositeMin = minMaxQuery.Where(b => b.DairyComposite.HasValue).Select(b => (double)b.DairyComposite.Value).DefaultIfEmpty().Min();
                    double dairyCompositeMax = minMaxQuery.Where(b => b.DairyComposite.HasValue).Select(b => (double)b.DairyComposite.Value).DefaultIfEmpty().Max();

                    return new BullTraitMinMax(trait, dairyCompositeMin.Floor(2), dairyCompositeMax.Ceiling(2));
                case "RearUdderWidth":
                    double rearUdderWidthMin = minMaxQuery.Where(b => b.RearUdderWidth.HasValue).Select(b => (double)b.RearUdderWidth.Value).DefaultIfEmpty().Min();
                    double rearUdderWidthMax = minMaxQuery.Where(b => b.RearUdderWidth.HasValue).Select(b => (double)b.RearUdderWidth.Value).DefaultIfEmpty().Max();

                    return new BullTraitMinMax(trait, rearUdderWidthMin.Floor(2), rearUdderWidthMax.Ceiling(2));

                // Values 2.3 and 7.1 give Min 2.3 and Max 7.1 before Floor(1) and Ceiling(1). With
                // a single bull at 5.0, both ends start at 5.0.
                case "ProductiveLife":
                    double productiveLifeMin = minMaxQuery.Where(b => b.ProductiveLife.HasValue).Select(b => (double)b.ProductiveLife.Value).DefaultIfEmpty().Min();
                    double productiveLifeMax = minMaxQuery.Where(b => b.ProductiveLife.HasValue).Select(b => (double)b.ProductiveLife.Value).DefaultIfEmpty().Max();

                    return new BullTraitMinMax(trait, productiveLifeMin.Floor(1), productiveLifeMax.Ceiling(1));
                case "Sustainability":
                    double sustainabilityMin = minMaxQuery.Where(b => b.Sustainability.HasValue).Select(b => (double)b.Sustainability.Value).DefaultIfEmpty().Min();
                    double sustainabilityMax = minMaxQuery.Where(b => b.Sustainability.HasValue).Select(b => (double)b.Sustainability.Value).DefaultIfEmpty().Max();

                    return new BullTraitMinMax(trait, sustainabilityMin.Floor(0), sustainabilityMax.Ceiling(0));
                // "SireStillbirth" and "DaughterStillbirth" read separate properties, and both
                // pass 1 to Floor and Ceiling.
                case "SireStillbirth":
                    double sireStillbirthMin = minMaxQuery.Where(b => b.SireStillbirth.HasValue).Select(b => (double)b.SireStillbirth.Value).DefaultIfEmpty().Min();
                    double sireStillbirthMax = minMaxQuery.Where(b => b.SireStillbirth.HasValue).Select(b => (double)b.SireStillbirth.Value).DefaultIfEmpty().Max();

                    return new BullTraitMinMax(trait, sireStillbirthMin.Floor(1), sireStillbirthMax.Ceiling(1));
                case "RobotComposite":
                    double robotCompositeMin = minMaxQuery.Where(b => b.RobotComposite.HasValue).Select(b => (double)b.RobotComposite.Value).DefaultIfEmpty().Min();
                    double robotCompositeMax = minMaxQuery.Where(b => b.RobotComposite.HasValue).Select(b => (double)b.RobotComposite.Value).DefaultIfEmpty().Max();

                    return new BullTraitMinMax(trait, robotCompositeMin.Floor(0), robotCompositeMax.Ceiling(0));
                case "ProteinPercent":
                    double proteinPercentMin = minMaxQuery.Where(b => b.ProteinPercent.HasValue).Select(b => (double)b.ProteinPercent.Value).DefaultIfEmpty().Min();
                    double proteinPercentMax = minMaxQuery.Where(b => b.ProteinPercent.HasValue).Select(b => (double)b.ProteinPercent.Value).DefaultIfEmpty().Max();

                    return new BullTraitMinMax(trait, proteinPercentMin.Floor(2), proteinPercentMax.Ceiling(2));
                case "DaughterPregnancyRate":
                    double daughterPregnancyRateMin = minMaxQuery.Where(b => b.DaughterPregnancyRate.HasValue).Select(b => (double)b.DaughterPregnancyRate.Value).DefaultIfEmpty().Min();
                    double daughterPregnancyRateMax = minMaxQuery.Where(b => b.DaughterPregnancyRate.HasValue).Select(b => (double)b.DaughterPregnancyRate.Value).DefaultIfEmpty().Max();

                    return new BullTraitMinMax(trait, daughterPregnancyRateMin.Floor(1), daughterPregnancyRateMax.Ceiling(1));
                // Values 20, -5 and 48 give Min -5 and Max 48 before Floor(0) and Ceiling(0).
                case "CombinedFatAndProtein":
                    double combinedFatAndProteinMin = minMaxQuery.Where(b => b.CombinedFatAndProtein.HasValue).Select(b => (double)b.CombinedFatAndProtein.Value).DefaultIfEmpty().Min();
                    double combinedFatAndProteinMax = minMaxQuery.Where(b => b.CombinedFatAndProtein.HasValue).Select(b => (double)b.CombinedFatAndProtein.Value).DefaultIfEmpty().Max();

                    return new BullTraitMinMax(trait, combinedFatAndProteinMin.Floor(0), combinedFatAndProteinMax.Ceiling(0));
                case "ProductionEfficiency":
                    double productionEfficiencyMin = minMaxQuery.Where(b => b.ProductionEfficiency.HasValue).Select(b => (double)b.ProductionEfficiency.Value).DefaultIfEmpty().Min();
                    double productionEfficiencyMax = minMaxQuery.Where(b => b.ProductionEfficiency.HasValue).Select(b => (double)b.ProductionEfficiency.Value).DefaultIfEmpty().Max();

                    return new BullTraitMinMax(trait, productionEfficiencyMin.Floor(0), productionEfficiencyMax.Ceiling(0));
                // The key is matched exactly as "ForeUdderAttachement", the same spelling as the
                // property, so callers must send this form to reach the case.
                case "ForeUdderAttachement":
                    double foreUdderAttachementMin = minMaxQuery.Where(b => b.ForeUdderAttachement.HasValue).Select(b => (double)b.ForeUdderAttachement.Value).DefaultIfEmpty().Min();
                    double foreUdderAttachementMax = minMaxQuery.Where(b => b.ForeUdderAttachement.HasValue).Select(b => (double)b.ForeUdderAttachement.Value).DefaultIfEmpty().Max();

                    return new BullTraitMinMax(trait, foreUdderAttachementMin.Floor(2), foreUdderAttachementMax.Ceiling(2));

                case "HeiferConceptionRate":
                    double heiferConceptionRateMin = minMaxQuery.Where(b => b.HeiferConceptionRate.HasValue).Select(b => (double)b.HeiferConceptionRate.Value).DefaultIfEmpty().Min();
                    double heiferConceptionRateMax = minMaxQuery.Where(b => b.HeiferConceptionRate.HasValue).Select(b => (double)b.HeiferConceptionRate.Value).DefaultIfEmpty().Max();

                    return new BullTraitMinMax(trait, heiferConceptionRateMin.Floor(1), heiferConceptionRateMax.Ceiling(1));

                // A rank goes through the same double cast and DefaultIfEmpty as the scores. When
                // no bull has a LifetimeNetMeritRank, the range reported is 0 to 0.
                case "LifetimeNetMeritRank":
                    double lifetimeNetMeritRankMin = minMaxQuery.Where(b => b.LifetimeNetMeritRank.HasValue).Select(b => (double)b.LifetimeNetMeritRank.Value).DefaultIfEmpty().Min();
                    double lifetimeNetMeritRankMax = minMaxQuery.Where(b => b.LifetimeNetMeritRank.HasValue).Select(b => (double)b.LifetimeNetMeritRank.Value).DefaultIfEmpty().Max();

                    return new BullTraitMinMax(trait, lifetimeNetMeritRankMin.Floor(0), lifetimeNetMeritRankMax.Ceiling(0));
                case "DairyWellnessProfitIndex":
                    double dairyWellnessProfitIndexMin = minMaxQuery.Where(b => b.DairyWellnessProfitIndex.HasValue).Select(b => (double)b.DairyWellnessProfitIndex.Value).DefaultIfEmpty().Min();
                    double dairyWellnessProfitIndexMax = minMaxQuery.Where(b => b.DairyWellnessProfitIndex.HasValue).Select(b => (double)b.DairyWellnessProfitIndex.Value).DefaultIfEmpty().Max();

                    return new BullTraitMinMax(trait, dairyWellnessProfitIndexMin.Floor(0), dairyWellnessProfitIndexMax.Ceiling(0));
                // Values 6.4 and 9.2 give Min 6.4 and Max 9.2 before Floor(1) and Ceiling(1).
                case "ExpectedFutureInbreeding":
                    double expectedFutureInbreedingMin = minMaxQuery.Where(b => b.ExpectedFutureInbreeding.HasValue).Select(b => (double)b.ExpectedFutureInbreeding.Value).DefaultIfEmpty().Min();
                    double expectedFutureInbreedingMax = minMaxQuery.Where(b => b.ExpectedFutureInbreeding.HasValue).Select(b => (double)b.ExpectedFutureInbreeding.Value).DefaultIfEmpty().Max();

                    return new BullTraitMinMax(trait, expectedFutureInbreedingMin.Floor(1), expectedFutureInbreedingMax.Ceiling(1));
                case "ThurlWidth":
                    double thurlWidthMin = minMaxQuery.Where(b => b.ThurlWidth.HasValue).Select(b => (double)b.ThurlWidth.Value).DefaultIfEmpty().Min();
                    double thurlWidthMax = minMaxQuery.Where(b => b.ThurlWidth.HasValue).Select(b => (double)b.ThurlWidth.Value).DefaultIfEmpty().Max();

                    return new BullTraitMinMax(trait, thurlWidthMin.Floor(2), thurlWidthMax.Ceiling(2));
                // uddderDepthp holds the minimum for this case and udderDepthMax the maximum. Both
                // are built the same way as in every other case.
                case "UdderDepth":
                    double uddderDepthp = minMaxQuery.Where(b => b.UdderDepth.HasValue).Select(b => (double)b.UdderDepth.Value).DefaultIfEmpty().Min();
                    double udderDepthMax = minMaxQuery.Where(b => b.UdderDepth.HasValue).Select(b => (double)b.UdderDepth.Value).DefaultIfEmpty().Max();

                    return new BullTraitMinMax(trait, uddderDepthp.Floor(2), udderDepthMax.Ceiling(2));
                case "TeatLength":
                    double teatLengthMin = minMaxQuery.Where(b => b.TeatLength.HasValue).Select(b => (double)b.TeatLength.Value).DefaultIfEmpty().Min();
                    double teatLengthMax = minMaxQuery.Where(b => b.TeatLength.HasValue).Select(b => (double)b.TeatLength.Value).DefaultIfEmpty().Max();

                    return new BullTraitMinMax(trait, teatLengthMin.Floor(2), teatLengthMax.Ceiling(2));

                // Bulls at 0.05 and -0.12 give Min -0.12 and Max 0.05 before Floor(2) and
                // Ceiling(2).
                case "FatPercent":
                    double fatPercentMin = minMaxQuery.Where(b => b.FatPercent.HasValue).Select(b => (double)b.FatPercent.Value).DefaultIfEmpty().Min();
                    double fatPercentMax = minMaxQuery.Where(b => b.FatPercent.HasValue).Select(b => (double)b.FatPercent.Value).DefaultIfEmpty().Max();

                    return new BullTraitMinMax(trait, fatPercentMin.Floor(2), fatPercentMax.Ceiling(2));

                case "UdderCleft":
                    double udderCleftMin = minMaxQuery.Where(b => b.UdderCleft.HasValue).Select(b => (double)b.UdderCleft.Value).DefaultIfEmpty().Min();
                    double udderCleftMax = minMaxQuery.Where(b => b.UdderCleft.HasValue).Select(b => (double)b.UdderCleft.Value).DefaultIfEmpty().Max();

                    return new BullTraitMinMax(trait, udderCleftMin.Floor(2), udderCleftMax.Ceiling(2));
                case "FootAngle":
                    double footAngleMin = minMaxQuery.Where(b => b.FootAngle.HasValue).Select(b => (double)b.FootAngle.Value).DefaultIfEmpty().Min();
                    double footAngleMax = minMaxQuery.Where(b => b.FootAngle.HasValue).Select(b => (double)b.FootAngle.Value).DefaultIfEmpty().Max();

                    return new BullTraitMinMax(trait, footAngleMin.Floor(2), footAngleMax.Ceiling(2));

                case "BodyDepth":
                    double bodyDepthMin = minMaxQuery.Where(b => b.BodyDepth.HasValue).Select(b => (double)b.BodyDepth.Value).DefaultIfEmpty().Min();
                    double bodyDepthMax = minMaxQuery.Where(b => b.BodyDepth.HasValue).Select(b => (double)b.BodyDepth.Value).DefaultIfEmpty().Max();

                    return new BullTraitMinMax(trait, bodyDepthMin.Floor(2), bodyDepthMax.Ceiling(2));

                case "RumpAngle":
                    double rumpAngleMin = minMaxQuery.Where(b => b.RumpAngle.HasValue).Select(b => (double)b.RumpAngle.Value).DefaultIfEmpty().Min();
                    double rumpAngleMax = minMaxQuery.Where(b => b.RumpAngle.HasValue).Select(b => (double)b.RumpAngle.Value).DefaultIfEmpty().Max();

                    return new BullTraitMinMax(trait, rumpAngleMin.Floor(2), rumpAngleMax.Ceiling(2));
                case "DairyForm":
                    double dairyFormMin = minMaxQuery.Where(b => b.DairyForm.HasValue).Select(b => (double)b.DairyForm.Value).DefaultIfEmpty().Min();
                    double dairyFormMax = minMaxQuery.Where(b => b.DairyForm.HasValue).Select(b => (double)b.DairyForm.Value).DefaultIfEmpty().Max();

                    return new BullTraitMinMax(trait, dairyFormMin.Floor(2), dairyFormMax.Ceiling(2));
                // "Fertility" and "FertilityAndFitness" just below are distinct keys on distinct
                // properties. Both pass 0.
                case "Fertility":

                    double fertilityMin = minMaxQuery.Where(b => b.Fertility.HasValue).Select(b => (double)b.Fertility.Value).DefaultIfEmpty().Min();
                    double fertilityMax = minMaxQuery.Where(b => b.Fertility.HasValue).Select(b => (double)b.Fertility.Value).DefaultIfEmpty().Max();

                    return new BullTraitMinMax(trait, fertilityMin.Floor(0), fertilityMax.Ceiling(0));
                case "FeetAndLegComposite":

                    double feetAndLegCompositeMin = minMaxQuery.Where(b => b.FeetAndLegComposite.HasValue).Select(b => (double)b.FeetAndLegComposite.Value).DefaultIfEmpty().Min();
                    double feetAndLegCompositeMax = minMaxQuery.Where(b => b.FeetAndLegComposite.HasValue).Select(b => (double)b.FeetAndLegComposite.Value).DefaultIfEmpty().Max();

                    return new BullTraitMinMax(trait, feetAndLegCompositeMin.Floor(2), feetAndLegCompositeMax.Ceiling(2));

                case "FertilityAndFitness":
                    double fertilityAndFitnessMin = minMaxQuery.Where(b => b.FertilityAndFitness.HasValue).Select(b => (double)b.FertilityAndFitness.Value).DefaultIfEmpty().Min();
                    double fertilityAndFitnessMax = minMaxQuery.Where(b => b.FertilityAndFitness.HasValue).Select(b => (double)b.FertilityAndFitness.Value).DefaultIfEmpty().Max();

                    return new BullTraitMinMax(trait, fertilityAndFitnessMin.Floor(0), fertilityAndFitnessMax.Ceiling(0));

                case "DaughterCalvingEase":
                    double daughterCalvingEaseMin = minMaxQuery.Where(b => b.DaughterCalvingEase.HasValue).Select(b => (double)b.DaughterCalvingEase.Value).DefaultIfEmpty().Min();
                    double daughterCalvingEaseMax = minMaxQuery.Where(b => b.DaughterCalvingEase.HasValue).Select(b => (double)b.DaughterCalvingEase.Value).DefaultIfEmpty().Max();

                    return new BullTraitMinMax(trait, daughterCalvingEaseMin.Floor(1), daughterCalvingEaseMax.Ceiling(1));
                case "LifetimeCheeseMerit":
                    double lifetimeCheeseMeritMin = minMaxQuery.Where(b => b.LifetimeCheeseMerit.HasValue).Select(b => (double)b.LifetimeCheeseMerit.Value).DefaultIfEmpty().Min();
                    double lifetimeCheeseMeritMax = minMaxQuery.Where(b => b.LifetimeCheeseMerit.HasValue).Select(b => (double)b.LifetimeCheeseMerit.Value).DefaultIfEmpty().Max();

                    return new BullTraitMinMax(trait, lifetimeCheeseMeritMin.Floor(0), lifetimeCheeseMeritMax.Ceiling(0));
                // Bulls at 150 and 610 give Min 150 and Max 610. If none has GrazingMerit, both
                // ends are 0.
                case "GrazingMerit":
                    double grazingMeritMin = minMaxQuery.Where(b => b.GrazingMerit.HasValue).Select(b => (double)b.GrazingMerit.Value).DefaultIfEmpty().Min();
                    double grazingMeritMax = minMaxQuery.Where(b => b.GrazingMerit.HasValue).Select(b => (double)b.GrazingMerit.Value).DefaultIfEmpty().Max();

                    return new BullTraitMinMax(trait, grazingMeritMin.Floor(0), grazingMeritMax.Ceiling(0));
                // "MilkingSpeed" and "MilkingTemperament" further down are separate cases, and
                // both pass 0.
                case "MilkingSpeed":
                    double milkingSpeedMin = minMaxQuery.Where(b => b.MilkingSpeed.HasValue).Select(b => (double)b.MilkingSpeed.Value).DefaultIfEmpty().Min();
                    double milkingSpeedMax = minMaxQuery.Where(b => b.MilkingSpeed.HasValue).Select(b => (double)b.MilkingSpeed.Value).DefaultIfEmpty().Max();

                    return new BullTraitMinMax(trait, milkingSpeedMin.Floor(0), milkingSpeedMax.Ceiling(0));
                // The key "PregCheckPlus" reads the PregCheckPlusValue property. The V2 suffix on
                // the locals carries no meaning beyond holding this case's min and max.
                case "PregCheckPlus":

                    double pregCheckPlusMinV2 = minMaxQuery.Where(b => b.PregCheckPlusValue.HasValue).Select(b => (double)b.PregCheckPlusValue.Value).DefaultIfEmpty().Min();
                    double pregCheckPlusMaxV2 = minMaxQuery.Where(b => b.PregCheckPlusValue.HasValue).Select(b => (double)b.PregCheckPlusValue.Value).DefaultIfEmpty().Max();

                    return new BullTraitMinMax(trait, pregCheckPlusMinV2.Floor(0), pregCheckPlusMaxV2.Ceiling(0));
                // CowLivability and HeiferLivability each pass 1 and read their own property.
                case "CowLivability":
                    double cowLivabilityMin = minMaxQuery.Where(b => b.CowLivability.HasValue).Select(b => (double)b.CowLivability.Value).DefaultIfEmpty().Min();
                    double cowLivabilityMax = minMaxQuery.Where(b => b.CowLivability.HasValue).Select(b => (double)b.CowLivability.Value).DefaultIfEmpty().Max();

                    return new BullTraitMinMax(trait, cowLivabilityMin.Floor(1), cowLivabilityMax.Ceiling(1));
                case "SireConceptionRate":
                    double sireConceptionRateMin = minMaxQuery.Where(b => b.SireConceptionRate.HasValue).Select(b => (double)b.SireConceptionRate.Value).DefaultIfEmpty().Min();
                    double sireConceptionRateMax = minMaxQuery.Where(b => b.SireConceptionRate.HasValue).Select(b => (double)b.SireConceptionRate.Value).DefaultIfEmpty().Max();

                    return new BullTraitMinMax(trait, sireConceptionRateMin.Floor(1), sireConceptionRateMax.Ceiling(1));
                case "DaughterStillbirth":
                    double daughterStillbirthMin = minMaxQuery.Where(b => b.DaughterStillbirth.HasValue).Select(b => (double)b.DaughterStillbirth.Value).DefaultIfEmpty().Min();
                    double daughterStillbirthMax = minMaxQuery.Where(b => b.DaughterStillbirth.HasValue).Select(b => (double)b.DaughterStillbirth.Value).DefaultIfEmpty().Max();

                    return new BullTraitMinMax(trait, daughterStillbirthMin.Floor(1), daughterStillbirthMax.Ceiling(1));

                case "LifetimeFluidMerit":
                    double lifetimeFluidMeritMin = minMaxQuery.Where(b => b.LifetimeFluidMerit.HasValue).Select(b => (double)b.LifetimeFluidMerit.Value).DefaultIfEmpty().Min();
                    double lifetimeFluidMeritMax = minMaxQuery.Where(b => b.LifetimeFluidMerit.HasValue).Select(b => (double)b.LifetimeFluidMerit.Value).DefaultIfEmpty().Max();

                    return new BullTraitMinMax(trait, lifetimeFluidMeritMin.Floor(0), lifetimeFluidMeritMax.Ceiling(0));
                // "WellnessTraitIndex", "CalfWellnessTraitIndex" and "DairyWellnessProfitIndex"
                // are three separate keys, each matched as a whole string.
                case "WellnessTraitIndex":
                    double wellnessTraitIndexMin = minMaxQuery.Where(b => b.WellnessTraitIndex.HasValue).Select(b => (double)b.WellnessTraitIndex.Value).DefaultIfEmpty().Min();
                    double wellnessTraitIndexMax = minMaxQuery.Where(b => b.WellnessTraitIndex.HasValue).Select(b => (double)b.WellnessTraitIndex.Value).DefaultIfEmpty().Max();

                    return new BullTraitMinMax(trait, wellnessTraitIndexMin.Floor(0), wellnessTraitIndexMax.Ceiling(0));
                // FrontTeatPlacement pairs with RearTeatPlacement above, and both pass 2.
                case "FrontTeatPlacement":
                    double frontTeatPlacementMin = minMaxQuery.Where(b => b.FrontTeatPlacement.HasValue).Select(b => (double)b.FrontTeatPlacement.Value).DefaultIfEmpty().Min();
                    double frontTeatPlacementMax = minMaxQuery.Where(b => b.FrontTeatPlacement.HasValue).Select(b => (double)b.FrontTeatPlacement.Value).DefaultIfEmpty().Max();

                    return new BullTraitMinMax(trait, frontTeatPlacementMin.Floor(2), frontTeatPlacementMax.Ceiling(2));
                case "BodyConditionScore":
                    double bodyConditionScoreMin = minMaxQuery.Where(b => b.BodyConditionScore.HasValue).Select(b => (double)b.BodyConditionScore.Value).DefaultIfEmpty().Min();
                    double bodyConditionScoreMax = minMaxQuery.Where(b => b.BodyConditionScore.HasValue).Select(b => (double)b.BodyConditionScore.Value).DefaultIfEmpty().Max();

                    return new BullTraitMinMax(trait, bodyConditionScoreMin.Floor(0), bodyConditionScoreMax.Ceiling(0));
                case "MilkingTemperament":
                    double milkingTemperamentMin = minMaxQuery.Where(b => b.MilkingTemperament.HasValue).Select(b => (double)b.MilkingTemperament.Value).DefaultIfEmpty().Min();
                    double milkingTemperamentMax = minMaxQuery.Where(b => b.MilkingTemperament.HasValue).Select(b => (double)b.MilkingTemperament.Value).DefaultIfEmpty().Max();

                    return new BullTraitMinMax(trait, milkingTemperamentMin.Floor(0), milkingTemperamentMax.Ceiling(0));
                // The last case in the switch. A value is returned from inside every case, so
                // control only continues past the switch when no label matched.
                case "MastitisResistance":
                    double mastitisResistanceMin = minMaxQuery.Where(b => b.MastitisResistance.HasValue).Select(b => (double)b.MastitisResistance.Value).DefaultIfEmpty().Min();
                    double mastitisResistanceMax = minMaxQuery.Where(b => b.MastitisResistance.HasValue).Select(b => (double)b.MastitisResistance.Value).DefaultIfEmpty().Max();

                    return new BullTraitMinMax(trait, mastitisResistanceMin.Floor(0), mastitisResistanceMax.Ceiling(0));
            }

            // Reached only when no case matched, including for a null key. It returns the key as
            // given with 0 and 0 and does not read minMaxQuery. From this result alone, a caller
            // cannot tell an unknown key from a known trait that has no values.
            return new BullTraitMinMax(trait, 0, 0);
        }
    }
}
