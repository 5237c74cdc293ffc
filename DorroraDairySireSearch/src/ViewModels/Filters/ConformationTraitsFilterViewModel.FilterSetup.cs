/*
 * Sets up the conformation-trait filter page from a Filter object, and resets individual min/max
 * trait ranges. When the page loads with a Filter, FindAndSetBreedFilterSelection reads the
 * filter's "Breed" item into BreedFilterSelection, and PopFilters then runs every setup and Pop
 * method. The breed-gated setup methods switch visibility flags and strip breed-specific items out
 * of Filter.FilterItems by name, so the two methods share both Filter and BreedFilterSelection.
 * The breed lookup must run before PopFilters because every setup method reads
 * BreedFilterSelection.Breed.Code.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Dorrora.DairySireSearch.Models;
using Dorrora.DairySireSearch.Models.Filters;
using Skyline.Forms;
using Xamarin.Forms;

namespace Dorrora.DairySireSearch.ViewModels.Filters
{
    public partial class ConformationTraitsFilterViewModel : BasePageViewModel
    {
        /// <summary>
        /// Restores one trait's range to its full bounds by setting its Min and Max selected items
        /// to the MinValue and MaxValue of that trait's MinMax. The argument must be a
        /// SelectMinMaxFilterItem: the `as` cast yields null for anything else, and reading Name
        /// then throws. A Name that matches no case changes nothing.
        /// </summary>
        private void OnResetSelectMinMaxFilterClicked(object selectedItem)
        {
            var selectMinMaxFilterItem = selectedItem as SelectMinMaxFilterItem;
            switch (selectMinMaxFilterItem.Name)
            {
                // The case labels are compared to SelectMinMaxFilterItem.Name exactly (ordinal,
                // case-sensitive), so they must match the names the filter items carry.
                case "PTI":
                    PTIMinSelectedItem = PTIMinMax.MinValue;
                    PTIMaxSelectedItem = PTIMinMax.MaxValue;
                    break;

                case "PPR":
                    PPRMinSelectedItem = PPRMinMax.MinValue;
                    PPRMaxSelectedItem = PPRMinMax.MaxValue;
                    break;

                case "TPI":
                    TPIMinSelectedItem = TPIMinMax.MinValue;
                    TPIMaxSelectedItem = TPIMinMax.MaxValue;
                    break;

                case "JPI":
                    JPIMinSelectedItem = JPIMinMax.MinValue;
                    JPIMaxSelectedItem = JPIMinMax.MaxValue;
                    break;

                case "UdderComposite":
                    UdderCompositeMaxSelectedItem = UdderCompositeMinMax.MaxValue;
                    UdderCompositeMinSelectedItem = UdderCompositeMinMax.MinValue;
                    break;

                case "RearUdderWidth":
                    RearUdderWidthMaxSelectedItem = RearUdderWidthMinMax.MaxValue;
                    RearUdderWidthMinSelectedItem = RearUdderWidthMinMax.MinValue;
                    break;

                case "DairyComposite":
                    DairyCompositeMaxSelectedItem = DairyCompositeMinMax.MaxValue;
                    DairyCompositeMinSelectedItem = DairyCompositeMinMax.MinValue;
                    break;

                case "BodySizeComposite":
                    BodySizeCompositeMaxSelectedItem = BodySizeCompositeMinMax.MaxValue;
                    BodySizeCompositeMinSelectedItem = BodySizeCompositeMinMax.MinValue;
                    break;

                case "RearTeatPlacement":
                    RearTeatPlacementMaxSelectedItem = RearTeatPlacementMinMax.MaxValue;
                    RearTeatPlacementMinSelectedItem = RearTeatPlacementMinMax.MinValue;
                    break;

                case "Strength":
                    StrengthMaxSelectedItem = StrengthMinMax.MaxValue;
                    StrengthMinSelectedItem = StrengthMinMax.MinValue;
                    break;

                case "Mobility":
                    MobilityMaxSelectedItem = MobilityMinMax.MaxValue;
                    MobilityMinSelectedItem = MobilityMinMax.MinValue;
                    break;

                case "BodyDepth":
                    BodyDepthMaxSelectedItem = BodyDepthMinMax.MaxValue;
                    BodyDepthMinSelectedItem = BodyDepthMinMax.MinValue;
                    break;

                case "DairyForm":
                    DairyFormMaxSelectedItem = DairyFormMinMax.MaxValue;
                    DairyFormMinSelectedItem = DairyFormMinMax.MinValue;
                    break;

                case "RumpAngle":
                    RumpAngleMaxSelectedItem = RumpAngleMinMax.MaxValue;
                    RumpAngleMinSelectedItem = RumpAngleMinMax.MinValue;
                    break;

                case "FootAngle":
                    FootAngleMaxSelectedItem = FootAngleMinMax.MaxValue;
                    FootAngleMinSelectedItem = FootAngleMinMax.MinValue;
                    break;

                case "ThurlWidth":
                    ThurlWidthMaxSelectedItem = ThurlWidthMinMax.MaxValue;
                    ThurlWidthMinSelectedItem = ThurlWidthMinMax.MinValue;
                    break;

                case "UdderCleft":
                    UdderCleftMaxSelectedItem = UdderCleftMinMax.MaxValue;
                    UdderCleftMinSelectedItem = UdderCleftMinMax.MinValue;
                    break;

                case "UdderDepth":
                    UdderDepthMaxSelectedItem = UdderDepthMinMax.MaxValue;
                    UdderDepthMinSelectedItem = UdderDepthMinMax.MinValue;
                    break;

                case "TeatLength":
                    TeatLengthMaxSelectedItem = TeatLengthMinMax.MaxValue;
                    TeatLengthMinSelectedItem = TeatLengthMinMax.MinValue;
                    break;

                case "FeetAndLegComposite":
                    FeetAndLegCompositeMaxSelectedItem = FeetAndLegCompositeMinMax.MaxValue;
                    FeetAndLegCompositeMinSelectedItem = FeetAndLegCompositeMinMax.MinValue;
                    break;

                case "RearLegsSideView":
                    RearLegsSideViewMaxSelectedItem = RearLegsSideViewMinMax.MaxValue;
                    RearLegsSideViewMinSelectedItem = RearLegsSideViewMinMax.MinValue;
                    break;

                case "RearLegsRearView":
                    RearLegsRearViewMinSelectedItem = RearLegsRearViewMinMax.MinValue;
                    RearLegsRearViewMaxSelectedItem = RearLegsRearViewMinMax.MaxValue;
                    break;

                case "FeetAndLegsScore":
                    FeetAndLegsScoreMaxSelectedItem = FeetAndLegsScoreMinMax.MaxValue;
                    FeetAndLegsScoreMinSelectedItem = FeetAndLegsScoreMinMax.MinValue;
                    break;

                case "RearTeatRearView":
                    RearTeatRearViewMaxSelectedItem = RearTeatRearViewMinMax.MaxValue;
                    RearTeatRearViewMinSelectedItem = RearTeatRearViewMinMax.MinValue;
                    break;

                case "RearTeatSideView":
                    RearTeatSideViewMaxSelectedItem = RearTeatSideViewMinMax.MaxValue;
                    RearTeatSideViewMinSelectedItem = RearTeatSideViewMinMax.MinValue;
                    break;

                // The item name here differs from the property prefix:
                // "PredictedTransmittingAbilityType" resets the
                // PredictedTransmittingAbilityForType pair.
                case "PredictedTransmittingAbilityType":
                    PredictedTransmittingAbilityForTypeMaxSelectedItem = PredictedTransmittingAbilityForTypeMinMax.MaxValue;
                    PredictedTransmittingAbilityForTypeMinSelectedItem = PredictedTransmittingAbilityForTypeMinMax.MinValue;
                    break;

                case "Stature":
                    StatureMaxSelectedItem = StatureMinMax.MaxValue;
                    StatureMinSelectedItem = StatureMinMax.MinValue;
                    break;

                case "ForeUdderAttachement":
                    ForeUdderAttachementMaxSelectedItem = ForeUdderAttachementMinMax.MaxValue;
                    ForeUdderAttachementMinSelectedItem = ForeUdderAttachementMinMax.MinValue;
                    break;

                case "RearUdderHeight":
                    RearUdderHeightMaxSelectedItem = RearUdderHeightMinMax.MaxValue;
                    RearUdderHeightMinSelectedItem = RearUdderHeightMinMax.MinValue;
                    break;

                case "FrontTeatPlacement":
                    FrontTeatPlacementMaxSelectedItem = FrontTeatPlacementMinMax.MaxValue;
                    FrontTeatPlacementMinSelectedItem = FrontTeatPlacementMinMax.MinValue;
                    break;

                case "JerseyUdderIndex":
                    JerseyUdderIndexMaxSelectedItem = JerseyUdderIndexMinMax.MaxValue;
                    JerseyUdderIndexMinSelectedItem = JerseyUdderIndexMinMax.MinValue;
                    break;

            }
        }

        /// <summary>
        /// A null parameter clears Filter without touching the breed or the filters. A Filter
        /// parameter triggers the full breed lookup and setup. Any other type leaves Filter as it
        /// was. The base handler runs afterwards in every case.
        /// </summary>
        public override async Task OnPageLoadedAsync(Type previousPage, object viewParameter)
        {
            if(viewParameter is null)
            {
                Filter = null;
            }
            else if(viewParameter is Filter)
            {
                Filter = viewParameter as Filter;
                // The breed must be resolved before PopFilters because the setup methods branch on
                // BreedFilterSelection.Breed.Code. If the filter has no "Breed" item,
                // BreedFilterSelection keeps whatever value it already held.
                FindAndSetBreedFilterSelection();
                PopFilters();
            }
            await base.OnPageLoadedAsync(previousPage, viewParameter);
        }
        /// <summary>
        /// On return the Filter is replaced and change notification is raised for it, but neither
        /// the breed lookup nor PopFilters is rerun, so visibility flags keep their earlier state.
        /// </summary>
        public override async Task OnPageReturned(Type previousPage, object viewParameter)
        {
            if (viewParameter is Filter)
            {
                Filter = viewParameter as Filter;
                this.OnPropertyChanged(nameof(Filter));
            }
            await base.OnPageReturned(previousPage, viewParameter);
        }

        /// <summary>
        /// Only the first item with the given name is removed, and later duplicates stay. The `??
        /// null` has no effect, since FirstOrDefault already gives null when nothing matches.
        /// </summary>
        public void RemoveFilter(string filterOptionName)
        {
            FilterItem filterItem = Filter.FilterItems.Where(filter => filter.Name == filterOptionName).FirstOrDefault() ?? null;
            Filter.FilterItems.Remove(filterItem);

        }
        /// <summary>
        /// Effectively an existence check by Name: FirstOrDefault gives the matching item, which
        /// Contains then finds. When there is no match, Contains is asked about null instead.
        /// </summary>
        public bool FilterContainsFilterOption(string filterOptionName)
        {
            return Filter.FilterItems.Contains(Filter.FilterItems.Where(c => c.Name == filterOptionName).FirstOrDefault());
        }

        /// <summary>
        /// The setter raises PropertyChanged on every assignment, even when the same item is set
        /// again.
        /// </summary>
        public BreedSelectionItem BreedFilterSelection
        {
            get
            {
                return breedFilterSelection;
            }

            set
            {
                breedFilterSelection = value;
                this.OnPropertyChanged(nameof(BreedFilterSelection));
            }
        }
        /// <summary>
        /// When a Breed item exists, its SelectedItem is used directly if it is a
        /// BreedSelectionItem. If it is some other type, the `as` cast gives null and a
        /// BreedSelectionItem is rebuilt from its display text.
        /// </summary>
        public void FindAndSetBreedFilterSelection()
        {
            if (FilterContainsFilterOption("Breed"))
            {
                // The "Breed" item must be a SelectOneFilterItem. Otherwise this cast gives null
                // and the next line throws.
                SelectOneFilterItem selectBreedFilterItem = Filter.FilterItems.Where(c => c.Name == "Breed").FirstOrDefault() as SelectOneFilterItem;
                BreedFilterSelection = selectBreedFilterItem.SelectedItem as BreedSelectionItem;
                if (BreedFilterSelection is null)
                {
                    BreedFilterSelection = GetBreedFromSavedFilter();
                }
            }
        }

        /// <summary>
        /// Maps the saved display text to a breed code, for example "BrownSwiss" → "BS" and "Mixed"
        /// → "XD". A name not in the list gets a code that matches no branch of the setup methods.
        /// With such a code, the Holstein, Jersey and Brown Swiss items are removed, the composites
        /// are shown and no index filter is popped.
        /// </summary>
        private BreedSelectionItem GetBreedFromSavedFilter()
        {
            // This relies on the "Breed" item being a SelectOneFilterItem with a non-null
            // SelectedItem, which FindAndSetBreedFilterSelection has already checked for the first
            // condition only.
            string breedName = (Filter.FilterItems.Where(c => c.Name == "Breed").FirstOrDefault() as SelectOneFilterItem).SelectedItem.DisplayText;
            string breedCode = breedName == "Holstein" ? "HO" :
                                breedName == "Jersey" ? "JE" :
                                breedName == "Ayrshire" ? "AY" :
                                breedName == "BrownSwiss" ? "BS" :
                                breedName == "Guernsey" ? "GU" :
                                breedName == "MilkingShorthorn" ? "MS" :
                                breedName == "Mixed" ? "XD" :
                                string.Empty;

            BreedSelectionItem savedBreedSelectionItem = new BreedSelectionItem();
            // Only Code is set on the Breed. That is all the setup methods read from it.
            savedBreedSelectionItem.Breed = new Breed { Code = breedCode };
            savedBreedSelectionItem.DisplayText = breedName;
            return savedBreedSelectionItem;
        }

        /// <summary>
        /// The breed-gated setup runs before the trait Pop calls and the min/max population.
        /// SetUpIndexFilters runs after the breed-only methods: for "MS",
        /// SetUpBrownSwissOnlyFilters first removes "PPR", and SetUpIndexFilters then calls
        /// PopPPRFilter.
        /// </summary>
        public void PopFilters()
        {
            SetUpSharedFilters();
            SetUpHolsteinOnlyFilters();
            SetUpJerseyOnlyFilters();
            SetUpBrownSwissOnlyFilters();
            SetUpIndexFilters();

            PopPredictedTransmittingAbilityForTypeFilter();
            PopStatureFilter();
            PopStrengthFilter();
            PopBodyDepthFilter();
            PopDairyFormFilter();
            PopRumpAngleFilter();
            PopThurlWidthFilter();
            PopRearLegsSideViewFilter();
            PopRearLegsRearViewFilter();
            PopFootAngleFilter();
            PopForeUdderAttachementFilter();
            PopRearUdderHeightFilter();
            PopRearUdderWidthFilter();
            PopUdderCleftFilter();
            PopUdderDepthFilter();
            PopFrontTeatPlacementFilter();
            PopTeatLengthFilter();

            // The generic min/max filters are populated last, after every breed-dependent
            // visibility flag has been set.
            PopMinMaxFilters();
            PopAdditionalMinMaxFilters();
        }

        /// <summary>
        /// Picks one index filter per breed: MS/BS → PPR, GU/AY → PTI, HO → TPI, JE/XD → JPI. For
        /// BS, HO, JE and XD, the breed-only setup already called the same Pop method, so it runs
        /// twice. For MS, GU and AY, this is the only call. BreedFilterSelection and its Breed must
        /// be non-null here.
        /// </summary>
        private void SetUpIndexFilters()
        {
            if (BreedFilterSelection.Breed.Code == "MS" || BreedFilterSelection.Breed.Code == "BS")
            {
                PopPPRFilter();
            }

            else if (BreedFilterSelection.Breed.Code == "GU" || BreedFilterSelection.Breed.Code == "AY")
            {
                PopPTIFilter();
            }

            else if (BreedFilterSelection.Breed.Code == "HO")
            {
                PopTPIFilter();
            }

            else if (BreedFilterSelection.Breed.Code == "JE" || BreedFilterSelection.Breed.Code == "XD")
            {
                PopJPIFilter();
            }
        }
        /// <summary>
        /// For Holstein, each breed-specific filter is shown and populated. For every other code,
        /// each is hidden and its item is removed from Filter by the same name the reset handler
        /// uses.
        /// </summary>
        public void SetUpHolsteinOnlyFilters()
        {
            if (BreedFilterSelection.Breed.Code == "HO")
            {
                IsFeetAndLegsScoreFilterVisible = true;
                PopFeetAndLegsScoreFilter();
                IsRearTeatPlacementFilterVisible = true;
                PopRearTeatPlacementFilter();
                IsBodySizeCompositeFilterVisible = true;
                PopBodySizeCompositeFilter();
                IsDairyCompositeFilterVisible = true;
                PopDairyCompositeFilter();
                PopTPIFilter();
            }
            else
            {
                IsFeetAndLegsScoreFilterVisible = false;
                RemoveFilter("FeetAndLegsScore");
                IsRearTeatPlacementFilterVisible = false;
                RemoveFilter("RearTeatPlacement");
                IsBodySizeCompositeFilterVisible = false;
                RemoveFilter("BodySizeComposite");
                IsDairyCompositeFilterVisible = false;
                RemoveFilter("DairyComposite");
                RemoveFilter("TPI");
            }
        }
        /// <summary>
        /// Mixed ("XD") is treated like Jersey here. It gets the rear-teat views, Jersey Udder
        /// Index and JPI, and loses them for every other code.
        /// </summary>
        public void SetUpJerseyOnlyFilters()
        {
            if (BreedFilterSelection.Breed.Code == "JE" || BreedFilterSelection.Breed.Code == "XD")
            {
                IsRearTeatRearViewFilterVisible = true;
                PopRearTeatRearViewFilter();
                IsRearTeatSideViewFilterVisible = true;
                PopRearTeatSideViewFilter();
                IsJerseyUdderIndexFilterVisible = true;
                PopJerseyUdderIndexFilter();
                PopJPIFilter();
            }
            else
            {
                IsRearTeatRearViewFilterVisible = false;
                RemoveFilter("RearTeatRearView");
                IsRearTeatSideViewFilterVisible = false;
                RemoveFilter("RearTeatSideView");
                IsJerseyUdderIndexFilterVisible = false;
                RemoveFilter("JerseyUdderIndex");
                RemoveFilter("JPI");
            }
        }
        /// <summary>
        /// Only Brown Swiss gets Mobility. Milking Shorthorn also uses PPR, but receives it from
        /// SetUpIndexFilters after this method has removed it.
        /// </summary>
        public void SetUpBrownSwissOnlyFilters()
        {
            if (BreedFilterSelection.Breed.Code == "BS")
            {
                IsMobilityFilterVisible = true;
                PopMobilityFilter();
                PopPPRFilter();
            }
            else
            {
                IsMobilityFilterVisible = false;
                RemoveFilter("Mobility");
                RemoveFilter("PPR");
            }
        }
        /// <summary>
        /// Jersey, Ayrshire and Mixed hide and drop the Feet-and-Leg and Udder composites. Every
        /// other code, including one that matches no breed, shows and populates them.
        /// </summary>
        public void SetUpSharedFilters()
        {
            if (BreedFilterSelection.Breed.Code == "JE" || BreedFilterSelection.Breed.Code == "AY" || BreedFilterSelection.Breed.Code == "XD")
            {
                IsFeetAndLegCompositeFilterVisible = false;
                RemoveFilter("FeetAndLegComposite");
                IsUdderCompositeFilterVisible = false;
                RemoveFilter("UdderComposite");
            }
            else
            {
                IsFeetAndLegCompositeFilterVisible = true;
                PopFeetAndLegCompositeFilter();
                IsUdderCompositeFilterVisible = true;
                PopUdderCompositeFilter();
            }
        }
    }
}
