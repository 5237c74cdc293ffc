/*
 * Narrows a shared bull query, filteredBullQuery, by the user's filter choices. Each Apply method
 * reads that field and returns a new lazy LINQ query, or null when it has nothing to apply,
 * without changing the field itself. SetFilteredBullQueryIfFilterQueryHasItems is the step that
 * writes a non-null result back, so calling an Apply method alone changes nothing. The field and
 * the filter object with its FilterItems are shared state of the partial class. RemoveFilters
 * drops casein filters with no option chosen, and UpdateMinMaxValues refreshes every range
 * filter's limits from GetMinMax.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dorrora.DairySireSearch.Helpers;
using Dorrora.DairySireSearch.Models;
using Dorrora.DairySireSearch.Models.Filters;
using Xamarin.Essentials;

namespace Dorrora.DairySireSearch.Services
{
    public partial class FilterService
    {
        #region Pro Filters
        /// <summary>
        /// Each range method here narrows filteredBullQuery to bulls whose trait lies between the
        /// item's selected bounds, both ends inclusive, and hands the query back without storing
        /// it.
        /// </summary>
        private IEnumerable<Bull> ApplyProFatPercentFilter(SelectMinMaxFilterItem filterItem)
        {
            IEnumerable<Bull> filterQuery = null;
            // Example: with SelectedMinItem 3.5 and SelectedMaxItem 4.0, bulls at 3.5 and 4.0 pass
            // and one at 4.01 is dropped. The source is the filteredBullQuery value at the time of
            // this call, but the bounds are read from filterItem only when the result is
            // enumerated.
            filterQuery = filteredBullQuery.Where(c => c.FatPercent >= filterItem.SelectedMinItem && c.FatPercent <= filterItem.SelectedMaxItem);
            // If the selected minimum is above the maximum, no bull can pass both tests and the
            // query yields nothing.
            return filterQuery;
        }
        private IEnumerable<Bull> ApplyProLifetimeCheeseMeritFilter(SelectMinMaxFilterItem filterItem)
        {
            IEnumerable<Bull> filterQuery = null;
            filterQuery = filteredBullQuery.Where(c => c.LifetimeCheeseMerit >= filterItem.SelectedMinItem && c.LifetimeCheeseMerit <= filterItem.SelectedMaxItem);
            return filterQuery;
        }
        private IEnumerable<Bull> ApplyProLifetimeNetMeritFilter(SelectMinMaxFilterItem filterItem)
        {
            IEnumerable<Bull> filterQuery = null;
            filterQuery = filteredBullQuery.Where(c => c.LifetimeNetMerit >= filterItem.SelectedMinItem && c.LifetimeNetMerit <= filterItem.SelectedMaxItem);
            return filterQuery;
        }
        private IEnumerable<Bull> ApplyProLifetimeNetMeritReliabilityFilter(SelectMinMaxFilterItem filterItem)
        {
            IEnumerable<Bull> filterQuery = null;
            filterQuery = filteredBullQuery.Where(c => c.LifetimeNetMeritReliability >= filterItem.SelectedMinItem && c.LifetimeNetMeritReliability <= filterItem.SelectedMaxItem);
            return filterQuery;
        }
        private IEnumerable<Bull> ApplyProMilkFilter(SelectMinMaxFilterItem filterItem)
        {
            IEnumerable<Bull> filterQuery = null;
            filterQuery = filteredBullQuery.Where(c => c.Milk >= filterItem.SelectedMinItem && c.Milk <= filterItem.SelectedMaxItem);
            return filterQuery;
        }
        private IEnumerable<Bull> ApplyProProteinFilter(SelectMinMaxFilterItem filterItem)
        {
            IEnumerable<Bull> filterQuery = null;
            filterQuery = filteredBullQuery.Where(c => c.Protein >= filterItem.SelectedMinItem && c.Protein <= filterItem.SelectedMaxItem);
            return filterQuery;
        }
        private IEnumerable<Bull> ApplyProteinPercentFilter(SelectMinMaxFilterItem filterItem)
        {
            IEnumerable<Bull> filterQuery = null;
            filterQuery = filteredBullQuery.Where(c => c.ProteinPercent >= filterItem.SelectedMinItem && c.ProteinPercent <= filterItem.SelectedMaxItem);
            return filterQuery;
        }
        private IEnumerable<Bull> ApplyProZCalfWellnessFilter(SelectMinMaxFilterItem filterItem)
        {
            IEnumerable<Bull> filterQuery = null;
            filterQuery = filteredBullQuery.Where(c => c.CalfWellnessTraitIndex >= filterItem.SelectedMinItem && c.CalfWellnessTraitIndex <= filterItem.SelectedMaxItem);
            return filterQuery;
        }
        private IEnumerable<Bull> ApplyProFeedSavedFilter(SelectMinMaxFilterItem filterItem)
        {
            IEnumerable<Bull> filterQuery = null;
            filterQuery = filteredBullQuery.Where(c => c.FeedSaved >= filterItem.SelectedMinItem && c.FeedSaved <= filterItem.SelectedMaxItem);
            return filterQuery;
        }
        private IEnumerable<Bull> ApplyProRobotCompositeFilter(SelectMinMaxFilterItem filterItem)
        {
            IEnumerable<Bull> filterQuery = null;
            filterQuery = filteredBullQuery.Where(c => c.RobotComposite >= filterItem.SelectedMinItem && c.RobotComposite <= filterItem.SelectedMaxItem);
            return filterQuery;
        }
        private IEnumerable<Bull> ApplyProZDairyWellnessProfitIndexFilter(SelectMinMaxFilterItem filterItem)
        {
            IEnumerable<Bull> filterQuery = null;
            filterQuery = filteredBullQuery.Where(c => c.DairyWellnessProfitIndex >= filterItem.SelectedMinItem && c.DairyWellnessProfitIndex <= filterItem.SelectedMaxItem);
            return filterQuery;
        }
        private IEnumerable<Bull> ApplyProZDisplacedAbomasumFilter(SelectMinMaxFilterItem filterItem)
        {
            IEnumerable<Bull> filterQuery = null;
            filterQuery = filteredBullQuery.Where(c => c.DisplacedAbomasum >= filterItem.SelectedMinItem && c.DisplacedAbomasum <= filterItem.SelectedMaxItem);
            return filterQuery;
        }
        private IEnumerable<Bull> ApplyProZKetosisFilter(SelectMinMaxFilterItem filterItem)
        {
            IEnumerable<Bull> filterQuery = null;
            filterQuery = filteredBullQuery.Where(c => c.Ketosis >= filterItem.SelectedMinItem && c.Ketosis <= filterItem.SelectedMaxItem);
            return filterQuery;
        }
        private IEnumerable<Bull> ApplyProZLamenessFilter(SelectMinMaxFilterItem filterItem)
        {
            IEnumerable<Bull> filterQuery = null;
            filterQuery = filteredBullQuery.Where(c => c.Lameness >= filterItem.SelectedMinItem && c.Lameness <= filterItem.SelectedMaxItem);
            return filterQuery;
        }
        private IEnumerable<Bull> ApplyProZMastitisFilter(SelectMinMaxFilterItem filterItem)
        {
            IEnumerable<Bull> filterQuery = null;
            filterQuery = filteredBullQuery.Where(c => c.Mastitis >= filterItem.SelectedMinItem && c.Mastitis <= filterItem.SelectedMaxItem);
            return filterQuery;
        }
        private IEnumerable<Bull> ApplyProZMertritisFilter(SelectMinMaxFilterItem filterItem)
        {
            IEnumerable<Bull> filterQuery = null;
            filterQuery = filteredBullQuery.Where(c => c.Mertritis >= filterItem.SelectedMinItem && c.Mertritis <= filterItem.SelectedMaxItem);
            return filterQuery;
        }
        private IEnumerable<Bull> ApplyProZRetainedPlacentaFilter(SelectMinMaxFilterItem filterItem)
        {
            IEnumerable<Bull> filterQuery = null;
            filterQuery = filteredBullQuery.Where(c => c.RetainedPlacenta >= filterItem.SelectedMinItem && c.RetainedPlacenta <= filterItem.SelectedMaxItem);
            return filterQuery;
        }
        private IEnumerable<Bull> ApplyProZWellnessTraitIndexFilter(SelectMinMaxFilterItem filterItem)
        {
            IEnumerable<Bull> filterQuery = null;
            filterQuery = filteredBullQuery.Where(c => c.WellnessTraitIndex >= filterItem.SelectedMinItem && c.WellnessTraitIndex <= filterItem.SelectedMaxItem);
            return filterQuery;
        }
        #endregion

        #region Other Pro Filters
        /// <summary>
        /// Builds a filter only when every gate passes: a MarketingList item exists, its selection
        /// is not the NAAB active list, and the chosen list shows VIP bulls. In every other case
        /// the result is null.
        /// </summary>
        private IEnumerable<Bull> ApplyVIPFilter(SelectOneFilterItem filterItem)
        {
            IEnumerable<Bull> filterQuery = null;
            // A matching item that is not a SelectOneFilterItem makes this cast throw; no match
            // gives null.
            SelectOneFilterItem selectOneMarketingListFilterItem = (SelectOneFilterItem)filter.FilterItems.Where
                (x => x.Name == "MarketingList").FirstOrDefault();

            if (selectOneMarketingListFilterItem != null)
            {
                // The NAAB active entry is recognised by its translated display text, so the test
                // follows the current language.
                if (selectOneMarketingListFilterItem.SelectedItem.DisplayText != TranslationHelper.Translate("NAABActive"))
                {
                    // Any selection other than the NAAB active entry must be a
                    // MarketingListSelectionItem, or this cast throws.
                    var selectedMarketingList = ((MarketingListSelectionItem)selectOneMarketingListFilterItem.SelectedItem).MarketingList;

                    // apply vip filter only for Marketing Regions that have normal display of VIP bulls
                    if (selectedMarketingList != null && (selectedMarketingList?.DisplayVIPBulls ?? false))
                    {

                        // when only Dorrora is the single provider
                        if (IsDorroraTheOnlyCompany())
                        {
                            // A display text other than ExcludeVIP or VIPOnly leaves filterQuery
                            // null.
                            if (filterItem.SelectedItem.DisplayText == "ExcludeVIP")
                            {
                                // A bull counts as VIP when AvailabilityStatus contains "V"
                                // anywhere; a null status counts as not VIP, so ExcludeVIP keeps
                                // it and VIPOnly below drops it.
                                filterQuery = filteredBullQuery.Where(c => !(c.AvailabilityStatus?.Contains("V") ?? false));
                            }
                            else if (filterItem.SelectedItem.DisplayText == "VIPOnly")
                            {
                                filterQuery = filteredBullQuery.Where(c => c.AvailabilityStatus?.Contains("V") ?? false);
                            }
                        }
                        else 
                        {
                            if (filterItem.SelectedItem.DisplayText == "ExcludeVIP")
                            {
                                // With more than one company, the VIP rule applies only to
                                // Dorrora bulls. Other companies' bulls, and bulls whose
                                // IsDorrora is null, are always kept.
                                filterQuery = filteredBullQuery.Where(c => !(c.AvailabilityStatus?.Contains("V") ?? false) || !c.IsDorrora.GetValueOrDefault());
                            }
                            else if (filterItem.SelectedItem.DisplayText == "VIPOnly")
                            {
                                // VIPOnly still keeps every bull that is not Dorrora, so only
                                // Dorrora bulls without "V" are dropped.
                                filterQuery = filteredBullQuery.Where(c => (c.AvailabilityStatus?.Contains("V") ?? false) || !c.IsDorrora.GetValueOrDefault());
                            }

                        }


                    }
                }

            }

            // A null result tells SetFilteredBullQueryIfFilterQueryHasItems to leave
            // filteredBullQuery as it is.
            return filterQuery;
        }
        private IEnumerable<Bull> ApplyRedRedCarrierFilter(SelectOneFilterItem filterItem)
        {
            IEnumerable<Bull> filterQuery = null;
            // The null-conditional chain means a missing item or selection matches no branch, so
            // null comes back.
            if (filterItem?.SelectedItem?.DisplayText == "RedOrRedCarrier")
            {
                filterQuery = filteredBullQuery.Where(b => b.IsRedOrRedCarrier == true);
            }
            else if (filterItem?.SelectedItem?.DisplayText == "NotRedOrRedCarrier")
            {
                filterQuery = filteredBullQuery.Where(b => b.IsRedOrRedCarrier == false);
            }
            else if (filterItem?.SelectedItem?.DisplayText == "Both")
            {
                // Both keeps bulls whose value equals true or false; a null value, where the
                // property allows one, matches neither and is dropped.
                filterQuery = filteredBullQuery.Where(b => b.IsRedOrRedCarrier == true || b.IsRedOrRedCarrier == false);
            }
            // Any other display text returns null.
            return filterQuery;
        }

        private IEnumerable<Bull> ApplyRHAFilter(SelectMinMaxFilterItem filterItem)
        {
            IEnumerable<Bull> filterQuery = null;
            // RHA uses the same inclusive bounds as the range filters above.
            filterQuery = filteredBullQuery.Where(c => c.RHA >= filterItem.SelectedMinItem && c.RHA <= filterItem.SelectedMaxItem);
            return filterQuery;
        }
        #endregion

        /// <summary>
        /// Applies the same test on the same field as ApplyProLifetimeNetMeritReliabilityFilter, so
        /// both give the same bulls for the same item.
        /// </summary>
        private IEnumerable<Bull> AppProLifetimeNetMeritReliabilityFilter(SelectMinMaxFilterItem filterItem)
        {
            IEnumerable<Bull> filterQuery = null;
            filterQuery = filteredBullQuery.Where(c => c.LifetimeNetMeritReliability >= filterItem.SelectedMinItem && c.LifetimeNetMeritReliability <= filterItem.SelectedMaxItem);
            return filterQuery;
        }

        /// <summary>
        /// Removes the BetaCasein and KappaCasein items from filter.FilterItems when none of their
        /// options is selected; all other items stay.
        /// </summary>
        private void RemoveFilters()
        {
            // The loop walks a copy, so removing from filter.FilterItems inside it does not change
            // the sequence being walked.
            var filterItems = filter.FilterItems.ToList();
            foreach (var filterItem in filterItems)
            {
                if (filterItem.Name.Equals("BetaCasein"))
                {
                    // An item named BetaCasein must be a SelectMultipleFilterItem, or this cast
                    // throws.
                    SelectMultipleFilterItem multipleBetaCaseinSelectionItem = (SelectMultipleFilterItem)filterItem;
                    // FirstOrDefault gives null when nothing is selected, so Contains is true only
                    // when a selected option was found. Example: options A unselected and B
                    // selected gives true, and the item is kept.
                    bool hasSelectedItems = multipleBetaCaseinSelectionItem.Items.Contains(multipleBetaCaseinSelectionItem.Items.Where((MultipleSelectionItem i) => i.IsSelected == true).FirstOrDefault());
                    if (!hasSelectedItems)
                    {
                        filter.FilterItems.Remove(filterItem);
                    }
                } 
                // A plain if rather than else-if, but one name can match only one of the two
                // tests.
                if (filterItem.Name.Equals("KappaCasein"))
                {
                    // An item named KappaCasein must be a SelectMultipleFilterItem, or this cast
                    // throws.
                    SelectMultipleFilterItem multipleKappaCaseinSelectionItem = (SelectMultipleFilterItem)filterItem;
                    bool hasSelectedItems = multipleKappaCaseinSelectionItem.Items.Contains(multipleKappaCaseinSelectionItem.Items.Where((MultipleSelectionItem i) => i.IsSelected == true).FirstOrDefault());
                    if (!hasSelectedItems)
                    {
                        filter.FilterItems.Remove(filterItem);
                    }
                }
            }
        }
        
        /// <summary>
        /// Commits a filter result: null leaves filteredBullQuery unchanged, otherwise the field is
        /// replaced.
        /// </summary>
        private void SetFilteredBullQueryIfFilterQueryHasItems(IEnumerable<Bull> filterQuery)
        {
            if (filterQuery != null)
            {
                // Count() runs the whole deferred query once just to test it; an empty result is
                // stored as Enumerable.Empty, so every later filter starts from no bulls.
                if (filterQuery.Count() > 0)
                {
                    filteredBullQuery = filterQuery;
                }
                else
                {
                    filteredBullQuery = Enumerable.Empty<Bull>();
                }
            }
        }

        /// <summary>
        /// For every range filter, looks up limits by the item's name through GetMinMax and passes
        /// them to UpdateMinMax.
        /// </summary>
        private void UpdateMinMaxValues() 
        {
            // Only SelectMinMaxFilterItem entries are visited, so the cast below cannot fail.
            foreach (var filterItem in filter.FilterItems.Where(f => f is SelectMinMaxFilterItem))
            {
                SelectMinMaxFilterItem minMaxFilterItem = (SelectMinMaxFilterItem)filterItem;
                
                // The item's Name is the only key used to find its limits.
                var minMaxValue = GetMinMax(minMaxFilterItem.Name);
                
                minMaxFilterItem.UpdateMinMax(minMaxValue.MinValue, minMaxValue.MaxValue);
            }
        }
    }
}
