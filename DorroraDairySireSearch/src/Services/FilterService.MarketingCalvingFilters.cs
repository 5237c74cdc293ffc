/*
 * Narrows the bull search results one filter at a time. Each Apply method takes the user's
 * selection for one filter and returns a deferred LINQ sequence, mostly a Where over the shared
 * filteredBullQuery, while ApplyCompanyFilter draws from originalListOfBulls instead. Range
 * filters keep bulls whose value is present and lies between the selected minimum and maximum,
 * inclusive, and multi-choice filters start from the first selected item and Union in each further
 * one. The methods also share class state: ApplyMarketingListFilter writes priceType, which
 * ApplyPriceFilter reads, and ApplyBreedFilter stores the chosen breed in selectedFilterBreed.
 */
using Dorrora.DairySireSearch.Helpers;
using Dorrora.DairySireSearch.Models;
using Dorrora.DairySireSearch.Models.Filters;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Dorrora.DairySireSearch.Services
{
    public partial class FilterService
    {
        /// <summary>
        /// Returns filteredBullQuery unchanged, adding no condition of its own.
        /// </summary>
        private IEnumerable<Bull> ApplyAAAFilter(SelectMinMaxFilterItem filterItem)
        {
            IEnumerable<Bull> tempBullData = null;

            tempBullData = this.filteredBullQuery;

            return tempBullData;
        }

        /// <summary>
        /// Sets priceType for the price filter, then restricts bulls by the chosen marketing list;
        /// filterItem itself must not be null, because the cast further down reads its SelectedItem
        /// directly.
        /// </summary>
        private IEnumerable<Bull> ApplyMarketingListFilter(SelectOneFilterItem filterItem, bool filteringSexedSemen)
        {
            IEnumerable<Bull> tempBullData = null;

            // The null-conditional chain sends a missing item or selection to the International
            // branch; for example, conventional semen with no selection gives
            // "ConventionalInternational", while "United States" with sexed semen gives
            // "SexedSemenUSDomestic".
            if (filterItem?.SelectedItem?.DisplayText == "United States")
            {
                priceType = filteringSexedSemen ? "SexedSemenUSDomestic" : "ConventionalUSDomestic";
            }
            else
            {
                priceType = filteringSexedSemen ? "SexedSemenInternational" : "ConventionalInternational";
            }


            // A selected item of another type throws on this cast, while a null SelectedItem or a
            // null MarketingList leaves selectedMarketingList null and takes the else branch.
            var selectedMarketingList = ((MarketingListSelectionItem)filterItem.SelectedItem)?.MarketingList;
            if (selectedMarketingList != null)
            {
                if (filteringSexedSemen)
                {
                    // The list match is a case-insensitive substring test on the stored list text,
                    // so a short Id can also match inside a longer one. Bulls that are not
                    // Dorrora are always kept, whichever list is chosen.
                    tempBullData = this.filteredBullQuery.Where(f => f.SexedMarketingLists?.ToUpper().Contains(selectedMarketingList.Id.ToUpper()) == true || f.IsDorrora != true);
                }
                else
                {
                    // Same test as the sexed branch, but against ConventionalMarketingLists; a
                    // Dorrora bull whose list text is null fails the match and is dropped.
                    tempBullData = this.filteredBullQuery.Where(f => f.ConventionalMarketingLists?.ToUpper().Contains(selectedMarketingList.Id.ToUpper()) == true || f.IsDorrora != true);
                }
            }
            else
            {
                // With no marketing list chosen, only bulls whose IsActive is exactly true remain,
                // so a null IsActive also drops the bull.
                tempBullData = this.filteredBullQuery.Where(f => f.IsActive == true);
            }

            return tempBullData;
        }

        /// <summary>
        /// Keeps only bulls with IsActive exactly true, the same rule ApplyMarketingListFilter uses
        /// when no list is selected.
        /// </summary>
        private IEnumerable<Bull> ApplyNAABActiveMarketingListFilter()
        {
            IEnumerable<Bull> tempBullData = null;

            tempBullData = this.filteredBullQuery.Where(f => f.IsActive == true);

            return tempBullData;
        }

        private IEnumerable<Bull> ApplyBBRFilter(SelectMinMaxFilterItem filterItem)
        {
            IEnumerable<Bull> tempBullData = null;

            // Bulls with no BBR value are dropped; with a range of 2 to 5, values 2 and 5 stay
            // while 6 and a missing value do not.
            tempBullData = this.filteredBullQuery.Where(c => c.BBR != null && c.BBR >= filterItem.SelectedMinItem && c.BBR <= filterItem.SelectedMaxItem);

            return tempBullData;
        }

        /// <summary>
        /// Returns null when no item is selected, because tempBullData is only assigned inside a
        /// selected branch.
        /// </summary>
        private IEnumerable<Bull> ApplyBetaCaseinFilter(SelectMultipleFilterItem filterItem)
        {
            IEnumerable<Bull> tempBullData = null;

            foreach (var item in filterItem.Items)
            {
                if (tempBullData == null && item.IsSelected)
                {
                    // Matching is a case-insensitive substring test, so the text "A2" keeps a bull
                    // whose BetaCasein is "A2A2". A null item text becomes an empty string, which
                    // is contained in every non-blank value.
                    tempBullData = this.filteredBullQuery.Where(f => !string.IsNullOrWhiteSpace(f.BetaCasein) && f.BetaCasein.ToUpper().Contains((item.Text ?? string.Empty).ToUpper()));
                }
                else if (item.IsSelected)
                {
                    // Union adds the bulls matching this item to those already gathered and drops
                    // repeats, so two selected items keep bulls that match either one.
                    tempBullData = tempBullData.Union(this.filteredBullQuery.Where(f => !string.IsNullOrWhiteSpace(f.BetaCasein) && f.BetaCasein.ToUpper().Contains((item.Text ?? string.Empty).ToUpper())));
                }
            }

            return tempBullData;
        }

        private IEnumerable<Bull> ApplyBreedFilter(SelectOneFilterItem filterItem)
        {
            IEnumerable<Bull> tempBullData = null;

            // The lambda below reads the selectedFilterBreed field each time it is enumerated, not
            // a copy, so a later change to that field changes what this sequence returns. The as
            // cast gives null for a selection of another type.
            selectedFilterBreed = filterItem.SelectedItem as BreedSelectionItem;
            // Breed matching is case-insensitive containment of the breed code in the bull's Breed
            // text, so a code that appears inside another breed's text matches both.
            tempBullData = this.filteredBullQuery.Where(b => b.Breed.ToUpper().Contains(selectedFilterBreed.Breed.Code.ToUpper()));

            return tempBullData;
        }

        private IEnumerable<Bull> ApplyCalvingDaughterCalvingEaseFilter(SelectMinMaxFilterItem filterItem)
        {
            IEnumerable<Bull> tempBullData = null;

            // SelectedMinItem and SelectedMaxItem are read when the result is enumerated, not
            // here, so changing the filter item before enumeration changes which bulls pass.
            tempBullData = this.filteredBullQuery.Where(c => c.DaughterCalvingEase != null && c.DaughterCalvingEase >= filterItem.SelectedMinItem && c.DaughterCalvingEase <= filterItem.SelectedMaxItem);

            return tempBullData;
        }

        private IEnumerable<Bull> ApplyCalvingDaughterStillbirthFilter(SelectMinMaxFilterItem filterItem)
        {
            IEnumerable<Bull> tempBullData = null;

            tempBullData = this.filteredBullQuery.Where(c => c.DaughterStillbirth != null && c.DaughterStillbirth >= filterItem.SelectedMinItem && c.DaughterStillbirth <= filterItem.SelectedMaxItem);

            return tempBullData;
        }

        private IEnumerable<Bull> ApplyCalvingEarlyFirstCalvingFilter(SelectMinMaxFilterItem filterItem)
        {
            IEnumerable<Bull> tempBullData = null;

            // A bull with no EarlyFirstCalving value never passes, whatever range is chosen.
            tempBullData = this.filteredBullQuery.Where(c => c.EarlyFirstCalving != null && c.EarlyFirstCalving >= filterItem.SelectedMinItem && c.EarlyFirstCalving <= filterItem.SelectedMaxItem);

            return tempBullData;
        }

        private IEnumerable<Bull> ApplyCalvingSireCalvingEaseFilter(SelectMinMaxFilterItem filterItem)
        {
            IEnumerable<Bull> tempBullData = null;
            tempBullData = this.filteredBullQuery.Where(c => c.SireCalvingEase != null && c.SireCalvingEase >= filterItem.SelectedMinItem && c.SireCalvingEase <= filterItem.SelectedMaxItem);

            return tempBullData;
        }

        private IEnumerable<Bull> ApplyCalvingSireStillbirthFilter(SelectMinMaxFilterItem filterItem)
        {
            IEnumerable<Bull> tempBullData = null;

            tempBullData = this.filteredBullQuery.Where(c => c.SireStillbirth != null && c.SireStillbirth >= filterItem.SelectedMinItem && c.SireStillbirth <= filterItem.SelectedMaxItem);

            return tempBullData;
        }

        /// <summary>
        /// Draws from originalListOfBulls rather than filteredBullQuery, so its result does not
        /// depend on what the other filters have done to filteredBullQuery. Only selected items are
        /// visited, so the IsSelected checks inside the loop are always true, and with nothing
        /// selected the method returns null.
        /// </summary>
        private IEnumerable<Bull> ApplyCompanyFilter(SelectMultipleFilterItem filterItem)
        {
            IEnumerable<Bull> tempBullData = null;
            foreach (var item in filterItem.Items.Where(c => c.IsSelected))
            {
                if (tempBullData == null && item.IsSelected)
                {
                    // "Other" is compared with its translated text, while "DORRORA" is compared
                    // with the literal text.
                    if (item.Text == TranslationHelper.Translate("Other"))
                    {
                        // "Other" keeps bulls whose ControllerNumber is blank or is not one of the
                        // fixed values listed here.
                        tempBullData = this.originalListOfBulls.Where(f => string.IsNullOrWhiteSpace(f.ControllerNumber) || (f.ControllerNumber != "1" && f.ControllerNumber != "29" && f.ControllerNumber != "14" && f.ControllerNumber != "11" && f.ControllerNumber != "7" && f.ControllerNumber != "200" && f.ControllerNumber != "Sexing Technologies"));
                    }
                    else if (item.Text == "DORRORA")
                    {
                        tempBullData = this.originalListOfBulls.Where(f => f.IsDorrora == true);
                    }
                    else
                    {
                        // Any other company text is mapped through
                        // FilterableCompanies.GetControllerNumber and compared exactly, so a bull
                        // with a blank ControllerNumber never matches.
                        tempBullData = this.originalListOfBulls.Where(f => !string.IsNullOrWhiteSpace(f.ControllerNumber) && f.ControllerNumber == FilterableCompanies.GetControllerNumber(item.Text));
                    }
                }
                else if (item.IsSelected)
                {
                    if (item.Text == TranslationHelper.Translate("Other"))
                    {
                        tempBullData = tempBullData.Union(this.originalListOfBulls.Where(f => string.IsNullOrWhiteSpace(f.ControllerNumber) || (f.ControllerNumber != "1" && f.ControllerNumber != "29" && f.ControllerNumber != "14" && f.ControllerNumber != "11" && f.ControllerNumber != "7" && f.ControllerNumber != "200" && f.ControllerNumber != "Sexing Technologies")));
                    }
                    else if (item.Text == "DORRORA")
                    {
                        tempBullData = tempBullData.Union(this.originalListOfBulls.Where(f => f.IsDorrora == true));
                    }
                    else
                    {
                        // Each further company adds its bulls through Union, so selecting two
                        // companies keeps bulls belonging to either.
                        tempBullData = tempBullData.Union(this.originalListOfBulls.Where(f => !string.IsNullOrWhiteSpace(f.ControllerNumber) && f.ControllerNumber == FilterableCompanies.GetControllerNumber(item.Text)));
                    }
                }
            }

            return tempBullData;
        }

        /// <summary>
        /// Chooses the price columns from priceType as last written by ApplyMarketingListFilter, so
        /// that filter has to run first for this one to follow the chosen market and semen type.
        /// Any priceType not named in the two branches leaves the result null.
        /// </summary>
        private IEnumerable<Bull> ApplyPriceFilter(SelectMinMaxFilterItem filterItem)
        {
            IEnumerable<Bull> tempBullData = null;

            if (priceType == "ConventionalUSDomestic" || priceType == "ConventionalInternational" || priceType == "")
            {
                // The conventional types and an empty priceType test the single RetailPrice
                // column, and a missing price drops the bull.
                tempBullData = this.filteredBullQuery.Where(c => c.RetailPrice != null && c.RetailPrice >= filterItem.SelectedMinItem && c.RetailPrice <= filterItem.SelectedMaxItem);
            }
            else if (priceType == "SexedSemenUSDomestic" || priceType == "SexedSemenInternational")
            {
                // A sexed bull passes if either RetailPrice501 or RetailPrice601 lies in range;
                // with a range of 20 to 40, a bull priced 50 and 30 is kept because the second
                // price fits.
                tempBullData = this.filteredBullQuery.Where(c =>
                (c.RetailPrice501 != null && c.RetailPrice501 >= filterItem.SelectedMinItem && c.RetailPrice501 <= filterItem.SelectedMaxItem) ||
                (c.RetailPrice601 != null && c.RetailPrice601 >= filterItem.SelectedMinItem && c.RetailPrice601 <= filterItem.SelectedMaxItem));
            }



            return tempBullData;
        }

        private IEnumerable<Bull> ApplyConformBodyDepthFilter(SelectMinMaxFilterItem filterItem)
        {
            IEnumerable<Bull> tempBullData = null;

            tempBullData = this.filteredBullQuery.Where(c => c.BodyDepth != null && c.BodyDepth >= filterItem.SelectedMinItem && c.BodyDepth <= filterItem.SelectedMaxItem);

            return tempBullData;
        }

        private IEnumerable<Bull> ApplyConformBodySizeCompositeFilter(SelectMinMaxFilterItem filterItem)
        {
            IEnumerable<Bull> tempBullData = null;

            // Both bounds come from the same filterItem, so if SelectedMinItem is greater than
            // SelectedMaxItem, no bull can pass.
            tempBullData = this.filteredBullQuery.Where(c => c.BodySizeComposite != null && c.BodySizeComposite >= filterItem.SelectedMinItem && c.BodySizeComposite <= filterItem.SelectedMaxItem);

            return tempBullData;
        }

        private IEnumerable<Bull> ApplyConformDairyCompositeFilter(SelectMinMaxFilterItem filterItem)
        {
            IEnumerable<Bull> tempBullData = null;

            tempBullData = this.filteredBullQuery.Where(c => c.DairyComposite != null && c.DairyComposite >= filterItem.SelectedMinItem && c.DairyComposite <= filterItem.SelectedMaxItem);

            return tempBullData;
        }

        private IEnumerable<Bull> ApplyConformDairyFormFilter(SelectMinMaxFilterItem filterItem)
        {
            IEnumerable<Bull> tempBullData = null;

            tempBullData = this.filteredBullQuery.Where(c => c.DairyForm != null && c.DairyForm >= filterItem.SelectedMinItem && c.DairyForm <= filterItem.SelectedMaxItem);

            return tempBullData;
        }

        private IEnumerable<Bull> ApplyConformFeetAndLegCompositeFilter(SelectMinMaxFilterItem filterItem)
        {
            IEnumerable<Bull> tempBullData = null;

            // Filters on FeetAndLegComposite, a separate property from the FeetAndLegsScore used
            // by the next method.
            tempBullData = this.filteredBullQuery.Where(c => c.FeetAndLegComposite != null && c.FeetAndLegComposite >= filterItem.SelectedMinItem && c.FeetAndLegComposite <= filterItem.SelectedMaxItem);

            return tempBullData;
        }

        private IEnumerable<Bull> ApplyConformFeetAndLegsScoreFilter(SelectMinMaxFilterItem filterItem)
        {
            IEnumerable<Bull> tempBullData = null;

            tempBullData = this.filteredBullQuery.Where(c => c.FeetAndLegsScore != null && c.FeetAndLegsScore >= filterItem.SelectedMinItem && c.FeetAndLegsScore <= filterItem.SelectedMaxItem);

            return tempBullData;
        }

        private IEnumerable<Bull> ApplyConformFootAngleFilter(SelectMinMaxFilterItem filterItem)
        {
            IEnumerable<Bull> tempBullData = null;

            tempBullData = this.filteredBullQuery.Where(c => c.FootAngle != null && c.FootAngle >= filterItem.SelectedMinItem && c.FootAngle <= filterItem.SelectedMaxItem);

            return tempBullData;
        }

        private IEnumerable<Bull> ApplyConformForeUdderAttachementFilter(SelectMinMaxFilterItem filterItem)
        {
            IEnumerable<Bull> tempBullData = null;

            // Uses the ForeUdderAttachement property with the same present-and-in-range test as
            // the other conformation filters.
            tempBullData = this.filteredBullQuery.Where(c => c.ForeUdderAttachement != null && c.ForeUdderAttachement >= filterItem.SelectedMinItem && c.ForeUdderAttachement <= filterItem.SelectedMaxItem);

            return tempBullData;
        }

        private IEnumerable<Bull> ApplyConformFrontTeatPlacementFilter(SelectMinMaxFilterItem filterItem)
        {
            IEnumerable<Bull> tempBullData = null;

            tempBullData = this.filteredBullQuery.Where(c => c.FrontTeatPlacement != null && c.FrontTeatPlacement >= filterItem.SelectedMinItem && c.FrontTeatPlacement <= filterItem.SelectedMaxItem);

            return tempBullData;
        }

        private IEnumerable<Bull> ApplyConformJerseyUdderIndexFilter(SelectMinMaxFilterItem filterItem)
        {
            IEnumerable<Bull> tempBullData = null;

            // No breed check is made here, so any bull with a JerseyUdderIndex value in range is
            // kept.
            tempBullData = this.filteredBullQuery.Where(c => c.JerseyUdderIndex != null && c.JerseyUdderIndex >= filterItem.SelectedMinItem && c.JerseyUdderIndex <= filterItem.SelectedMaxItem);

            return tempBullData;
        }
    }
}
