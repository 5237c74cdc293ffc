/*
 * Narrows a list of bulls by whichever filter items are switched on and returns the result,
 * keeping a second query for min/max bounds alongside it. FilterBullList saves the list and filter
 * in fields, resets state, then walks the filter items in order and sends each one to its Apply
 * method by its Name. Each result is handed to SetFilteredBullQueryIfFilterQueryHasItems, and a
 * few categorical filters also replace minMaxQuery. If no marketing list item was applied, a
 * default marketing list step runs. UpdateMinMaxValues then runs once, and the filteredBullQuery
 * field is returned.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Linq.Expressions;
using Dorrora.DairySireSearch.Helpers;
using Dorrora.DairySireSearch.Models;
using Dorrora.DairySireSearch.Models.Filters;
using Dorrora.DairySireSearch.ViewModels;
using Xamarin.Forms;

namespace Dorrora.DairySireSearch.Services
{
    public partial class FilterService
    {
        /// <summary>
        /// Runs the whole filter pass for one list and returns the filteredBullQuery field rather
        /// than a local. isOriginalBullListSexedSemen defaults to false and reaches only the
        /// "MarketingList" case; the default marketing list step after the loop does not receive
        /// it.
        /// </summary>
        public IEnumerable<Bull> FilterBullList(Filter filter, List<Bull> originalBullList, bool isOriginalBullListSexedSemen = false)
        {
            // The Apply methods below take only a filter item and never the list, so these fields
            // are set first; whatever list they act on must come through fields like these.
            originalListOfBulls = originalBullList;
            this.filter = filter;
            // The result field is cleared on every call, so nothing from an earlier call leaks
            // into this one. If nothing later assigns it, this method returns null.
            filteredBullQuery = null;
            RemoveFilters();
            // Select(b => b) wraps the list in a lazy projection rather than copying it. Changes
            // made to the list before the query is enumerated will show up.
            IEnumerable<Bull> filterQuery = originalListOfBulls.Select(b => b);
            // minMaxQuery is a field, not a local, so it is reset here to the full new list before
            // any filter may narrow it.
            minMaxQuery = originalListOfBulls.Select(mm => mm);

            // Both queries are deferred and are re-run against FilterItems each time they are
            // enumerated, once by the foreach and again by the Any check after the loop. An item
            // must be both active and marked ShouldFilter to be applied. For example, an active
            // Protein item with ShouldFilter false is skipped entirely.
            var activeFilters = filter.FilterItems.Where(f => f.IsFilterActive);
            var filtersToApply = activeFilters.Where(g => g.ShouldFilter);

            // Items are handled in the order FilterItems yields them. That order matters for the
            // "Index" case, which reads a field instead of its own item.
            foreach (var item in filtersToApply)
            {
                // C# matches string cases with exact, case-sensitive equality. There is no default
                // branch, so an item whose Name matches no case is silently ignored. Each case
                // casts the item to the type its Apply method expects, and an item of a different
                // type throws InvalidCastException.
                switch (item.Name)
                {
                    #region feed/pro

                    // Company is a multi-select item. Like Breed, "Genomic vs. Daughter Proven",
                    // MarketingList and VIP, it also replaces minMaxQuery, so these categorical
                    // filters narrow the min/max source while range filters do not.
                    case "Company":
                        // The local filterQuery is overwritten on every case and is not passed
                        // back into the next Apply call. Any narrowing by earlier filters must
                        // therefore reach later ones through the class's fields.
                        filterQuery = ApplyCompanyFilter((SelectMultipleFilterItem)item);
                        // ApplyCompanyFilter is called a second time here, so it runs twice per
                        // Company item, once for each target.
                        minMaxQuery = ApplyCompanyFilter((SelectMultipleFilterItem)item);
                        // The same call follows every case, so each applied filter's result goes
                        // through this method before the next item is handled.
                        SetFilteredBullQueryIfFilterQueryHasItems(filterQuery);
                        break;
                    // Protein is a min/max range item. Like the other range cases, it changes only
                    // filterQuery and leaves minMaxQuery as it was.
                    case "Protein":
                        filterQuery = ApplyProProteinFilter((SelectMinMaxFilterItem)item);
                        SetFilteredBullQueryIfFilterQueryHasItems(filterQuery);
                        break;
                    case "Stature":
                        filterQuery = ApplyConformStatureFilter((SelectMinMaxFilterItem)item);
                        SetFilteredBullQueryIfFilterQueryHasItems(filterQuery);
                        break;
                    case "Breed":
                        // Breed is a single-choice item and, like Company, replaces both queries
                        // through two separate calls.
                        filterQuery = ApplyBreedFilter((SelectOneFilterItem)item);
                        minMaxQuery = ApplyBreedFilter((SelectOneFilterItem)item);
                        SetFilteredBullQueryIfFilterQueryHasItems(filterQuery);
                        break;
                    case "Index":
                        // Unlike the other cases, Index also takes a breed code from the
                        // selectedFilterBreed field rather than from its own item. It therefore
                        // depends on that field's value when this item is reached, and a null
                        // selectedFilterBreed or Breed throws NullReferenceException here.
                        filterQuery = ApplyIndexFilter((SelectOneFilterItem)item, selectedFilterBreed.Breed.Code);
                        SetFilteredBullQueryIfFilterQueryHasItems(filterQuery);
                        break;
                    case "Genomic vs. Daughter Proven":
                        // The method name is used exactly as declared. This single-choice item
                        // replaces both filterQuery and minMaxQuery.
                        filterQuery = ApplyGenoimcVersusDaughterProvenFilter((SelectOneFilterItem)item);
                        minMaxQuery = ApplyGenoimcVersusDaughterProvenFilter((SelectOneFilterItem)item);
                        SetFilteredBullQueryIfFilterQueryHasItems(filterQuery);
                        break;
                    case "LifetimeNetMeritReliability":
                        // The Apply method's name has an App prefix rather than Apply; it is
                        // called as declared.
                        filterQuery = AppProLifetimeNetMeritReliabilityFilter((SelectMinMaxFilterItem)item);
                        SetFilteredBullQueryIfFilterQueryHasItems(filterQuery);
                        break;
                    case "MarketingList":
                        // This is the only case that passes isOriginalBullListSexedSemen. Applying
                        // this item also stops the default marketing list step after the loop.
                        filterQuery = ApplyMarketingListFilter((SelectOneFilterItem)item, isOriginalBullListSexedSemen);
                        minMaxQuery = ApplyMarketingListFilter((SelectOneFilterItem)item, isOriginalBullListSexedSemen);
                        SetFilteredBullQueryIfFilterQueryHasItems(filterQuery);
                        break;
                    case "RedRedCarrier":
                        // RedRedCarrier is a single-choice item but, unlike Breed or VIP, leaves
                        // minMaxQuery untouched.
                        filterQuery = ApplyRedRedCarrierFilter((SelectOneFilterItem)item);
                        SetFilteredBullQueryIfFilterQueryHasItems(filterQuery);
                        break;
                    case "CowLivability":
                        filterQuery = ApplyHealthCowLivabilityFilter((SelectMinMaxFilterItem)item);
                        SetFilteredBullQueryIfFilterQueryHasItems(filterQuery);
                        break;
                    case "PregCheckPlus":
                        filterQuery = ApplyHealthPregCheckPlusFilter((SelectMinMaxFilterItem)item);
                        SetFilteredBullQueryIfFilterQueryHasItems(filterQuery);
                        break;
                    case "VIP":
                        // VIP is single-choice and is the last categorical case that replaces
                        // minMaxQuery as well as filterQuery.
                        filterQuery = ApplyVIPFilter((SelectOneFilterItem)item);
                        minMaxQuery = ApplyVIPFilter((SelectOneFilterItem)item);
                        SetFilteredBullQueryIfFilterQueryHasItems(filterQuery);
                        break;
                    // This case label is matched exactly as written, so the item's Name must have
                    // this same mixed casing.
                    case "aAa":
                        filterQuery = ApplyAAAFilter((SelectMinMaxFilterItem)item);
                        SetFilteredBullQueryIfFilterQueryHasItems(filterQuery);
                        break;
                    case "DMS":
                        filterQuery = ApplyDMSFilter((SelectMinMaxFilterItem)item);
                        SetFilteredBullQueryIfFilterQueryHasItems(filterQuery);
                        break;
                    case "BBR":
                        filterQuery = ApplyBBRFilter((SelectMinMaxFilterItem)item);
                        SetFilteredBullQueryIfFilterQueryHasItems(filterQuery);
                        break;
                    case "ICC":
                        filterQuery = ApplyIccICCFilter((SelectMinMaxFilterItem)item);
                        SetFilteredBullQueryIfFilterQueryHasItems(filterQuery);
                        break;
                    case "Fat":
                        filterQuery = ApplyProFatFilter((SelectMinMaxFilterItem)item);
                        SetFilteredBullQueryIfFilterQueryHasItems(filterQuery);
                        break;
                    case "TPI":
                        filterQuery = ApplyConformTPIFilter((SelectMinMaxFilterItem)item);
                        SetFilteredBullQueryIfFilterQueryHasItems(filterQuery);
                        break;
                    case "JPI":
                        filterQuery = ApplyConformJPIFilter((SelectMinMaxFilterItem)item);
                        SetFilteredBullQueryIfFilterQueryHasItems(filterQuery);
                        break;
                    case "PPR":
                        filterQuery = ApplyConformPPRFilter((SelectMinMaxFilterItem)item);
                        SetFilteredBullQueryIfFilterQueryHasItems(filterQuery);
                        break;
                    case "PTI":
                        filterQuery = ApplyConformPTIFilter((SelectMinMaxFilterItem)item);
                        SetFilteredBullQueryIfFilterQueryHasItems(filterQuery);
                        break;
                    case "BetaCasein":
                        // BetaCasein is a multi-select item like Company but, unlike Company, does
                        // not narrow minMaxQuery.
                        filterQuery = ApplyBetaCaseinFilter((SelectMultipleFilterItem)item);
                        SetFilteredBullQueryIfFilterQueryHasItems(filterQuery);
                        break;
                    case "FatPercent":
                        filterQuery = ApplyProFatPercentFilter((SelectMinMaxFilterItem)item);
                        SetFilteredBullQueryIfFilterQueryHasItems(filterQuery);
                        break;
                    case "ThurlWidth":
                        filterQuery = ApplyConformThurlWidthFilter((SelectMinMaxFilterItem)item);
                        SetFilteredBullQueryIfFilterQueryHasItems(filterQuery);
                        break;
                    case "UdderCleft":
                        filterQuery = ApplyConformUdderCleftFilter((SelectMinMaxFilterItem)item);
                        SetFilteredBullQueryIfFilterQueryHasItems(filterQuery);
                        break;
                    case "UdderDepth":
                        filterQuery = ApplyConformUdderDepthFilter((SelectMinMaxFilterItem)item);
                        SetFilteredBullQueryIfFilterQueryHasItems(filterQuery);
                        break;
                    case "TeatLength":
                        filterQuery = ApplyConformTeatLengthFilter((SelectMinMaxFilterItem)item);
                        SetFilteredBullQueryIfFilterQueryHasItems(filterQuery);
                        break;
                    case "KappaCasein":
                        // KappaCasein also uses a multi-select item, treated the same way as
                        // BetaCasein.
                        filterQuery = ApplyKappaCaseinFilter((SelectMultipleFilterItem)item);
                        SetFilteredBullQueryIfFilterQueryHasItems(filterQuery);
                        break;
                    case "RetailPrice":
                        // RetailPrice is handled as a min/max range like the genetic traits, so
                        // price bounds come from a SelectMinMaxFilterItem.
                        filterQuery = ApplyPriceFilter((SelectMinMaxFilterItem)item);
                        SetFilteredBullQueryIfFilterQueryHasItems(filterQuery);
                        break;
                    case "PolledNotPolled":
                        // PolledNotPolled is single-choice and changes only filterQuery.
                        filterQuery = ApplyPolledNotPolledFilter((SelectOneFilterItem)item);
                        SetFilteredBullQueryIfFilterQueryHasItems(filterQuery);
                        break;
                    case "CheeseMaximizer":
                        filterQuery = ApplyIccCheeseMaximizerFilter((SelectMinMaxFilterItem)item);
                        SetFilteredBullQueryIfFilterQueryHasItems(filterQuery);
                        break;
                    case "RearUdderHeight":
                        filterQuery = ApplyConformRearUdderHeightFilter((SelectMinMaxFilterItem)item);
                        SetFilteredBullQueryIfFilterQueryHasItems(filterQuery);
                        break;
                    // The label includes a percent sign, and the item's Name must contain it too
                    // for this case to match.
                    case "RHA%":
                        filterQuery = ApplyRHAFilter((SelectMinMaxFilterItem)item);
                        SetFilteredBullQueryIfFilterQueryHasItems(filterQuery);
                        break;
                    case "Milk":
                        filterQuery = ApplyProMilkFilter((SelectMinMaxFilterItem)item);
                        SetFilteredBullQueryIfFilterQueryHasItems(filterQuery);
                        break;
                    case "FertilityAndFitness":
                        filterQuery = ApplyIccFertilityAndFitnessFilter((SelectMinMaxFilterItem)item);
                        SetFilteredBullQueryIfFilterQueryHasItems(filterQuery);
                        break;
                    case "LifetimeCheeseMerit":
                        filterQuery = ApplyProLifetimeCheeseMeritFilter((SelectMinMaxFilterItem)item);
                        SetFilteredBullQueryIfFilterQueryHasItems(filterQuery);
                        break;
                    case "ProductionEfficiency":
                        filterQuery = ApplyIccProductionEfficiencyFilter((SelectMinMaxFilterItem)item);
                        SetFilteredBullQueryIfFilterQueryHasItems(filterQuery);
                        break;
                    case "Sustainability":
                        filterQuery = ApplyIccSustainabilityFilter((SelectMinMaxFilterItem)item);
                        SetFilteredBullQueryIfFilterQueryHasItems(filterQuery);
                        break;
                    case "ProteinPercent":
                        filterQuery = ApplyProteinPercentFilter((SelectMinMaxFilterItem)item);
                        SetFilteredBullQueryIfFilterQueryHasItems(filterQuery);
                        break;
                    case "RobotComposite":
                        filterQuery = ApplyProRobotCompositeFilter((SelectMinMaxFilterItem)item);
                        SetFilteredBullQueryIfFilterQueryHasItems(filterQuery);
                        break;
                    case "LifetimeNetMerit":
                        filterQuery = ApplyProLifetimeNetMeritFilter((SelectMinMaxFilterItem)item);
                        SetFilteredBullQueryIfFilterQueryHasItems(filterQuery);
                        break;
                    case "FeedSaved":
                        filterQuery = ApplyProFeedSavedFilter((SelectMinMaxFilterItem)item);
                        SetFilteredBullQueryIfFilterQueryHasItems(filterQuery);
                        break;
                    #endregion
                    #region conform

                    // From here on, every case except "Index" follows the same pattern: cast to
                    // SelectMinMaxFilterItem, apply, then pass the result on. A new range trait
                    // needs only a case like these and its Apply method.
                    case "BodyDepth":
                        filterQuery = ApplyConformBodyDepthFilter((SelectMinMaxFilterItem)item);
                        SetFilteredBullQueryIfFilterQueryHasItems(filterQuery);
                        break;
                    case "DairyForm":
                        filterQuery = ApplyConformDairyFormFilter((SelectMinMaxFilterItem)item);
                        SetFilteredBullQueryIfFilterQueryHasItems(filterQuery);
                        break;
                    case "RumpAngle":
                        filterQuery = ApplyConformRumpAngleFilter((SelectMinMaxFilterItem)item);
                        SetFilteredBullQueryIfFilterQueryHasItems(filterQuery);
                        break;
                    case "FootAngle":
                        filterQuery = ApplyConformFootAngleFilter((SelectMinMaxFilterItem)item);
                        SetFilteredBullQueryIfFilterQueryHasItems(filterQuery);
                        break;
                    case "AgeAtFirstCalving":
                        // This case sits in the conform region but calls an Icc-prefixed method;
                        // the region labels do not affect matching.
                        filterQuery = ApplyIccAgeAtFirstCalvingFilter((SelectMinMaxFilterItem)item);
                        SetFilteredBullQueryIfFilterQueryHasItems(filterQuery);
                        break;
                    case "RearUdderWidth":
                        filterQuery = ApplyConformRearUdderWidthFilter((SelectMinMaxFilterItem)item);
                        SetFilteredBullQueryIfFilterQueryHasItems(filterQuery);
                        break;
                    case "UdderComposite":
                        filterQuery = ApplyConformUdderCompositeFilter((SelectMinMaxFilterItem)item);
                        SetFilteredBullQueryIfFilterQueryHasItems(filterQuery);
                        break;
                    case "DairyComposite":
                        filterQuery = ApplyConformDairyCompositeFilter((SelectMinMaxFilterItem)item);
                        SetFilteredBullQueryIfFilterQueryHasItems(filterQuery);
                        break;
                    case "Fertility":
                        filterQuery = ApplyIccFertilityFilter((SelectMinMaxFilterItem)item);
                        SetFilteredBullQueryIfFilterQueryHasItems(filterQuery);
                        break;
                    case "BodySizeComposite":
                        // The space after the cast is only formatting; the cast behaves the same
                        // as in the other cases.
                        filterQuery = ApplyConformBodySizeCompositeFilter((SelectMinMaxFilterItem) item);
                        SetFilteredBullQueryIfFilterQueryHasItems(filterQuery);
                        break;
                    case "RearTeatPlacement":
                        filterQuery = ApplyConformRearTeatPlacementFilter((SelectMinMaxFilterItem)item);
                        SetFilteredBullQueryIfFilterQueryHasItems(filterQuery);
                        break;
                    case "Mobility":
                        filterQuery = ApplyConformMobilityFilter((SelectMinMaxFilterItem)item);
                        SetFilteredBullQueryIfFilterQueryHasItems(filterQuery);
                        break;
                    case "Strength":
                        filterQuery = ApplyConformStrengthFilter((SelectMinMaxFilterItem)item);
                        SetFilteredBullQueryIfFilterQueryHasItems(filterQuery);
                        break;
                    case "FrontTeatPlacement":
                        filterQuery = ApplyConformFrontTeatPlacementFilter((SelectMinMaxFilterItem)item);
                        SetFilteredBullQueryIfFilterQueryHasItems(filterQuery);
                        break;
                    case "FeetAndLegComposite":
                        filterQuery = ApplyConformFeetAndLegCompositeFilter((SelectMinMaxFilterItem)item);
                        SetFilteredBullQueryIfFilterQueryHasItems(filterQuery);
                        break;
                    case "ForeUdderAttachement":
                        // The case label and method name keep the spelling "Attachement", and the
                        // item's Name must match that spelling exactly.
                        filterQuery = ApplyConformForeUdderAttachementFilter((SelectMinMaxFilterItem)item);
                        SetFilteredBullQueryIfFilterQueryHasItems(filterQuery);
                        break;
                    case "RearLegsSideView":
                        filterQuery = ApplyConformRearLegsSideViewFilter((SelectMinMaxFilterItem)item);
                        SetFilteredBullQueryIfFilterQueryHasItems(filterQuery);
                        break;
                    case "RearLegsRearView":
                        filterQuery = ApplyConformRearLegsRearViewFilter((SelectMinMaxFilterItem)item);
                        SetFilteredBullQueryIfFilterQueryHasItems(filterQuery);
                        break;
                    case "FeetAndLegsScore":
                        filterQuery = ApplyConformFeetAndLegsScoreFilter((SelectMinMaxFilterItem)item);
                        SetFilteredBullQueryIfFilterQueryHasItems(filterQuery);
                        break;
                    case "RearTeatRearView":
                        filterQuery = ApplyConformRearTeatRearViewFilter((SelectMinMaxFilterItem)item);
                        SetFilteredBullQueryIfFilterQueryHasItems(filterQuery);
                        break;
                    case "RearTeatSideView":
                        filterQuery = ApplyConformRearTeatSideViewFilter((SelectMinMaxFilterItem)item);
                        SetFilteredBullQueryIfFilterQueryHasItems(filterQuery);
                        break;
                    case "JerseyUdderIndex":
                        filterQuery = ApplyConformJerseyUdderIndexFilter((SelectMinMaxFilterItem)item);
                        SetFilteredBullQueryIfFilterQueryHasItems(filterQuery);
                        break;
                    case "CombinedFatAndProtein":
                        filterQuery = ApplyProCombinedFatAndProteinFilter((SelectMinMaxFilterItem)item);
                        SetFilteredBullQueryIfFilterQueryHasItems(filterQuery);
                        break;
                    case "PredictedTransmittingAbilityType":
                        // This trait is also handled as a min/max range, so its item must be a
                        // SelectMinMaxFilterItem even though its name suggests a type.
                        filterQuery = ApplyConformPredictedTransmittingAbilityTypeFilter((SelectMinMaxFilterItem)item);
                        SetFilteredBullQueryIfFilterQueryHasItems(filterQuery);
                        break;
                    #endregion
                    #region health

                    case "DaughterPregnancyRate":
                        // Every case in the health region takes a SelectMinMaxFilterItem and
                        // changes only filterQuery.
                        filterQuery = ApplyHealthDaughterPregnancyRateFilter((SelectMinMaxFilterItem)item);
                        SetFilteredBullQueryIfFilterQueryHasItems(filterQuery);
                        break;
                    case "PregCheckPlusTwoValue":
                        filterQuery = ApplyHealthPregCheckPlusTwoFilter((SelectMinMaxFilterItem)item);
                        SetFilteredBullQueryIfFilterQueryHasItems(filterQuery);
                        break;
                    case "DairyWellnessProfitIndex":
                        // This item sits in the health region but calls a ProZ-prefixed Apply
                        // method, as do WellnessTraitIndex and CalfWellnessTraitIndex below.
                        filterQuery = ApplyProZDairyWellnessProfitIndexFilter((SelectMinMaxFilterItem)item);
                        SetFilteredBullQueryIfFilterQueryHasItems(filterQuery);
                        break;
                    case "ExpectedFutureInbreeding":
                        filterQuery = ApplyHealthExpectedFutureInbreedingFilter((SelectMinMaxFilterItem)item);
                        SetFilteredBullQueryIfFilterQueryHasItems(filterQuery);
                        break;
                    case "WellnessTraitIndex":
                        filterQuery = ApplyProZWellnessTraitIndexFilter((SelectMinMaxFilterItem)item);
                        SetFilteredBullQueryIfFilterQueryHasItems(filterQuery);
                        break;
                    case "SireConceptionRate":
                        filterQuery = ApplyHealthSireConceptionRateFilter((SelectMinMaxFilterItem)item);
                        SetFilteredBullQueryIfFilterQueryHasItems(filterQuery);
                        break;
                    case "BodyConditionScore":
                        filterQuery = ApplyHealthBodyConditionScoreFilter((SelectMinMaxFilterItem)item);
                        SetFilteredBullQueryIfFilterQueryHasItems(filterQuery);
                        break;
                    case "MilkingTemperament":
                        filterQuery = ApplyHealthMilkingTemperamentFilter((SelectMinMaxFilterItem)item);
                        SetFilteredBullQueryIfFilterQueryHasItems(filterQuery);
                        break;
                    case "MastitisResistance":
                        filterQuery = ApplyHealthMastitisResistanceFilter((SelectMinMaxFilterItem)item);
                        SetFilteredBullQueryIfFilterQueryHasItems(filterQuery);
                        break;
                    case "DaughterStillbirth":
                        // DaughterStillbirth sits in the health region but calls a
                        // Calving-prefixed method.
                        filterQuery = ApplyCalvingDaughterStillbirthFilter((SelectMinMaxFilterItem)item);
                        SetFilteredBullQueryIfFilterQueryHasItems(filterQuery);
                        break;
                    case "Health":
                        filterQuery = ApplyIccHealthFilter((SelectMinMaxFilterItem)item);
                        SetFilteredBullQueryIfFilterQueryHasItems(filterQuery);
                        break;
                    case "CalfWellnessTraitIndex":
                        filterQuery = ApplyProZCalfWellnessFilter((SelectMinMaxFilterItem)item);
                        SetFilteredBullQueryIfFilterQueryHasItems(filterQuery);
                        break;
                    case "SomaticCellScore":
                        filterQuery = ApplyHealthSomaticCellScoreFilter((SelectMinMaxFilterItem)item);
                        SetFilteredBullQueryIfFilterQueryHasItems(filterQuery);
                        break;
                    case "HeiferLivability":
                        filterQuery = ApplyHealthHeiferLivabilityFilter((SelectMinMaxFilterItem)item);
                        SetFilteredBullQueryIfFilterQueryHasItems(filterQuery);
                        break;
                    case "DigitalDermatitis":
                        filterQuery = ApplyHealthDigitalDermatitisFilter((SelectMinMaxFilterItem)item);
                        SetFilteredBullQueryIfFilterQueryHasItems(filterQuery);
                        break;
                    case "HeiferConceptionRate":
                        filterQuery = ApplyHealthHeiferConceptionRateFilter((SelectMinMaxFilterItem)item);
                        SetFilteredBullQueryIfFilterQueryHasItems(filterQuery);
                        break;
                    case "MilkingSpeed":
                        filterQuery = ApplyHealthMilkingSpeedFilter((SelectMinMaxFilterItem)item);
                        SetFilteredBullQueryIfFilterQueryHasItems(filterQuery);
                        break;
                    case "ProductiveLife":
                        filterQuery = ApplyHealthProductiveLifeFilter((SelectMinMaxFilterItem)item);
                        SetFilteredBullQueryIfFilterQueryHasItems(filterQuery);
                        break;
                    case "PregCheck":
                        filterQuery = ApplyHealthPregCheckFilter((SelectMinMaxFilterItem)item);
                        SetFilteredBullQueryIfFilterQueryHasItems(filterQuery);
                        break;
                    case "CowConceptionRate":
                        filterQuery = ApplyHealthCowConceptionRateFilter((SelectMinMaxFilterItem)item);
                        SetFilteredBullQueryIfFilterQueryHasItems(filterQuery);
                        break;

                        #endregion
                        #region calving

                        // The extra indentation here is only layout; this case is still part of
                        // the same switch.
                        case "SireCalvingEase":
                        filterQuery = ApplyCalvingSireCalvingEaseFilter((SelectMinMaxFilterItem) item);
                        SetFilteredBullQueryIfFilterQueryHasItems(filterQuery);
                        break;
                    case "DaughterCalvingEase":
                        filterQuery = ApplyCalvingDaughterCalvingEaseFilter((SelectMinMaxFilterItem) item);
                        SetFilteredBullQueryIfFilterQueryHasItems(filterQuery);
                        break;
                    case "EarlyFirstCalving":
                        filterQuery = ApplyCalvingEarlyFirstCalvingFilter((SelectMinMaxFilterItem) item);
                        SetFilteredBullQueryIfFilterQueryHasItems(filterQuery);
                        break;
                    case "SireStillbirth":
                        // This is the last case. After the loop, filterQuery holds only the result
                        // of the last applied filter, not a chain of results built in this method.
                        filterQuery = ApplyCalvingSireStillbirthFilter((SelectMinMaxFilterItem)item);
                        SetFilteredBullQueryIfFilterQueryHasItems(filterQuery);
                        break;

                        #endregion
                }
            }

            // filtersToApply is enumerated again here, so the check reads FilterItems as they are
            // now. An active MarketingList item with ShouldFilter false does not count, and the
            // default still applies. Example: with only Breed applied, Breed sets both queries in
            // the loop, then this branch replaces both again.
            if (!filtersToApply.Any(x => x.Name == "MarketingList"))        //Default is NAAB Bulls only if they don't choose a marketing list
            {
                // ApplyNAABActiveMarketingListFilter takes no arguments, so whatever the loop left
                // in filterQuery and minMaxQuery is discarded here. Any effect of earlier filters
                // must come from class fields.
                filterQuery = ApplyNAABActiveMarketingListFilter();
                minMaxQuery = ApplyNAABActiveMarketingListFilter();
                // The default marketing list result goes through the same call as every filter in
                // the loop.
                SetFilteredBullQueryIfFilterQueryHasItems(filterQuery);
            }

            // This runs once, after the loop and after the default marketing list step, so it sees
            // the fields as they stand at the end of the pass.
            UpdateMinMaxValues();
            // The caller gets the field that SetFilteredBullQueryIfFilterQueryHasItems may have
            // assigned. It is null if no call assigned it after the reset at the top.
            return filteredBullQuery;
        }
    }
}
