/*
 * Backs the filter options page of the bull search by keeping one Filter whose named items
 * (Company, Breed, Index, MarketingList and trait items) drive two things: the summary text shown
 * for each trait group, and the bull lists fetched from the repository. OnPageLoadedAsync picks a
 * start-up path from the type of its view parameter: a breed/trait search, a saved filter, a bare
 * Filter, or a tuple carrying cached bulls. On those paths it builds or loads the Filter and,
 * except for the bare Filter, calls LoadData. LoadData fetches conventional bulls and, when
 * DORRORA is the only selected company, sexed bulls, then runs both through FilterService. Trait
 * group pages are opened with the Filter as their parameter; when they close, OnPageReturned fits
 * the marketing list, index and ICC visibility to the company selection and reloads. Most methods
 * look items up by Name, so the Company, Breed and Index items are expected to exist before
 * LoadData or the summary refresh runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using System.Drawing;
using Dorrora.DairySireSearch.Helpers;
using Dorrora.DairySireSearch.Models;
using Dorrora.DairySireSearch.Models.Filters;
using Dorrora.DairySireSearch.Repository;
using Dorrora.DairySireSearch.Services;
using Dorrora.DairySireSearch.Views;
using Dorrora.DairySireSearch.Views.Bull;
using Dorrora.DairySireSearch.Views.Filters;
using Microsoft.AppCenter.Analytics;
using Newtonsoft.Json;
using Skyline.Forms;
using Xamarin.Forms;

namespace Dorrora.DairySireSearch.ViewModels.Filters
{
    using Bull = Dorrora.DairySireSearch.Models.Bull;
    /// <summary>
    /// Page state lives in Filter and in the cached lists bulls and bullsSexed. The filtered
    /// results in filteredBullsConventional and filteredBullsSexed are recomputed by FilterList
    /// after each LoadData and are read only when Done is tapped.
    /// </summary>
    public class FilterOptionsViewModel : BasePageViewModel
    {
        private bool isActionMenuVisible = false;
        /// <summary>
        /// Starts with an empty Filter and a new FilterService; the Company, Breed and Index items
        /// are added later by the paths in OnPageLoadedAsync. The back, skip and company commands
        /// ignore their command parameter and call handlers that take none or get null.
        /// </summary>
        public FilterOptionsViewModel()
        {
            OnDoneClickedCommand = new Command(OnDoneClicked);
            OnRemoveAllClickedCommand = new Command(OnRemoveAllClicked);
            OnBackClickedCommand = new Command((selectedItem) => OnBackClicked(null));
            OnSkipClickedCommand = new Command((selectedItem) => OnSkipClicked());

            Filter = new Models.Filters.Filter();
            filterService = new FilterService();

            newBreed = new Breed();
            oldBreed = new Breed();

            OpenGeneralTraitsFilterCommand = new Command((selectedItem) => OpenGeneralTraitsFilter(selectedItem));
            OpenICCTraitsFilterCommand = new Command((selectedItem) => OpenICCTraitsFilter(selectedItem));
            OpenProductionTraitsFilterCommand = new Command((selectedItem) => OpenProductionTraitsFilter(selectedItem));
            OpenCalvingTraitsFilterCommand = new Command((selectedItem) => OpenCalvingTraitsFilter(selectedItem));
            OpenHealthTraitsFilterCommand = new Command((selectedItem) => OpenHealthTraitsFilter(selectedItem));
            OpenConformationTraitsFilterCommand = new Command((selectedItem) => OpenConformationTraitsFilter(selectedItem));
            OnCompanyFilterClickedCommand = new Command((selectedItem) => OnCompanyFilterClicked(null));

        }


        public ICommand OnRemoveAllClickedCommand { get; private set; }

        /// <summary>
        /// Resets the page to how it opened: every item is removed, then Company, Breed, Index and
        /// MarketingList are rebuilt from initialBreedTraitSearch. The order matters: LoadData
        /// reads the Company item, and GetBreed and GetIndexCode read Breed and Index, so all of
        /// them must be back before the reload. The cached bull lists are not cleared here, so if
        /// DORRORA alone is selected after the reset, LoadData reuses them.
        /// </summary>
        private async void OnRemoveAllClicked(object selectedItem)
        {
            Filter.FilterItems.Clear();
            CreateDefaultCompanyFilter();
            CreateAndSetBreedAndIndexFilters(initialBreedTraitSearch);
            await CreateAndSetMarketingListFilter();
            await LoadData(new BreedTraitSearchModel()
            {
                BreedCode = GetBreed().Code,
                TraitCode = GetIndexCode()
            }, true);
            // Refreshes the summaries after the reload so each group line reflects the rebuilt
            // Filter rather than the cleared items.
            PopAllFilterDisplays();
        }

        public bool IsActionMenuVisible
        {
            get => isActionMenuVisible;
            set
            {
                isActionMenuVisible = value;
                OnPropertyChanged(nameof(IsActionMenuVisible));
            }
        }

        private async void OnBackClicked(object selectedItem)
        {
            await AppNavigation.PopAsync();
        }

        private string filterOptionHeaderText = TranslationHelper.Translate("Filters");
        public string FilterOptionHeaderText
        {
            get => filterOptionHeaderText;
            set
            {
                filterOptionHeaderText = value;
                OnPropertyChanged(nameof(FilterOptionHeaderText));
            }
        }

        private SelectOneFilterItem initialBreedFilter;
        public SelectOneFilterItem InitialBreedFilter
        {
            get => initialBreedFilter;
            set
            {
                initialBreedFilter = value;
                OnPropertyChanged(nameof(InitialBreedFilter));
            }
        }

        private SelectOneFilterItem initialIndexFilter;
        public SelectOneFilterItem InitialIndexFilter
        {
            get => initialIndexFilter;
            set
            {
                initialIndexFilter = value;
                OnPropertyChanged(nameof(InitialIndexFilter));
            }
        }

        /// <summary>
        /// Conventional bulls that passed the Filter in the last FilterList run; handed to the bull
        /// list page by OnDoneClicked.
        /// </summary>
        IEnumerable<Bull> filteredBullsConventional;

        /// <summary>
        /// Sexed counterpart of the list above, also written by FilterList.
        /// </summary>
        IEnumerable<Bull> filteredBullsSexed;

        /// <summary>
        /// Cache of conventional bulls from the repository. Writing the field directly, as the
        /// tuple path and OnPageReturned do, raises no change notification for Bulls.
        /// </summary>
        List<Bull> bulls;

        public List<Bull> Bulls
        {
            get => bulls;
            set
            {
                bulls = value;
                OnPropertyChanged(nameof(Bulls));
            }
        }

        /// <summary>
        /// Cache of sexed bulls; it is fetched only when DORRORA is the sole selected company, and
        /// OnPageReturned sets it to null to force a new fetch.
        /// </summary>
        List<Bull> bullsSexed;

        public List<Bull> BullsSexed
        {
            get => bullsSexed;
            set
            {
                bullsSexed = value;
                OnPropertyChanged(nameof(BullsSexed));
            }
        }

        bool isICCVisible;

        /// <summary>
        /// Calving starts visible, and no method of this class sets it to false.
        /// </summary>
        bool isCalvingVisible = true;

        /// <summary>
        /// Current breed/trait search; it is set when the page opens from a search and after a
        /// saved filter has loaded.
        /// </summary>
        public BreedTraitSearchModel breedTraitSearchModel;
        /// <summary>
        /// Breed and trait codes the page opened with. Remove all rebuilds Breed and Index from
        /// these codes, and CreateDefaultCompanyFilter passes them to PopulateCompanyList, so this
        /// field must be set before that call.
        /// </summary>
        BreedTraitSearchModel initialBreedTraitSearch;

        Breed oldBreed;
        Breed newBreed;
        public ICommand OnBackClickedCommand { get; set; }

        /// <summary>
        /// Does the bull filtering in FilterList; OnPageLoadedAsync sets it to null when the page
        /// gets no view parameter.
        /// </summary>
        FilterService filterService;

        /// <summary>
        /// Set when the page opens from a saved filter or returns with one; its setter raises no
        /// change notification.
        /// </summary>
        SavedFilter savedFilter;
        public SavedFilter SavedFilter
        {
            get => savedFilter;
            set
            {
                savedFilter = value;
            }
        }

        public ICommand OnSkipClickedCommand { get; private set; }

        /// <summary>
        /// Opens the bull list with only the Filter as parameter, unlike Done, which also passes
        /// the saved filter and both filtered lists. The loading screen shown here is not hidden
        /// inside this method.
        /// </summary>
        private async void OnSkipClicked()
        {
            Analytics.TrackEvent("FilterOptions_SkipClicked");

            await LoadingScreenHelper.ShowLoadingScreen(
                TranslationHelper.Translate("Loading"));

            await AppNavigation.PushAsync(new BullListView(), 
                Filter
                );
        }

        bool isInitialFilterView = false;
        public bool IsInitialFilterView
        {
            get => isInitialFilterView;
            set
            {
                isInitialFilterView = value;
                OnPropertyChanged(nameof(IsInitialFilterView));
            }
        }

        string generalTraitsFilterDisplay;
        public string GeneralTraitsFilterDisplay
        {
            get
            {
                return generalTraitsFilterDisplay;
            }
            set
            {
                generalTraitsFilterDisplay = value;

                OnPropertyChanged(nameof(GeneralTraitsFilterDisplay));
            }
        }

        string productionTraitsFilterDisplay;
        public string ProductionTraitsFilterDisplay
        {
            get
            {
                return productionTraitsFilterDisplay;

            }
            set
            {
                productionTraitsFilterDisplay = value;
                OnPropertyChanged(nameof(ProductionTraitsFilterDisplay));

            }
        }

        string calvingTraitsFilterDisplay;
        public string CalvingTraitsFilterDisplay
        {
            get
            {
                return calvingTraitsFilterDisplay;

            }
            set
            {
                calvingTraitsFilterDisplay = value;
                OnPropertyChanged(nameof(CalvingTraitsFilterDisplay));

            }
        }

        string healthTraitsFilterDisplay;
        public string HealthTraitsFilterDisplay
        {
            get
            {
                return healthTraitsFilterDisplay;

            }
            set
            {
                healthTraitsFilterDisplay = value;
                OnPropertyChanged(nameof(HealthTraitsFilterDisplay));

            }
        }

        string iccTraitsFilterDisplay;
        public string ICCTraitsFilterDisplay
        {
            get
            {
                return iccTraitsFilterDisplay;

            }
            set
            {
                iccTraitsFilterDisplay = value;
                OnPropertyChanged(nameof(ICCTraitsFilterDisplay));

            }
        }

        string companyTraitsFilterDisplay;
        public string CompanyTraitsFilterDisplay
        {
            get
            {
                return companyTraitsFilterDisplay;

            }
            set
            {
                companyTraitsFilterDisplay = value;
                OnPropertyChanged(nameof(CompanyTraitsFilterDisplay));

            }
        }
        string conformationFilterDisplay;
        public string ConformationFilterDisplay
        {
            get
            {
                return conformationFilterDisplay;

            }
            set
            {
                conformationFilterDisplay = value;
                OnPropertyChanged(nameof(ConformationFilterDisplay));

            }
        }

        string privateVar;
        public string publicAccessor
        {
            get
            {
                return privateVar;
            }
            set
            {
                privateVar = value;
                OnPropertyChanged(nameof(publicAccessor));

            }
        }

        public ICommand OnDoneClickedCommand { get; private set; }

        /// <summary>
        /// Records analytics for the active items, then opens the bull list with a tuple of Filter,
        /// SavedFilter, the conventional list and the sexed list, in that order. Nothing is
        /// refiltered here, so the lists are the ones produced by the last LoadData.
        /// </summary>
        private async void OnDoneClicked()
        {
            await LoadingScreenHelper.ShowLoadingScreen(
                TranslationHelper.Translate("Loading"));

            TrackAnalytics(Filter);

            Tuple<Models.Filters.Filter, Models.SavedFilter, IEnumerable<Bull>, IEnumerable<Bull>> tuple =
                new Tuple<Models.Filters.Filter, Models.SavedFilter, IEnumerable<Bull>, IEnumerable<Bull>>(Filter, SavedFilter, filteredBullsConventional, filteredBullsSexed);

            // Cleared before navigating. The tuple path of OnPageLoadedAsync reads a false flag as
            // keeping the current Filter instead of reloading the saved one.
            ApplicationContext.ShouldUseSaveFilter = false;


            await AppNavigation.PushAsync(new BullListView(), tuple);

            // Runs after PushAsync has completed, so the loading screen covers the whole
            // navigation.
            await LoadingScreenHelper.HideLoadingScreen();
        }

        public ICommand OpenCalvingTraitsFilterCommand { get; private set; }

        public ICommand OpenConformationTraitsFilterCommand { get; private set; }

        public ICommand OpenFilterCommand { get; set; }

        public ICommand OnCompanyFilterClickedCommand { get; set; }

        public ICommand OpenGeneralTraitsFilterCommand { get; private set; }

        public ICommand OpenHealthTraitsFilterCommand { get; private set; }

        public ICommand OpenICCTraitsFilterCommand { get; private set; }

        public ICommand OpenProductionTraitsFilterCommand { get; private set; }

        public Models.Filters.Filter Filter { get; set; }

        BreedSelectionItem breedSelection;
        public BreedSelectionItem BreedSelection
        {
            get
            {
                return breedSelection;
            }
            set
            {
                breedSelection = value;
                OnPropertyChanged(nameof(BreedSelection));
            }
        }

        /// <summary>
        /// The type of the parameter picks the start-up path, and every path then falls through to
        /// PopAllFilterDisplays and the base call. The search path builds default items and loads
        /// data, and the saved-filter path loads the stored Filter. The Filter and tuple paths
        /// reuse the Filter they receive and read its Breed and Index selections.
        /// </summary>
        public override async Task OnPageLoadedAsync(Type previousPage, object viewParameter)
        {
            if (viewParameter == null)
            {
                filterService = null;
            }
            else if (viewParameter is BreedTraitSearchModel)
            {
                BreedTraitSearchModel breedTraitSearch = (BreedTraitSearchModel)viewParameter;

                // A separate object holding the same codes, so later changes made through
                // breedTraitSearchModel leave the start values as they were.
                initialBreedTraitSearch = new BreedTraitSearchModel()
                {
                    BreedCode = breedTraitSearch.BreedCode,
                    TraitCode = breedTraitSearch.TraitCode,
                };

                breedTraitSearchModel = breedTraitSearch;

                // Builds the default items and loads bulls. initialBreedTraitSearch is set just
                // above because CreateDefaultCompanyFilter reads it during this call.
                await HandleActiveBreedTraitSearch(breedTraitSearchModel);
            }
            else if (viewParameter is SavedFilter)
            {
                SavedFilter savedFilter = (SavedFilter)viewParameter;

                SavedFilter = savedFilter;

                // The header becomes the saved name, a space and the translated word; a filter
                // named Spring shows as "Spring Filters" in English.
                FilterOptionHeaderText = savedFilter.SavedFilterName + " " + TranslationHelper.Translate("Filters");
                await HandleSavedFilter(savedFilter);
            }
            else if (viewParameter is Models.Filters.Filter)
            {
                Models.Filters.Filter filter = (Models.Filters.Filter)viewParameter;
                // The passed Filter replaces the empty one. It must already hold Breed and Index
                // items with selections, because the casts and member reads below assume them. No
                // bulls are loaded on this path.
                Filter = filter;
                var breed = Filter.FilterItems.Where(c => c.Name == "Breed").FirstOrDefault() as SelectOneFilterItem;
                var trait = Filter.FilterItems.Where(f => f.Name == "Index").FirstOrDefault() as SelectOneFilterItem;
                var breedSelection = breed.SelectedItem as BreedSelectionItem;
                var indexSelection = trait.SelectedItem as IndexSelectionItem;
                initialBreedTraitSearch = new BreedTraitSearchModel()
                {
                    BreedCode = breedSelection.Breed.Code,
                    TraitCode = indexSelection.Trait.Code,
                };
                ShowHideICCFilterBoxBasedOnBreed();
            }
            else if (viewParameter is
                Tuple<Models.SavedFilter, List<Models.Bull>, List<Models.Bull>, Models.Filters.Filter>)
            {
                // Arrives with the saved filter, both cached bull lists and the current Filter.
                // The lists are written straight to the fields, so Bulls and BullsSexed raise no
                // change notification.
                var tuple =
                    (Tuple<Models.SavedFilter, List<Models.Bull>, List<Models.Bull>, Models.Filters.Filter>)viewParameter;

                SavedFilter = tuple.Item1;
                bulls = tuple.Item2;
                bullsSexed = tuple.Item3;
                Filter = tuple.Item4;

                // A fresh copy of the saved filter, loaded only to compare its item count with the
                // current Filter.
                Models.Filters.Filter savedFilter = null;

                if(SavedFilter != null)
                {
                    savedFilter = await AppRepository.Instance.SavedFilterRepository.GetFilterFromSavedFilterModel(SavedFilter.SavedFilterName);
                }

                //The filters are updated 
                if ((Filter.FilterItems.Count > (savedFilter?.FilterItems.Count ?? 0)) || !ApplicationContext.ShouldUseSaveFilter)
                {
                    // Reached when the current Filter has more items than the saved one (a missing
                    // saved filter counts as zero) or when ShouldUseSaveFilter is false. For
                    // example, 7 current items against 5 saved keeps the current Filter; 5 against
                    // 5 with the flag true goes to the else branch.
                    if (SavedFilter != null)
                    {
                        FilterOptionHeaderText = SavedFilter.SavedFilterName + " " + TranslationHelper.Translate("Filters");
                    }

                    var breed = Filter.FilterItems.Where(c => c.Name == "Breed").FirstOrDefault() as SelectOneFilterItem;
                    var trait = Filter.FilterItems.Where(f => f.Name == "Index").FirstOrDefault() as SelectOneFilterItem;
                    var breedSelection = breed.SelectedItem as BreedSelectionItem;
                    var indexSelection = trait.SelectedItem as IndexSelectionItem;
                    initialBreedTraitSearch = new BreedTraitSearchModel()
                    {
                        BreedCode = breedSelection.Breed.Code,
                        TraitCode = indexSelection.Trait.Code,
                    };
                    ShowHideICCFilterBoxBasedOnBreed();
                }
                else {
                    // Discards the passed Filter and reloads the saved one by its name, which also
                    // reloads bulls.
                    FilterOptionHeaderText = SavedFilter.SavedFilterName + " " + TranslationHelper.Translate("Filters");
                    await HandleSavedFilter(SavedFilter);
                }

            }

            // Runs on every path so the group summaries match whichever Filter is now in place.
            PopAllFilterDisplays();

            await base.OnPageLoadedAsync(previousPage, viewParameter);
        }

        /// <summary>
        /// Replaces Filter with the stored copy looked up by name and derives the start breed and
        /// trait from its Breed and Index items. It then loads bulls with those codes. After this
        /// method, breedTraitSearchModel and initialBreedTraitSearch refer to the same object. The
        /// loading screen is hidden here only on iOS.
        /// </summary>
        private async Task HandleSavedFilter(SavedFilter savedFilter)
        {

            Filter = await AppRepository.Instance.SavedFilterRepository.GetFilterFromSavedFilterModel(savedFilter.SavedFilterName);

            var breed = Filter.FilterItems.Where(c => c.Name == "Breed").FirstOrDefault() as SelectOneFilterItem;
            var trait = Filter.FilterItems.Where(f => f.Name == "Index").FirstOrDefault() as SelectOneFilterItem;

            var breedSelection1 = breed.SelectedItem as BreedSelectionItem;
            var indexSelection = trait.SelectedItem as IndexSelectionItem;

            initialBreedTraitSearch = new BreedTraitSearchModel()
            {
                BreedCode = breedSelection1.Breed.Code,
                TraitCode = indexSelection.Trait.Code,
            };

            // Set before LoadData so the breed-gated group pages can open;
            // ShowHideICCFilterBoxBasedOnBreed sets it again from the Breed item.
            BreedSelection = breedSelection1;

            await LoadData(initialBreedTraitSearch, true, true);

            ShowHideICCFilterBoxBasedOnBreed();

            breedTraitSearchModel = initialBreedTraitSearch;

            if (Device.RuntimePlatform == "iOS")
            {

                await LoadingScreenHelper.HideLoadingScreen();
            }

        }

        /// <summary>
        /// Called when a group page closes. After the summaries are refreshed, it fits
        /// MarketingList and Index to the company selection and recomputes ICC visibility, then
        /// reloads bulls with the current breed and index codes.
        /// </summary>
        public override async Task OnPageReturned(Type previousPage, object viewParameter)
        {

            if ((previousPage == typeof(GeneralTraitsFilterView) && IsDorroraTheOnlyCompany()) ||
                (previousPage == typeof(SelectMultipleFilterView) && IsDorroraTheOnlyCompany()))

                 await LoadingScreenHelper.ShowLoadingScreen(TranslationHelper.Translate("Loading"));
            PopAllFilterDisplays();
            // Runs before LoadData so the bull fetch uses any Index selection changed here.
            // UpdateMarketingListBasedOnCompaniesSelected is async void and returns to this method
            // at its first await.
            this.UpdateMarketingListBasedOnCompaniesSelected(previousPage);
            this.UpdateIndexBasedOnCompaniesSelected(previousPage);
            this.ShowHideICCFilterBoxBasedOnBreed();

            // Returning from the general or company filter with DORRORA as the only company
            // clears both cached lists, so LoadData fetches them again. The loading screen is
            // shown and hidden around this case only.
            if ((previousPage == typeof(GeneralTraitsFilterView) && IsDorroraTheOnlyCompany()) ||
                (previousPage == typeof(SelectMultipleFilterView) && IsDorroraTheOnlyCompany()))
            {
                bulls = null;
                bullsSexed = null;
                await this.LoadData(new BreedTraitSearchModel()
                {
                    BreedCode = this.GetBreed().Code,
                    TraitCode = this.GetIndexCode()
                }, true);
            }
            else
                await this.LoadData(new BreedTraitSearchModel()
                    {
                        BreedCode = this.GetBreed().Code,
                        TraitCode = this.GetIndexCode()
                    },
                    true,
                    true,
                    null
                );

            if ((previousPage == typeof(GeneralTraitsFilterView) && IsDorroraTheOnlyCompany()) ||
                (previousPage == typeof(SelectMultipleFilterView) && IsDorroraTheOnlyCompany()))
                await LoadingScreenHelper.HideLoadingScreen();

            await base.OnPageReturned(previousPage, viewParameter);
        }

        /// <summary>
        /// Picks a default index only on return from the general traits page, and only while the
        /// user has not changed the index. Without DORRORA selected, breed codes map to index
        /// names: HO to TPI, JE to JPI, BS and MS to PPR, GU and AY to PTI, XD to URPI. For
        /// example, a JE breed with only other companies selected gets the item whose DisplayText
        /// is JPI. If no item has that text, FirstOrDefault sets the selection to null.
        /// </summary>
        private void UpdateIndexBasedOnCompaniesSelected(Type previousPage = null)
        {
            // Needs a Company item: without one, companies is null and the Any call below throws.
            var companies = (Filter.FilterItems.Where(c => c.Name == "Company")
                        .FirstOrDefault() as SelectMultipleFilterItem)?.Items.Where(j => j.IsSelected == true);

            if (companies.Any(f => f.Text == "DORRORA"))
            {
                if (Filter.FilterItems.Any(c => c.Name == "Index"))
                {
                    var indexFilter = Filter.FilterItems.Where(y => y.Name == "Index").FirstOrDefault() as SelectOneFilterItem;
                    // The index default applies only on return from the general traits page, and
                    // only while the user has not picked an index (DidChange false). With DORRORA
                    // among the selected companies, the index becomes ICC.
                    if (!indexFilter.DidChange && previousPage == typeof(GeneralTraitsFilterView))
                    {
                        indexFilter.SelectedItem = indexFilter.SelectionItems.Where(item => item.DisplayText == "ICC").FirstOrDefault();
                    }
                }
            }
            else
            {
                if (Filter.FilterItems.Any(c => c.Name == "Index"))
                {
                    var indexFilter = Filter.FilterItems.Where(y => y.Name == "Index").FirstOrDefault() as SelectOneFilterItem;
                    if (!indexFilter.DidChange && previousPage == typeof(GeneralTraitsFilterView))
                    {
                        // With no BreedSelection the switch value is null, no case matches, and
                        // the selection stays as it is.
                        switch (BreedSelection?.Breed.Code)
                        {
                            case "HO":
                                indexFilter.SelectedItem = indexFilter.SelectionItems.Where(item => item.DisplayText == "TPI").FirstOrDefault();
                                break;
                            case "JE":
                                indexFilter.SelectedItem = indexFilter.SelectionItems.Where(item => item.DisplayText == "JPI").FirstOrDefault();
                                break;
                            case "BS":
                                indexFilter.SelectedItem = indexFilter.SelectionItems.Where(item => item.DisplayText == "PPR").FirstOrDefault();
                                break;
                            case "GU":
                                indexFilter.SelectedItem = indexFilter.SelectionItems.Where(item => item.DisplayText == "PTI").FirstOrDefault();
                                break;
                            case "AY":
                                indexFilter.SelectedItem = indexFilter.SelectionItems.Where(item => item.DisplayText == "PTI").FirstOrDefault();
                                break;
                            case "MS":
                                indexFilter.SelectedItem = indexFilter.SelectionItems.Where(item => item.DisplayText == "PPR").FirstOrDefault();
                                break;
                            case "XD":
                                indexFilter.SelectedItem = indexFilter.SelectionItems.Where(item => item.DisplayText == "URPI").FirstOrDefault();
                                break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Keeps the MarketingList and RetailPrice items in step with the company selection. The
        /// method is async void, and its only await happens when a MarketingList item has to be
        /// created.
        /// </summary>
        private async void UpdateMarketingListBasedOnCompaniesSelected(Type previousPage = null)
        {
            var companies = (Filter.FilterItems.Where(c => c.Name == "Company")
                       .FirstOrDefault() as SelectMultipleFilterItem)?.Items.Where(j => j.IsSelected == true);

            // With DORRORA selected, a MarketingList item must exist. Without it, the region
            // falls back to the NAAB active option with no list attached, and RetailPrice is
            // dropped.
            if (companies.Any(f => f.Text == "DORRORA"))
            {
                // An existing MarketingList keeps its current region; only a missing one is built,
                // preselected with the region stored in settings.
                if (!Filter.FilterItems.Any(c => c.Name == "MarketingList"))
                {
                    await this.CreateAndSetMarketingListFilter();
                }
            }
            else
            {
                if (Filter.FilterItems.Any(c => c.Name == "MarketingList"))
                {
                    var indexFilter = (Filter.FilterItems.Where(y => y.Name == "MarketingList").FirstOrDefault() as SelectOneFilterItem);
                    // The new selection is a fresh object and is not taken from SelectionItems.
                    indexFilter.SelectedItem =
                        new MarketingListSelectionItem
                        {
                            DisplayText = TranslationHelper.Translate("NAABActive"),
                            MarketingList = null
                        };
                    indexFilter = null;
                }
                if (Filter.FilterItems.Any(c => c.Name == "RetailPrice"))
                {
                    // Removes only the first item named RetailPrice.
                    Filter.FilterItems.Remove(Filter.FilterItems.Where(c => c.Name == "RetailPrice").FirstOrDefault());
                }
            }
        }

        /// <summary>
        /// Builds the default Filter for a new search in a fixed order. Company comes first because
        /// it reads initialBreedTraitSearch, then Breed and Index, then MarketingList. The
        /// MarketingList item already exists when UpdateMarketingListBasedOnCompaniesSelected runs,
        /// so its DORRORA branch has nothing to create. Its other branch resets the region and
        /// drops RetailPrice.
        /// </summary>
        private async Task HandleActiveBreedTraitSearch(BreedTraitSearchModel breedTraitSearchModel)
        {
            CreateDefaultCompanyFilter();
            CreateAndSetBreedAndIndexFilters(breedTraitSearchModel);
            await CreateAndSetMarketingListFilter();
            UpdateMarketingListBasedOnCompaniesSelected();
            ShowHideICCFilterBoxBasedOnBreed();


            // Unlike the other LoadData calls, this one passes the locally stored market segment.
            await LoadData(breedTraitSearchModel, true,
                true, SettingsHelper.LocalMarketSegment);

            this.breedTraitSearchModel = breedTraitSearchModel;

            // Remembers the breed chosen at load time; it is null when there is no Breed item or
            // no selection.
            oldBreed = ((Filter.FilterItems.Where(f => f.Name == "Breed").FirstOrDefault()
                                                                              as SelectOneFilterItem)?.SelectedItem as BreedSelectionItem)?.Breed;

            await LoadingScreenHelper.HideLoadingScreen();

        }

        /// <summary>
        /// Fetches bulls for the given breed and trait codes and the selected company names, using
        /// the caches as described below, then filters them. A Company item is required, because
        /// the lookup below casts it and reads Items without a null check.
        /// </summary>
        public async Task LoadData(BreedTraitSearchModel breedTraitSearchModel, bool activeOnly,
            bool isAddFilterSelectedFirst = true, string marketSegment = null)
        {


            // Names of the selected companies, such as ["DORRORA"] or ["DORRORA", "X"], passed to
            // both repository queries.
            var selectedCompanies = ((Filter.FilterItems.Where(c => c.Name == "Company")
                                                                           .FirstOrDefault() as SelectMultipleFilterItem).Items.Where(j => j.IsSelected == true).Select(i => i.Text)).ToArray();


            // Bull lists are cached in bullsSexed and bulls. Sexed bulls are fetched only when
            // DORRORA is the sole selected company and no sexed list is cached.
            if (IsDorroraTheOnlyCompany() && bullsSexed == null)
            {
                bullsSexed = await AppRepository.Instance.BullRepository.GetBullsForDisplaySexed(
                                                                                                breedTraitSearchModel.BreedCode,
                                                                                                breedTraitSearchModel.TraitCode, activeOnly, selectedCompanies);
            }

            // Conventional bulls are refetched every time the selection is anything other than
            // DORRORA alone. With DORRORA alone a cached list is reused, so callers null the
            // fields to force a refetch.
            if (!IsDorroraTheOnlyCompany() || bulls == null)
            {
                bulls = await AppRepository.Instance.BullRepository.GetBullsForDisplay(
                                                                        breedTraitSearchModel.BreedCode,
                                                                        breedTraitSearchModel.TraitCode, activeOnly, 
                                                                        selectedCompanies
                                                                        );
            }


            // showIndexValues is always passed as true from here.
            FilterList(breedTraitSearchModel, true, isAddFilterSelectedFirst);
        }


        /// <summary>
        /// Runs the Filter over the cached lists and stores the results for Done. When Filter has
        /// no items nothing runs, and the earlier results stay in place.
        /// </summary>
        void FilterList(BreedTraitSearchModel breedTrait, bool showIndexValues, bool isAddFilterSelectedFirst = true)
        {

            if (Filter.FilterItems.Count >= 1)
            {
                
                // A round trip through JSON with TypeNameHandling.All builds a separate object
                // graph in which each item keeps its concrete type, such as SelectOne,
                // SelectMultiple or SelectMinMax. The sexed pass works on this copy, and the
                // conventional pass on Filter itself.
                var serializedFilter = JsonConvert.SerializeObject(Filter, new JsonSerializerSettings()
                { TypeNameHandling = TypeNameHandling.All });
                var deserializeFilter = JsonConvert.DeserializeObject<Models.Filters.Filter>(serializedFilter, new JsonSerializerSettings()
                { TypeNameHandling = TypeNameHandling.All });
                
                
                // Sexed bulls are filtered only when DORRORA is the sole selected company.
                // Otherwise filteredBullsSexed keeps its last value.
                if (IsDorroraTheOnlyCompany())
                {
                    filteredBullsSexed = filterService.FilterBullList(deserializeFilter, BullsSexed, true)
                        .ToList();
                }
                // The conventional pass passes false as the third argument, where the sexed pass
                // passes true.
                var bulls = filterService.FilterBullList(Filter, Bulls, false);

                filteredBullsConventional = bulls.ToList();
            }
        }

        public bool IsICCVisible
        {
            get => isICCVisible;
            set
            {
                isICCVisible = value;
                OnPropertyChanged(nameof(IsICCVisible));
            }
        }

        public bool IsCalvingVisible
        {
            get => isCalvingVisible;
            set
            {
                isCalvingVisible = value;
                OnPropertyChanged(nameof(IsCalvingVisible));
            }
        }

        /// <summary>
        /// Calving, health and production pages open only once a breed is selected, and each
        /// receives the whole Filter.
        /// </summary>
        public async void OpenCalvingTraitsFilter(object selectedItem)
        {
            if (BreedSelection != null)
            {
                Analytics.TrackEvent("FilterOptionSelected", new Dictionary<string, string> { { "FilterName", "Calving" } });
                await AppNavigation.PushAsync(new CalvingTraitsFilterView(), Filter);
            }
        }

        /// <summary>
        /// Opens the company page with only the Company item, not the Filter, and does nothing when
        /// no Company item exists.
        /// </summary>
        public async void OnCompanyFilterClicked(object selectedItem)
        {

            var companyFilter = Filter.FilterItems.Where(f => f.Name == "Company").FirstOrDefault() as SelectMultipleFilterItem;
            if (companyFilter != null)
            {
                Analytics.TrackEvent("FilterOptionSelected", new Dictionary<string, string> { { "FilterName", "Company" } });
                await AppNavigation.PushAsync(new SelectMultipleFilterView(), companyFilter);
            }
        }

        /// <summary>
        /// Conformation opens without the breed check used by the calving, health and production
        /// groups.
        /// </summary>
        public async void OpenConformationTraitsFilter(object selectedItem)
        {
            Analytics.TrackEvent("FilterOptionSelected", new Dictionary<string, string> { { "FilterName", "Conformation" } });
            await AppNavigation.PushAsync(new ConformationTraitsFilterView(), Filter);
        }

        /// <summary>
        /// The general page also receives the current conventional bull list alongside the Filter.
        /// </summary>
        public async void OpenGeneralTraitsFilter(object selectedItem)
        {
            Analytics.TrackEvent("FilterOptionSelected", new Dictionary<string, string> { { "FilterName", "General" } });
            await AppNavigation.PushAsync(new GeneralTraitsFilterView(), new Tuple<Models.Filters.Filter, List<Bull>>(Filter, Bulls));
        }

        public async void OpenHealthTraitsFilter(object selectedItem)
        {
            if (BreedSelection != null)
            {
                Analytics.TrackEvent("FilterOptionSelected", new Dictionary<string, string> { { "FilterName", "Health" } });
                await AppNavigation.PushAsync(new HealthTraitsFilterView(), Filter);
            }
        }

        /// <summary>
        /// Chooses the ICC page by breed: HO opens the Holstein page, JE and XD open the Jersey
        /// page, and any other breed or no breed opens nothing.
        /// </summary>
        public async void OpenICCTraitsFilter(object selectedItem)
        {
            if (BreedSelection != null && BreedSelection.Breed.Code == "HO")
            {
                Analytics.TrackEvent("FilterOptionSelected", new Dictionary<string, string> { { "FilterName", "ICC" } });
                await AppNavigation.PushAsync(new ICCTraitsFilterHolsteinView(), Filter);
            }
            else if (BreedSelection != null && (BreedSelection.Breed.Code == "JE" || BreedSelection.Breed.Code == "XD"))
            {
                Analytics.TrackEvent("FilterOptionSelected", new Dictionary<string, string> { { "FilterName", "ICC" } });
                await AppNavigation.PushAsync(new ICCTraitsFilterJerseyView(), Filter);
            }
        }

        public async void OpenProductionTraitsFilter(object selectedItem)
        {
            if (BreedSelection != null)
            {
                Analytics.TrackEvent("FilterOptionSelected", new Dictionary<string, string> { { "FilterName", "Production" } });
                await AppNavigation.PushAsync(new ProductionTraitsFilterView(), Filter);
            }
        }

        /// <summary>
        /// Rebuilds the seven group summaries. If any item has no FilterOptionGroup, groups are
        /// reassigned to every item from its Name, because each summary selects items by group. On
        /// every refresh, the first AvailabilityStatus item is removed from the Filter, so it is
        /// not in the Filter passed on afterwards.
        /// </summary>
        private void PopAllFilterDisplays()
        {
            // The flag is true when no item has a null group; groups are reassigned when it is
            // false.
            var filterOptionGroupNull = Filter.FilterItems.Where(f => f.FilterOptionGroup == null).Count() > 0 ? false : true;
            if (!filterOptionGroupNull)
            {
                foreach (var item in Filter.FilterItems)
                {
                    item.FilterOptionGroup = FilterOptionGroup.GetFilterOptionGroup(item.Name);
                }
            }

            var availabilityStatus = Filter.FilterItems.FirstOrDefault(x => x.Name == "AvailabilityStatus");
            if (availabilityStatus != null)
            {
                Filter.FilterItems.Remove(availabilityStatus);
            }


            PopGeneralTraitsFilterDisplay();
            PopProductionTraitsFilterDisplay();
            PopConformationFilterDisplay();
            PopICCFilterDisplay();
            PopHealthFilterDisplay();
            PopCompanyTraitsFilterDisplay();
            PopCalvingTraitsFilterDisplay();


        }

        /// <summary>
        /// Lists the active General items by DisplayName, falling back to Name, joined with ", ".
        /// For example, an active Region item and one other active item give "Region,
        /// &lt;other&gt;". Line breaks in names become spaces in this summary only.
        /// </summary>
        private void PopGeneralTraitsFilterDisplay()
        {
            var selectedItemsTranslated = Filter.FilterItems
                .Where(item => item.FilterOptionGroup == "General" && item.IsFilterActive)
                .Select(item => item.DisplayName ?? item.Name)
                .ToList();

            var selectedNames = (selectedItemsTranslated != null && selectedItemsTranslated.Count > 0) ? string.Join(", ", selectedItemsTranslated) : string.Empty;

            GeneralTraitsFilterDisplay = selectedNames.Replace("\r\n", " ");
        }

        private void PopProductionTraitsFilterDisplay()
        {
            var selectedItemsTranslated = Filter.FilterItems
                .Where(item => item.FilterOptionGroup == "Production" && item.IsFilterActive)
                .Select(item => item.DisplayName ?? item.Name)
                .ToList();

            ProductionTraitsFilterDisplay = (selectedItemsTranslated != null && selectedItemsTranslated.Count > 0) ? string.Join(", ", selectedItemsTranslated) : string.Empty;
        }

        private void PopCalvingTraitsFilterDisplay()
        {
            var selectedItemsTranslated = Filter.FilterItems
                .Where(item => item.FilterOptionGroup == "Calving" && item.IsFilterActive)
                .Select(item => item.DisplayName ?? item.Name)
                .ToList();

            CalvingTraitsFilterDisplay = (selectedItemsTranslated != null && selectedItemsTranslated.Count > 0) ? string.Join(", ", selectedItemsTranslated) : string.Empty;
        }

        /// <summary>
        /// Unlike the other summaries, this one lists the selected companies inside the first
        /// active Company-group item, for example "DORRORA, X". That item must exist, because Items
        /// is read without a null check.
        /// </summary>
        private void PopCompanyTraitsFilterDisplay()
        {
            var selectMultiFilterItem = Filter.FilterItems
                    .Where(item => item.FilterOptionGroup == "Company" && item.IsFilterActive).FirstOrDefault() as SelectMultipleFilterItem;

            var selectedItemsTranslated = selectMultiFilterItem.Items
                                .Where(item => item.IsSelected)
                                .Select(item => item.Text)
                                .ToList();

            CompanyTraitsFilterDisplay = (selectedItemsTranslated != null && selectedItemsTranslated.Count > 0) ? string.Join(", ", selectedItemsTranslated) : string.Empty;
        }

        private void PopHealthFilterDisplay()
        {
            var selectedItemsTranslated = Filter.FilterItems
                    .Where(item => item.FilterOptionGroup == "Health" && item.IsFilterActive)
                    .Select(item => item.DisplayName ?? item.Name)
                    .ToList();

            HealthTraitsFilterDisplay = (selectedItemsTranslated != null && selectedItemsTranslated.Count > 0) ? string.Join(", ", selectedItemsTranslated) : string.Empty;
        }

        private void PopICCFilterDisplay()
        {
            var selectedItemsTranslated = Filter.FilterItems
                .Where(item => item.FilterOptionGroup == "ICC" && item.IsFilterActive)
                .Select(item => item.DisplayName ?? item.Name)
                .ToList();

            ICCTraitsFilterDisplay = (selectedItemsTranslated != null && selectedItemsTranslated.Count > 0) ? string.Join(", ", selectedItemsTranslated) : string.Empty;
        }

        private void PopConformationFilterDisplay()
        {
            var selectedItemsTranslated = Filter.FilterItems
                .Where(item => item.FilterOptionGroup == "Conformation" && item.IsFilterActive)
                .Select(item => item.DisplayName ?? item.Name)
                .ToList();

            ConformationFilterDisplay = (selectedItemsTranslated != null && selectedItemsTranslated.Count > 0) ? string.Join(", ", selectedItemsTranslated) : string.Empty;
        }

        /// <summary>
        /// Stores the current Filter under the given name. When a user token is present and the
        /// network is reachable, it then pulls saved filters from the sync service. The header then
        /// shows the new name; if the save or sync throws, the exception is caught and the header
        /// is left unchanged.
        /// </summary>
        public async Task<int> OnSaveFilter(string savedFilterName)
        {
            try
            {
                await AppRepository.Instance.SavedFilterRepository.AddFilterToFavorites(Filter, savedFilterName);

                if (!string.IsNullOrEmpty(SettingsHelper.MobileServiceUserToken) && await ConnectivityService.Instance.IsConnectedAndReachable(false))
                {
                    await AppSyncService.Instance.PullAsyncSavedFilters(null, true);
                }

                FilterOptionHeaderText = savedFilterName + " " + TranslationHelper.Translate("Filters");

                return 1;
            }
            catch (Exception e)
            {
                e.GetBaseException();
            }

            return 1;
        }

        /// <summary>
        /// Adds the Company item once. FirstOrDefault yields null when no item has that Name, and
        /// Contains(null) is then false unless the list holds a null entry. The company list is
        /// built from initialBreedTraitSearch, not from a parameter.
        /// </summary>
        private void CreateDefaultCompanyFilter()
        {
            if (!Filter.FilterItems.Contains(Filter.FilterItems.Where(c => c.Name == "Company").FirstOrDefault()))
            {
                Filter.FilterItems.Add(new SelectMultipleFilterItem
                {
                    DisplayName = "Company",
                    Name = "Company",
                    FilterOptionGroup = "Company",
                    IsFilterActive = true,
                    ShouldFilter = true,
                    Items = FilterableCompanies.PopulateCompanyList(this.initialBreedTraitSearch)
                });
            }
        }

        /// <summary>
        /// Adds a MarketingList item once, listing every region from the repository and
        /// preselecting the region stored in settings. The item sits in the General group, so its
        /// Region display name appears in the general summary while it is active.
        /// </summary>
        public async Task CreateAndSetMarketingListFilter()
        {
            if (!Filter.FilterItems.Contains(Filter.FilterItems.Where(c => c.Name == "MarketingList").FirstOrDefault()))
            {
                SelectOneFilterItem newMarkertingListItem = new SelectOneFilterItem();

                newMarkertingListItem.DisplayName = TranslationHelper.Translate("Region");
                newMarkertingListItem.Name = "MarketingList";

                newMarkertingListItem.SelectionItems = await AppRepository.Instance.MarketingListRepository.GetFilterItems();
                newMarkertingListItem.FilterOptionGroup = "General";
                var selectedMarketingList = await AppRepository.Instance.MarketingListRepository.Fetch(SettingsHelper.MarketingList);
                newMarkertingListItem.SelectedItem = new MarketingListSelectionItem { DisplayText = selectedMarketingList.Name, MarketingList = selectedMarketingList };
                newMarkertingListItem.ShouldFilter = true;
                newMarkertingListItem.IsFilterActive = true;

                Filter.FilterItems.Add(newMarkertingListItem);
            }
        }

        /// <summary>
        /// Adds Breed and, in the same step, Index, both chosen from the given codes. Index is
        /// added only inside the block that adds Breed, so a Filter that already has a Breed item
        /// gets no new Index here. Index is marked active; Breed keeps its default IsFilterActive.
        /// </summary>
        public void CreateAndSetBreedAndIndexFilters(BreedTraitSearchModel breedTraitSearchModel)
        {


            if (!Filter.FilterItems.Contains(Filter.FilterItems.Where(c => c.Name == "Breed").FirstOrDefault()))
            {
                SelectOneFilterItem breedFilter = new SelectOneFilterItem();
                breedFilter.DisplayName = TranslationHelper.Translate("Breed");
                breedFilter.Name = "Breed";

                var breeds = Breed.GetBreeds();

                breeds.ForEach(breed => breedFilter.SelectionItems.Add(new BreedSelectionItem
                {
                    DisplayText = breed.Name,
                    Breed = breed
                }));

                // Selects the breed whose Code equals the search's BreedCode, or null when none
                // matches.
                breedFilter.SelectedItem = breedFilter
                    .SelectionItems
                    .Where(breed => ((breed as BreedSelectionItem).Breed.Code) == breedTraitSearchModel.BreedCode)
                    .FirstOrDefault();

                Filter.FilterItems.Add(breedFilter);

                BreedSelection = breedFilter.SelectedItem as BreedSelectionItem;

                if (!Filter.FilterItems.Contains(Filter.FilterItems.Where(c => c.Name == "Index").FirstOrDefault()))
                {
                    SelectOneFilterItem indexFilter = new SelectOneFilterItem();
                    indexFilter.DisplayName = TranslationHelper.Translate("Index");
                    indexFilter.Name = "Index";
                    indexFilter.IsFilterActive = true;

                    (breedFilter.SelectedItem as BreedSelectionItem).Breed.Traits.ForEach(trait => indexFilter.SelectionItems.Add(new IndexSelectionItem
                    {
                        DisplayText = trait?.DisplayName ?? trait.Name,
                        Trait = trait
                    }));

                    // The index choices are the selected breed's traits, and the selection is the
                    // trait whose Code equals TraitCode, or null when none matches.
                    indexFilter.SelectedItem = indexFilter
                        .SelectionItems
                        .Where(index => ((index as IndexSelectionItem).Trait.Code) == breedTraitSearchModel.TraitCode)
                        .FirstOrDefault();

                    Filter.FilterItems.Add(indexFilter);
                }
            }
        }

        /// <summary>
        /// Also sets BreedSelection again from the Breed item on each call, so the property follows
        /// the Filter.
        /// </summary>
        public void ShowHideICCFilterBoxBasedOnBreed()
        {
            if (Filter.FilterItems.Contains(Filter.FilterItems.Where(c => c.Name == "Breed").FirstOrDefault()))
            {
                var companies = (Filter.FilterItems.Where(c => c.Name == "Company")
                       .FirstOrDefault() as SelectMultipleFilterItem);

                var dorrora = companies != null ? companies.Items.FirstOrDefault(company => company.Text == "DORRORA") : null;

                BreedSelection = (Filter.FilterItems.Where(c => c.Name == "Breed").FirstOrDefault() as SelectOneFilterItem)?.SelectedItem as BreedSelectionItem;

                if (BreedSelection != null)
                {
                    if (BreedSelection != null && dorrora != null)
                    {
                        // ICC is visible only when DORRORA is selected and the breed is HO, JE or
                        // XD, which are the codes OpenICCTraitsFilter has pages for. Without a
                        // Breed item or a selected breed, IsICCVisible keeps its previous value.
                        IsICCVisible = dorrora?.IsSelected == true && (BreedSelection.Breed.Code == "HO" || BreedSelection.Breed.Code == "JE" || BreedSelection.Breed.Code == "XD") ? true : false;

                    }
                    else
                    {
                        IsICCVisible = false;
                    }
                }
            }
        }

        /// <summary>
        /// Sends analytics for each active item: first a "Filter_" event named after the item's
        /// MappingName, with properties that depend on its type, then group and Filtered events.
        /// Inactive items send nothing.
        /// </summary>
        public void TrackAnalytics(Models.Filters.Filter filter)
        {
            foreach (var filterItem in filter.FilterItems)
            {

                var properties = new Dictionary<string, string>();



                if (filterItem.IsFilterActive)
                {
                    // The type checks are separate ifs, so an item that matches more than one type
                    // adds each set of properties.
                    if (filterItem is SelectMinMaxFilterItem)
                    {
                        properties.Add("SelectedMin", ((SelectMinMaxFilterItem)filterItem).SelectedMinItem.ToString());
                        properties.Add("SelectedMax", ((SelectMinMaxFilterItem)filterItem).SelectedMaxItem.ToString());
                    }

                    if (filterItem is SelectOneFilterItem)
                    {
                        properties.Add("SelectedItem", ((SelectOneFilterItem)filterItem)?.SelectedItem?.DisplayText);
                    }

                    if (filterItem is SelectMultipleFilterItem)
                    {
                        // Joins the selected texts with " | ", so two selected items A and B give
                        // "A | B"; the first match gets no separator before it.
                        var selectedString = new System.Text.StringBuilder();
                        var selectMultiFilter = (SelectMultipleFilterItem)filterItem;
                        bool isFirst = true;
                        foreach (var item in selectMultiFilter.Items)
                        {
                            if (item.IsSelected)
                            {
                                if (!isFirst)
                                {
                                    selectedString.Append(" | ");
                                }
                                else
                                {
                                    isFirst = false;
                                }
                                selectedString.Append(item.Text);
                            }
                        }
                        properties.Add("SelectedItems", selectedString.ToString());
                    }

                    Analytics.TrackEvent("Filter_" + filterItem.MappingName, properties);



                    List<string> filterOptionGroups = filter.FilterItems.Select(fi => fi.FilterOptionGroup).Distinct().ToList();
                    foreach (var filterOptionGroup in filterOptionGroups)
                    {
                        Analytics.TrackEvent("FilteredWithinGroup", new Dictionary<string, string> { { "FilterGroup", filterItem.FilterOptionGroup } });
                    }

                    Analytics.TrackEvent("Filtered", new Dictionary<string, string> { { "Filtered", filterItem.MappingName } });
                }


            }

        }

        private bool IsDorroraTheOnlyCompany()
        {
            var selectedItems = (Filter.FilterItems.Where(c => c.Name == "Company")
                                   .FirstOrDefault() as SelectMultipleFilterItem)?.Items.Where(j => j.IsSelected == true);

            // True only when exactly one company is selected and it is DORRORA. For example,
            // DORRORA plus one other company gives false. A Company item is needed, because Any
            // on a null sequence throws.
            if (selectedItems.Any(f => f.Text == "DORRORA") && selectedItems.Count() > 1)
            {
                return false;
            }
            else if (selectedItems.Any(f => f.Text == "DORRORA") && selectedItems.Count() == 1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Returns null when there is no Breed item or no selection, so callers that read .Code
        /// need both to exist.
        /// </summary>
        private Breed GetBreed()
        {
            var breed = Filter.FilterItems.Where(f => f.Name == "Breed").FirstOrDefault() as SelectOneFilterItem;
            return (breed?.SelectedItem as BreedSelectionItem)?.Breed;
        }
        /// <summary>
        /// Returns null when there is no Index item or no selection.
        /// </summary>
        public string GetIndexCode()
        {
            var trait = Filter.FilterItems.Where(f => f.Name == "Index").FirstOrDefault() as SelectOneFilterItem;
            return (trait?.SelectedItem as IndexSelectionItem)?.Trait.Code;
        }

    }
}
