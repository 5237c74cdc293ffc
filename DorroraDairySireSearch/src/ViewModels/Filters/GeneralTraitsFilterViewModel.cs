/*
 * Drives a filter screen for a bull search. It takes a shared Filter passed in on navigation and
 * makes sure that named FilterItems exist in Filter.FilterItems, either creating them with default
 * selections or binding to the ones already there. PopFilters fills everything in a fixed order.
 * The breed and region selection setters cascade into resets that add, default or remove the
 * breed-specific items, and into a refresh of the price range. Items are always looked up by their
 * Name string, and choices by their DisplayText, so those literals must match across the create,
 * find, reset and remove code. The range-slider items are built in the constructor before any
 * Filter exists. Done prunes single-choice items that have no selection before leaving the page.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Dorrora.DairySireSearch.Helpers;
using Dorrora.DairySireSearch.Models;
using Dorrora.DairySireSearch.Models.Filters;
using Dorrora.DairySireSearch.Repository;
using Dorrora.DairySireSearch.Services;
using Dorrora.DairySireSearch.Views.Filters;
using Newtonsoft.Json;
using Skyline.Forms;
using Xamarin.Forms;

namespace Dorrora.DairySireSearch.ViewModels.Filters
{
    using Bull = Dorrora.DairySireSearch.Models.Bull;
    /// <summary>
    /// Each single-choice filter is held twice: once as the FilterItem found in Filter.FilterItems,
    /// and once as a "Selection" property whose setter writes through to that item's SelectedItem.
    /// The item property therefore has to be assigned before the selection property. Range filters
    /// similarly keep cached bounds, the item, and selected min and max values whose setters pass
    /// through the item.
    /// </summary>
    public class GeneralTraitsFilterViewModel : BasePageViewModel
    {
        #region fields
        /// <summary>
        /// Row view models for the RHA% and BBR sliders. PopMinMaxFilters rebuilds this list from
        /// scratch, so it only ever holds rows for items currently in the Filter.
        /// </summary>
        private ObservableCollection<Models.Filters.MinMaxFilterViewModel> minMaxFilters;
        /// <summary>
        /// Holds at most one row, for RetailPrice; PopPriceFilters rebuilds it.
        /// </summary>
        private ObservableCollection<Models.Filters.MinMaxFilterViewModel> priceFilters;
        private Filter filter;
        /// <summary>
        /// Assigned only when the page is loaded with a Filter and bull-list tuple.
        /// </summary>
        private List<Bull> bulls;
        private SelectMultipleFilterItem companyFilter;
        private string companyFilterSelectionDisplay;
        private double minMaxFilterListHeight = 75;
        private SelectOneFilterItem breedFilter;
        private BreedSelectionItem breedFilterSelection;
        /// <summary>
        /// Set by the BreedFilterSelection setter when the breed's display text changes.
        /// PopPriceFilter reads it to decide whether to re-fetch the price bounds, and clears it on
        /// every call of its existing-item branch.
        /// </summary>
        private bool didBreedChange = false;
        private SelectOneFilterItem indexFilter;
        private SelectionItem indexFilterSelection;
        private SelectOneFilterItem marketingListFilter;
        private SelectionItem marketingListFilterSelection;
        /// <summary>
        /// Same role as didBreedChange, but set by the MarketingListFilterSelection setter when the
        /// region's display text changes.
        /// </summary>
        private bool didMarketingListChange = false;
        private bool isMarketingListVisible = true;
        private bool isMarketingListEnabled = true;
        private SelectOneFilterItem genomicVersusDaughterProvenFilter;
        private SelectionItem genomicVersusDaughterProvenFilterSelection;
        private bool isGenomicVersusDaughterProvenFilterVisible;
        private SelectMultipleFilterItem betaCaseinFilter;
        private string betaCaseinFilterSelectionDisplay;
        private SelectMultipleFilterItem kappaCaseinFilter;
        private string kappaCaseinFilterSelectionDisplay;
        /// <summary>
        /// Header strings are translated once, when the view model is constructed. A language
        /// change afterwards is not reflected until a new instance is created.
        /// </summary>
        private string genomicVersusDaughterProvenHeaderString = TranslationHelper.Translate("GenomicVersusDaughterProven");
        /// <summary>
        /// Two translated labels stacked on separate lines for the header.
        /// </summary>
        private string polledNotPolledHeaderString = TranslationHelper.Translate("Polled") + Environment.NewLine + TranslationHelper.Translate("NotPolled");
        private SelectOneFilterItem polledNotPolledFilter;
        private SelectionItem polledNotPolledFilterSelection;
        private bool isPolledNotPolledRemoveVisible;
        private string redRedCarrierHeaderString = TranslationHelper.Translate("RedOrRedCarrier");
        private SelectOneFilterItem redRedCarrierFilter;
        private SelectionItem redRedCarrierFilterSelection;
        private bool isRedRedCarrierVisible;
        /// <summary>
        /// Bounds fetched from FilterService for the RHA% trait. They seed the slider item's limits
        /// and are reused when that filter is reset.
        /// </summary>
        private BullTraitMinMax rHAMinMax;
        private bool isRHAVisible;
        private SelectMinMaxFilterItem rHAfilter;
        /// <summary>
        /// Kept in step with the slider item: the property setter stores whatever value the item's
        /// CheckAndSet method returns.
        /// </summary>
        private double rHAMinSelectedItem;
        private double rHAMaxSelectedItem;
        private BullTraitMinMax bBRMinMax;
        private bool isBBRVisible;
        private SelectMinMaxFilterItem bBRfilter;
        private double bBRMinSelectedItem;
        private double bBRMaxSelectedItem;
        private BullTraitMinMax priceMinMax;
        private bool isPriceVisible;
        private SelectMinMaxFilterItem pricefilter;
        private double priceMinSelectedItem;
        private double priceMaxSelectedItem;
        private SelectOneFilterItem vipFilter;
        private SelectionItem vipFilterSelection;
        private bool isVIPVisible;
        #endregion

        /// <summary>
        /// GeneralTraitsFilterViewModel Constructor.
        /// </summary>
        public GeneralTraitsFilterViewModel()
        {
            // Commands are wired before the collections and sliders are built. Nothing here
            // depends on Filter, which is still null at this point.
            this.OnDoneClickedCommand = new Command(this.OnDoneClicked);
            this.OpenSelectMultipleFilterCommand = new Command((selectedItem) => this.OpenSelectMultipleFilter(selectedItem));
            this.OnResetSelectOneFilterClickedCommand = new Command((selectedItem) => this.OnResetSelectOneFilterClicked(selectedItem));
            this.OnResetSelectMinMaxFilterClickedCommand = new Command((selectedItem) => this.OnResetSelectMinMaxFilterClicked(selectedItem));

            // PopMinMaxFilters and PopPriceFilters call Add on these collections without a null
            // check after the Clear, so they must exist before any Pop method runs.
            this.MinMaxFilters = new ObservableCollection<Models.Filters.MinMaxFilterViewModel>();
            this.PriceFilters = new ObservableCollection<Models.Filters.MinMaxFilterViewModel>();

            // Creates the RHA%, BBR and (conditionally) price slider items that PopRHAFilter,
            // PopBBRFilter and PopPriceFilter later configure and dereference. It is async void
            // but has no await outside its catch block, so it completes before the constructor
            // continues.
            this.SetUpRangeSliders();
            // Back ignores the command parameter and pops the page without the pruning that
            // OnDoneClicked does. Any items created while the page was open stay in the Filter.
            OnBackClickedCommand = new Command((selectedItem) => OnBackClicked(null));
            OnRemoveAllClickedCommand = new Command(OnRemoveAllClicked);
        }

        /// <summary>
        /// Only pops navigation; the Filter object, already edited in place, is what the previous
        /// page sees.
        /// </summary>
        private async void OnBackClicked(object selectedItem)
        {
            await AppNavigation.PopAsync();
        }

        #region Commands

        public ICommand OnBackClickedCommand { get; set; }
        public ICommand OnRemoveAllClickedCommand { get; set; }
        #endregion

        public ObservableCollection<Models.Filters.MinMaxFilterViewModel> MinMaxFilters
        {
            get
            {
                return this.minMaxFilters;
            }
            set
            {
                this.minMaxFilters = value;
                this.OnPropertyChanged("MinMaxFilters");
            }
        }

        public ObservableCollection<Models.Filters.MinMaxFilterViewModel> PriceFilters
        {
            get
            {
                return this.priceFilters;
            }
            set
            {
                this.priceFilters = value;
                this.OnPropertyChanged("PriceFilters");
            }
        }

        public double MinMaxFilterListHeight
        {
            get
            {
                return this.minMaxFilterListHeight;
            }
            set
            {
                this.minMaxFilterListHeight = value;
                this.OnPropertyChanged("MinMaxFilterListHeight");
            }
        }

        /// <summary>
        /// PopMinMaxFilters populates the list of Min Max Filters.
        /// </summary>
        public void PopMinMaxFilters()
        {
            // Rows are rebuilt rather than updated, so a breed change that removed RHA% or BBR
            // from the Filter also removes its slider row here.
            this.MinMaxFilters?.Clear();

            // RHA%
            if (this.FilterContainsFilterOption("RHA%"))
            {
                // The bounds are re-fetched on every rebuild and overwrite RHAMinMax. The row
                // receives the current selected values, and a trailing argument of 0, where the
                // price row passes 2.
                this.RHAMinMax = FilterService.GetMinMax("RHA%");
                this.MinMaxFilters.Add(new Models.Filters.MinMaxFilterViewModel(this.RHAMinMax, this.RHAFilter, this.RHAMinSelectedItem, this.RHAMaxSelectedItem, 0));
            }

            // BBR
            if (this.FilterContainsFilterOption("BBR"))
            {
                this.BBRMinMax = FilterService.GetMinMax("BBR");
                this.MinMaxFilters.Add(new Models.Filters.MinMaxFilterViewModel(this.BBRMinMax, this.BBRFilter, this.BBRMinSelectedItem, this.BBRMaxSelectedItem, 0));
            }
        }

        #region Page Navigation Methods

        /// <summary>
        /// Three parameter shapes are handled: null clears the Filter; a Filter, or a Filter and
        /// bull-list tuple, is adopted and then populated. Any other type leaves Filter unchanged
        /// and populates nothing. The base method runs last, after population.
        /// </summary>
        public override async Task OnPageLoadedAsync(Type previousPage, object viewParameter)
        {
            if (viewParameter == null)
            {
                // With Filter null, no Pop method runs. Every lookup in this class reads
                // Filter.FilterItems, so the page has no items to bind.
                this.Filter = null;
            }
            else if (viewParameter is Filter)
            {
                this.Filter = viewParameter as Filter;
                this.OnPropertyChanged("Filter");
                this.PopFilters();
            }
            else if (viewParameter is Tuple<Filter, List<Bull>>)
            {
                // Item1 becomes the shared Filter that every Pop method edits in place. Item2 is
                // only stored.
                var parameters = (Tuple<Filter, List<Bull>>)viewParameter;
                this.Filter = parameters.Item1;
                this.bulls = parameters.Item2;
                this.OnPropertyChanged("Filter");
                this.PopFilters();
            }

            await base.OnPageLoadedAsync(previousPage, viewParameter);
        }

        /// <summary>
        /// Runs when a pushed page, such as the multi-select page opened by
        /// OpenSelectMultipleFilter, pops back. PopFilters runs whether or not a new Filter came
        /// back, so display texts are rebuilt from the items' IsSelected flags that the child page
        /// may have changed.
        /// </summary>
        public override async Task OnPageReturned(Type previousPage, object viewParameter)
        {
            if (viewParameter is Filter)
            {
                this.Filter = viewParameter as Filter;
                this.OnPropertyChanged("Filter");
            }

            this.PopFilters();
            await base.OnPageReturned(previousPage, viewParameter);
        }
        #endregion
        #region Page Action Commands

        #region Page Navigation Commands

        /// <summary>
        /// Command called when clicking 'Done' button.
        /// </summary>
        public ICommand OnDoneClickedCommand { get; private set; }

        /// <summary>
        /// Pruning only tests for a null selection. A selection that holds the "Both" item, or a
        /// blank SelectionItem from the SetXPropertiesToNew methods, is non-null and keeps its item
        /// in the Filter. The polled, casein and range items are never pruned here.
        /// </summary>
        private async void OnDoneClicked()
        {
            // Remove breedFilter if it has no selections so others are available for selecting
            if (this.BreedFilterSelection == null)
            {
                // Removing here does not clear the view model's BreedFilter reference; only the
                // Filter's list changes.
                this.Filter.FilterItems.Remove(this.BreedFilter);
            }

            // Remove indexFilter if it has no selections so others are available for selecting
            if (this.IndexFilterSelection == null)
            {
                this.Filter.FilterItems.Remove(this.IndexFilter);
            }

            // Remove redredcarrierFilter if it has no selections so others are available for selecting
            if (this.RedRedCarrierFilterSelection == null)
            {
                this.Filter.FilterItems.Remove(this.RedRedCarrierFilter);
            }

            // Remove GenomicVSDaughterProvenFilter if it has no selections so others are available for selecting
            if (this.GenomicVersusDaughterProvenFilterSelection == null)
            {
                this.Filter.FilterItems.Remove(this.GenomicVersusDaughterProvenFilter);
            }

            // Remove MarketingListFilter if it has no selections so others are available for selecting
            if (this.MarketingListFilterSelection == null)
            {
                this.Filter.FilterItems.Remove(this.MarketingListFilter);
            }

            // Remove VIPFilter if it has no selections so others are available for selecting
            if (this.VIPFilterSelection == null)
            {
                this.Filter.FilterItems.Remove(this.VIPFilter);
            }

            // Navigation happens only after all six pruning checks have run against the same
            // Filter instance the previous page holds.
            await AppNavigation.PopAsync();
        }

        /// <summary>
        /// Command called when clicking on a multiple choice field.
        /// </summary>
        public ICommand OpenSelectMultipleFilterCommand { get; set; }

        /// <summary>
        /// Open a selectMultipleFilter page.
        /// </summary>
        /// <param name="selectedItem">The Filter Item that the page is to be opened with.</param>
        public async void OpenSelectMultipleFilter(object selectedItem)
        {
            // Any parameter that is not a SelectMultipleFilterItem is ignored. Because that type
            // is a reference type, the pushed page edits the very item stored in
            // Filter.FilterItems.
            SelectMultipleFilterItem filter = selectedItem as SelectMultipleFilterItem;
            if (filter != null)
            {
                await AppNavigation.PushAsync(new SelectMultipleFilterView(), filter);
            }
        }

        /// <summary>
        /// Reset filter command for select one choice filters.
        /// </summary>
        public ICommand OnResetSelectOneFilterClickedCommand { get; private set; }

        /// <summary>
        /// A parameter that is not a SelectOneFilterItem leaves filter null, and reading Name then
        /// throws. Names without a case do nothing. Each reset goes through the selection property,
        /// so the item's SelectedItem and the remove-button visibility update together.
        /// </summary>
        private async void OnResetSelectOneFilterClicked(object selectedItem)
        {
            SelectOneFilterItem filter = selectedItem as SelectOneFilterItem;
            switch (filter.Name)
            {
                case "Genomic vs. Daughter Proven":
                    // The lookup uses the literal "Both" that
                    // CreateAndAddNewGenomicVersusDaughterProvenFilterItem puts in the list. If
                    // those texts change, FirstOrDefault yields null and the filter ends up with
                    // no selection.
                    this.GenomicVersusDaughterProvenFilterSelection = this.GenomicVersusDaughterProvenFilter.SelectionItems.Where(item => item.DisplayText == "Both").FirstOrDefault();
                    break;
                case "PolledNotPolled":
                    this.PolledNotPolledFilterSelection = this.PolledNotPolledFilter.SelectionItems.Where(item => item.DisplayText == "Both").FirstOrDefault();
                    break;
                case "RedRedCarrier":
                    this.RedRedCarrierFilterSelection = this.RedRedCarrierFilter.SelectionItems.Where(item => item.DisplayText == "Both").FirstOrDefault();
                    break;
                case "VIP":
                    this.VIPFilterSelection = this.VIPFilter.SelectionItems.Where(item => item.DisplayText == "IncludeVIP").FirstOrDefault();
                    break;
                case "MarketingList":
                    // The region resets to the list saved in settings. That list is fetched by id
                    // and then matched by Name against DisplayText, so a name mismatch leaves the
                    // selection null. Everything after the await runs later, because this handler
                    // is async void.
                    MarketingList settingsML = await AppRepository.Instance.MarketingListRepository.Fetch(SettingsHelper.MarketingList);
                    
                    this.MarketingListFilterSelection = this.MarketingListFilter.SelectionItems.Where(item => item.DisplayText == settingsML.Name).FirstOrDefault();
                    break;
            }
        }

        /// <summary>
        /// Reset filter command for select min max filters.
        /// </summary>
        public ICommand OnResetSelectMinMaxFilterClickedCommand { get; private set; }

        /// <summary>
        /// Resets both ends of the chosen range to the cached MinMax bounds through the property
        /// setters, which run them through the slider item. A null or wrongly typed parameter
        /// throws on Name, and names without a case are ignored.
        /// </summary>
        private void OnResetSelectMinMaxFilterClicked(object selectedItem)
        {
            SelectMinMaxFilterItem filter = selectedItem as SelectMinMaxFilterItem;
            switch (filter.Name)
            {
                case "RHA%":
                    this.RHAMinSelectedItem = this.RHAMinMax.MinValue;
                    this.RHAMaxSelectedItem = this.RHAMinMax.MaxValue;
                    break;
                case "BBR":
                    this.BBRMinSelectedItem = this.BBRMinMax.MinValue;
                    this.BBRMaxSelectedItem = this.BBRMinMax.MaxValue;
                    break;
                case "RetailPrice":
                    // PriceMinMax is only set when SetUpRangeSliders took its price branch or
                    // PopPriceFilter re-fetched the bounds.
                    this.PriceMinSelectedItem = this.PriceMinMax.MinValue;
                    this.PriceMaxSelectedItem = this.PriceMinMax.MaxValue;
                    break;
            }
        }
        #endregion
        #endregion

        /// <summary>
        /// The Filter Object for Filter View Model.
        /// </summary>
        public Filter Filter
        {
            get
            {
                return this.filter;
            }
            set
            {
                // Every Pop and FindAndSet method reads this through FilterItems, so replacing it
                // retargets all later edits to the new Filter.
                this.filter = value;
                this.OnPropertyChanged("Filter");
            }
        }


        #region CompanyFilter

        public SelectMultipleFilterItem CompanyFilter
        {
            get
            {
                return this.companyFilter;
            }
            set
            {
                this.companyFilter = value;
                this.OnPropertyChanged("CompanyFilter");
            }
        }

        public string CompanyFilterSelectionDisplay
        {
            get
            {
                return this.companyFilterSelectionDisplay;
            }
            set
            {
                // The field is stored before the check runs because
                // CheckAndRemoveICCIfDORRORANotIncluded reads the backing field. Every assignment
                // re-runs that check, including one made with unchanged text from
                // PopCompanyFilterDisplay during each PopFilters.
                this.companyFilterSelectionDisplay = value;
                this.CheckAndRemoveICCIfDORRORANotIncluded();
                this.OnPropertyChanged("CompanyFilterSelectionDisplay");
            }
        }

        public void CheckAndRemoveICCIfDORRORANotIncluded()
        {
            // Looks for the ICC index trait before changing anything. Its presence, together with
            // whether the company selection includes "DORRORA", picks one of three branches.
            SelectionItem companyIccTraitItem = (SelectionItem)(IndexFilter?.SelectionItems?.Where(item => ((IndexSelectionItem)item).Trait.Code == "ICC").FirstOrDefault());
            // Captures the current index selection before the list is changed, so it can be
            // restored by trait code after a rebuild. These casts require every index choice to be
            // an IndexSelectionItem.
            IndexSelectionItem currentIndexSelectionItem = new IndexSelectionItem { DisplayText = ((IndexSelectionItem)IndexFilter?.SelectedItem)?.DisplayText, Trait = ((IndexSelectionItem)IndexFilter?.SelectedItem)?.Trait };
            // ICC is listed but the company selection no longer includes "DORRORA": drop ICC and
            // put the region back to the settings default.
            if (companyIccTraitItem != null && this.companyFilterSelectionDisplay?.ToUpper().Contains("DORRORA".ToUpper()) == false)
            {
                
                // Removes the ICC choice object itself from the index list. If it was the current
                // selection, the restore step below finds no match and the breed default applies
                // instead.
                this.IndexFilter?.SelectionItems.Remove(companyIccTraitItem);
                this.OnPropertyChanged("IndexFilter");
                // For this name, RemoveFilter does not delete the item. It resets the region
                // selection asynchronously, so the reset may land after this method returns.
                this.RemoveFilter("MarketingList");
                this.IsMarketingListVisible = false;
            }
            else if(companyIccTraitItem == null && this.companyFilterSelectionDisplay?.ToUpper().Contains("DORRORA".ToUpper()) == true)
            {
                this.IndexFilter?.SelectionItems.Clear();
                this.OnPropertyChanged("IndexFilter");

                this.BreedFilterSelection.Breed.Traits.ForEach((trait) =>
                {
                    this.IndexFilter?.SelectionItems.Add(new IndexSelectionItem
                    {
                        DisplayText = trait?.DisplayName ?? trait.Name,
                        Trait = trait
                    });
                });

                this.OnPropertyChanged("IndexFilter");

                this.PopMarketingListFilter();
                this.IsMarketingListVisible = false;
            }
            else if (this.companyFilterSelectionDisplay?.ToUpper().Contains("DORRORA".ToUpper()) == false)
            {
                this.RemoveFilter("MarketingList");
                this.IsMarketingListVisible = false;
            }

            //Set the IndexFilterSelection properly when re-creating the list
            this.IndexFilter.SelectedItem = this.IndexFilter?.SelectionItems?.Where(item => ((IndexSelectionItem)item).Trait.Code == currentIndexSelectionItem.Trait?.Code).FirstOrDefault();
            // Going through the property flags IndexFilter.DidChange whenever the reference
            // differs from the previous selection.
            this.IndexFilterSelection = this.IndexFilter.SelectedItem;

            this.FindAndSetIndexFilterItem();
        }

        /// <summary>
        /// PopCompanyFilter populates the Company Filter.
        /// </summary>
        public void PopCompanyFilter()
        {
            // Contains of FirstOrDefault is true only when an item named "Company" exists. The
            // company item is never created here, so without one, CompanyFilter and its display
            // text keep their earlier values.
            if (this.Filter.FilterItems.Contains(this.Filter.FilterItems.Where(c => c.Name == "Company").FirstOrDefault()))
            {
                SelectMultipleFilterItem company = this.Filter.FilterItems.Where(c => c.Name == "Company").FirstOrDefault() as SelectMultipleFilterItem;
                List<string> selectedItems = company != null ? (from item in company.Items where item.IsSelected select item.Text).ToList<string>() : new List<string>();

                // Tags the item with its own group, unlike the items created in this class, which
                // all use "General".
                company.FilterOptionGroup = "Company";
                this.CompanyFilter = company;
                // Setting the display text also triggers the ICC and region rules through the
                // property setter.
                this.PopCompanyFilterDisplay();
            }
        }

        private void PopCompanyFilterDisplay()
        {
            SelectMultipleFilterItem company = this.Filter.FilterItems.Where(c => c.Name == "Company").FirstOrDefault() as SelectMultipleFilterItem;
            List<string> selectedItems = company != null ? (from item in company.Items where item.IsSelected select item.Text).ToList<string>() : new List<string>();
            // Joins the Text of the selected items, for example two selected items "A" and "B"
            // give "A, B". With none selected, it shows the translated "MakeSelection" text.
            this.CompanyFilterSelectionDisplay = selectedItems.Count > 0 ? string.Join(", ", selectedItems) : TranslationHelper.Translate("MakeSelection");
        }
        #endregion

        #region BreedFilter
        public SelectOneFilterItem BreedFilter
        {
            get
            {
                return this.breedFilter;
            }
            set
            {
                this.breedFilter = value;
                this.OnPropertyChanged("BreedFilter");
            }
        }

        public BreedSelectionItem BreedFilterSelection
        {
            get
            {
                return this.breedFilterSelection;
            }
            set
            {
                // The previous item's DisplayText is read without a null check, so breedFilter,
                // its current SelectedItem and the new value must all be non-null. Changes are
                // detected by display text, not by reference.
                SelectionItem previousSelectedItem = this.breedFilter.SelectedItem;
                this.breedFilterSelection = value;
                this.breedFilter.SelectedItem = value;

                if (previousSelectedItem.DisplayText != value.DisplayText)
                {
                    this.didBreedChange = true;
                    // The reset is async void and awaits the loading screen first, so this setter
                    // can raise its notification before the reset has finished rebuilding the
                    // filters.
                    this.ResetFiltersOnBreedChange(value);
                }

                this.OnPropertyChanged("BreedFilterSelection");
            }
        }

        /// <summary>
        /// FindAndSetBreedFilterItem finds and sets the Breed Filter and the Breed Selection based on the previous value.
        /// </summary>
        public void FindAndSetBreedFilterItem()
        {
            if (this.FilterContainsFilterOption("Breed"))
            {
                // Assigning the item's own SelectedItem back through the property gives equal
                // display texts, so no breed-change reset is triggered during population.
                this.BreedFilter = this.Filter.FilterItems.Where(c => c.Name == "Breed").FirstOrDefault() as SelectOneFilterItem;
                this.BreedFilterSelection = this.BreedFilter.SelectedItem as BreedSelectionItem;
                this.OnPropertyChanged("BreedFilterSelection");
            }
        }

        public void PopBreedFilter()
        {
            // Only the creation path builds the index list. When the breed item already exists,
            // the index item is left as stored, and SetFiltersBasedOnBreed binds it later in
            // PopFilters.
            if (!this.FilterContainsFilterOption("Breed"))
            {
                SelectOneFilterItem newBreedFilterItem = new SelectOneFilterItem();
                newBreedFilterItem.DisplayName = "Breed";
                newBreedFilterItem.Name = "Breed";
                newBreedFilterItem.FilterOptionGroup = "General";

                // One choice per breed returned by Breed.GetBreeds(), each carrying its Breed so
                // that Breed.Traits and Breed.Code can be read later.
                Breed.GetBreeds().ForEach(breed => newBreedFilterItem.SelectionItems.Add(new BreedSelectionItem { DisplayText = breed.Name, Breed = breed }));

                this.Filter.FilterItems.Add(newBreedFilterItem);
                // The item is added and preselected before FindAndSetBreedFilterItem runs, so the
                // setter sees the same previous and new display text and does not fire a reset.
                newBreedFilterItem.SelectedItem = newBreedFilterItem.SelectionItems.FirstOrDefault(breed => breed.DisplayText != null);

                this.FindAndSetBreedFilterItem();
                // PopIndexFilter reads BreedFilterSelection.Breed.Traits, so it must come after
                // the breed selection has been bound.
                this.PopIndexFilter();
            }
            else
            {
                this.FindAndSetBreedFilterItem();
            }
        }
        #endregion

        #region IndexFilter
        public SelectOneFilterItem IndexFilter
        {
            get
            {
                return this.indexFilter;
            }
            set
            {
                this.indexFilter = value;
                this.OnPropertyChanged("IndexFilter");
            }
        }

        public SelectionItem IndexFilterSelection
        {
            get
            {
                return this.indexFilterSelection;
            }
            set
            {
                // Assigning a different reference, including the first assignment from null, marks
                // the index item as changed. Both IndexFilter and the indexFilter field must be
                // non-null.
                if (this.indexFilterSelection != value)
                {
                    this.IndexFilter.DidChange = true;
                }

                this.indexFilterSelection = value;
                this.indexFilter.SelectedItem = value;
                this.OnPropertyChanged("IndexFilterSelection");
            }
        }

        private void FindAndSetIndexFilterItem()
        {
            // Yields null when the Filter has no "Index" item. The default branch then does
            // nothing, because SetDefaultIndexesBasedOnBreed checks IndexFilter for null.
            this.IndexFilter = this.Filter.FilterItems.Where(c => c.Name == "Index").FirstOrDefault() as SelectOneFilterItem;

            if (this.IndexFilter?.SelectedItem?.DisplayText != null)
            {
                this.IndexFilterSelection = this.IndexFilter.SelectedItem;
            }
            else
            {
                // A selection whose DisplayText is null counts as no selection, so it is replaced
                // by the breed default.
                this.SetDefaultIndexesBasedOnBreed(this.breedFilterSelection);
            }

            this.OnPropertyChanged("IndexFilter");
            this.OnPropertyChanged("IndexFilterSelection");
        }

        public void PopIndexFilter()
        {
            // The new item gets no selection here. SetFiltersBasedOnBreed later calls
            // FindAndSetIndexFilterItem, which fills in the breed default.
            if (!this.FilterContainsFilterOption("Index"))
            {
                SelectOneFilterItem selectOneFilter = new SelectOneFilterItem();
                selectOneFilter.DisplayName = "Index";
                selectOneFilter.Name = "Index";
                selectOneFilter.FilterOptionGroup = "General";

                //Find traits for the current breed selection
                this.BreedFilterSelection.Breed.Traits.ForEach((trait) =>
                {
                    // DisplayText falls back to the trait's Name when its DisplayName is null.
                    selectOneFilter.SelectionItems.Add(new IndexSelectionItem
                    {
                        DisplayText = trait?.DisplayName ?? trait.Name,
                        Trait = trait
                    });
                });

                this.Filter.FilterItems.Add(selectOneFilter);
                this.IndexFilter = selectOneFilter;
            }
            else
            {
                this.IndexFilter = this.Filter.FilterItems.Where(c => c.Name == "Index").FirstOrDefault() as SelectOneFilterItem;
                this.FindAndSetIndexFilterItem();
            }
        }

        public void SetDefaultIndexesBasedOnBreed(BreedSelectionItem selectedBreed)
        {
            if (this.IndexFilter != null)
            {
                // A null selectedBreed or an unlisted code leaves the selection unchanged. A
                // listed code whose label is not found sets the selection to null. "HO" needs an
                // exact "TPI" match, while the other codes match a substring; for example, "JE"
                // takes the first choice whose text contains "JPI".
                switch (selectedBreed?.Breed.Code)
                {
                    case "HO":
                        this.IndexFilterSelection = this.IndexFilter?.SelectionItems.Where(item => item.DisplayText == "TPI").FirstOrDefault();
                        break;
                    case "JE":
                        this.IndexFilterSelection = this.IndexFilter?.SelectionItems.Where(item => item.DisplayText.Contains("JPI")).FirstOrDefault();
                        break;
                    case "BS":
                        this.IndexFilterSelection = this.IndexFilter?.SelectionItems.Where(item => item.DisplayText.Contains("PPR")).FirstOrDefault();
                        break;
                    case "GU":
                        this.IndexFilterSelection = this.IndexFilter?.SelectionItems.Where(item => item.DisplayText.Contains("PTI")).FirstOrDefault();
                        break;
                    case "AY":
                        this.IndexFilterSelection = this.IndexFilter?.SelectionItems.Where(item => item.DisplayText.Contains("PTI")).FirstOrDefault();
                        break;
                    case "MS":
                        this.IndexFilterSelection = this.IndexFilter?.SelectionItems.Where(item => item.DisplayText.Contains("PPR")).FirstOrDefault();
                        break;
                    case "XD":
                        this.IndexFilterSelection = this.IndexFilter?.SelectionItems.Where(item => item.DisplayText.Contains("URPI")).FirstOrDefault();
                        break;
                }
            }
        }

        #endregion

        #region MarketingListFilter

        public SelectOneFilterItem MarketingListFilter
        {
            get
            {
                return this.marketingListFilter;
            }
            set
            {
                this.marketingListFilter = value;
                this.OnPropertyChanged("MarketingListFilter");
            }
        }

        public SelectionItem MarketingListFilterSelection
        {
            get
            {
                return this.marketingListFilterSelection;
            }
            set
            {
                // Unlike the breed setter, this one tolerates a null previous or new selection,
                // but marketingListFilter itself must already be set. Example: on first binding,
                // the item's SelectedItem is null and the new value is a real region, so the texts
                // differ and the price range is refreshed.
                SelectionItem previousSelectedItem = this.marketingListFilter.SelectedItem;
                this.marketingListFilterSelection = value;
                this.marketingListFilter.SelectedItem = value;

                if (previousSelectedItem?.DisplayText != value?.DisplayText)
                {
                    this.didMarketingListChange = true;
                    this.ResetFiltersOnMarketingListChange();
                }

                // Runs on every assignment, even an unchanged one, and may force the VIP selection
                // back to "IncludeVIP" when the chosen region does not show VIP bulls.
                this.SetVIPVisibility();
                this.OnPropertyChanged("MarketingListFilterSelection");
                this.OnPropertyChanged("MarketingListFilter");
                this.OnPropertyChanged("IsMarketingListRemoveVisible");
            }
        }

        public bool IsMarketingListVisible
        {
            get
            {
                return this.isMarketingListVisible;
            }
            set
            {
                this.isMarketingListVisible = value;
                this.OnPropertyChanged("IsMarketingListVisible");
                this.OnPropertyChanged("IsMarketingListRemoveVisible");
            }
        }

        public bool IsMarketingListEnabled
        {
            get
            {
                return this.isMarketingListEnabled;
            }
            set
            {
                this.isMarketingListEnabled = value;
                this.OnPropertyChanged("IsMarketingListEnabled");
                this.OnPropertyChanged("IsMarketingListRemoveVisible");
            }
        }

        public bool IsMarketingListRemoveVisible
        {
            get
            {
                // Shows the remove button only when the region row is visible and the chosen
                // list's Id differs from the one in settings. The cast requires the selected
                // choice to be a MarketingListSelectionItem or null, and a null selection yields a
                // null Id.
                bool verifiedNotNull = this.IsMarketingListVisible && ((MarketingListSelectionItem)this.MarketingListFilter?.SelectedItem)?.MarketingList?.Id != SettingsHelper.MarketingList;
                if (verifiedNotNull)
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// PopMarketingListFilter populates the MarketingListFilter.
        /// </summary>
        public void PopMarketingListFilter()
        {
            // The region filter is offered only when the company selection text contains
            // "DORRORA". Otherwise nothing is created and the visibility flag is left as is.
            if(this.companyFilterSelectionDisplay?.ToUpper().Contains("DORRORA".ToUpper()) == true)
            {
                // CreateAndAddNewMarketingListFilterItem is async void and awaits the repository
                // before adding the item. This method can therefore set the visible flag, and
                // return, before the region item exists in the Filter.
                if (!this.FilterContainsFilterOption("MarketingList"))
                {
                    this.CreateAndAddNewMarketingListFilterItem();
                }
                else
                {
                    this.FindAndSetMarketingListFilterItem();
                }

                this.IsMarketingListVisible = true;
            }
        }

        #endregion

        #region GenomicVersusDaughterProvenFilter

        public SelectOneFilterItem GenomicVersusDaughterProvenFilter
        {
            get
            {
                return this.genomicVersusDaughterProvenFilter;
            }
            set
            {
                this.genomicVersusDaughterProvenFilter = value;
                this.OnPropertyChanged("GenomicVersusDaughterProvenFilter");
            }
        }

        public SelectionItem GenomicVersusDaughterProvenFilterSelection
        {
            get
            {
                return this.genomicVersusDaughterProvenFilterSelection;
            }
            set
            {
                // The item field must be assigned first, since the value is written straight into
                // its SelectedItem.
                this.genomicVersusDaughterProvenFilterSelection = value;
                this.genomicVersusDaughterProvenFilter.SelectedItem = value;
                this.OnPropertyChanged("GenomicVersusDaughterProvenFilterSelection");
                this.OnPropertyChanged("IsGenomicVersusDaughterProvenRemoveVisible");
            }
        }

        public bool IsGenomicVersusDaughterProvenFilterVisible
        {
            get
            {
                return this.isGenomicVersusDaughterProvenFilterVisible;
            }
            set
            {
                this.isGenomicVersusDaughterProvenFilterVisible = value;
                this.OnPropertyChanged("IsGenomicVersusDaughterProvenFilterVisible");
            }
        }

        public bool IsGenomicVersusDaughterProvenRemoveVisible
        {
            get
            {
                // Requires both the row to be visible and the item to report IsFilterActive as
                // exactly true; a null item gives false.
                bool verifiedNotNull = this.IsGenomicVersusDaughterProvenFilterVisible && this.GenomicVersusDaughterProvenFilter?.IsFilterActive == true;
                if (verifiedNotNull)
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// PopGenomicVersusDaughterProvenFilter populates the GenomicVersusDaughterProvenFilter.
        /// </summary>
        public void PopGenomicVersusDaughterProvenFilter()
        {
            // Creation applies the "Both" default, while the existing branch keeps whatever
            // selection the item already holds.
            if (!this.FilterContainsFilterOption("Genomic vs. Daughter Proven"))
            {
                this.CreateAndAddNewGenomicVersusDaughterProvenFilterItem();
            }
            else
            {
                this.FindAndSetGenomicVersusDaughterProvenFilterItem();
            }
        }

        #endregion

        #region BetaCaseinFilter

        public SelectMultipleFilterItem BetaCaseinFilter
        {
            get
            {
                return this.betaCaseinFilter;
            }
            set
            {
                this.betaCaseinFilter = value;
                this.OnPropertyChanged("BetaCaseinFilter");
            }
        }

        public string BetaCaseinFilterSelectionDisplay
        {
            get
            {
                return this.betaCaseinFilterSelectionDisplay;
            }
            set
            {
                this.betaCaseinFilterSelectionDisplay = value;
                this.OnPropertyChanged("BetaCaseinFilterSelectionDisplay");
            }
        }

        public void PopBetaCaseinFilter()
        {
            // A new item gets its choices from FilterableCaseins and only a display refresh. The
            // existing branch also derives IsFilterActive and ShouldFilter from the display text.
            if (!this.Filter.FilterItems.Contains(this.Filter.FilterItems.Where(c => c.Name == "BetaCasein").FirstOrDefault()))
            {
                SelectMultipleFilterItem betaCaseinFilter = new SelectMultipleFilterItem();
                betaCaseinFilter.DisplayName = "BetaCasein";
                betaCaseinFilter.Name = "BetaCasein";
                betaCaseinFilter.Items = FilterableCaseins.PopulateBetaCaseinList();
                betaCaseinFilter.FilterOptionGroup = "General";

                this.Filter.FilterItems.Add(betaCaseinFilter);
                this.BetaCaseinFilter = betaCaseinFilter;
                this.PopBetaCaseinFilterDisplay();
            }
            else
            {
                SelectMultipleFilterItem betaCaseinFilter = this.Filter.FilterItems.Where(c => c.Name == "BetaCasein").FirstOrDefault() as SelectMultipleFilterItem;
                List<string> selectedItems = this.companyFilter != null ? (from item in betaCaseinFilter.Items where item.IsSelected select item.Text).ToList<string>() : new List<string>();
                this.BetaCaseinFilter = betaCaseinFilter;
                this.PopBetaCaseinFilterDisplay();
                // Any selected item makes the display text differ from the translated placeholder,
                // which turns the filter on. No selection means the placeholder is shown, and both
                // flags become false.
                this.BetaCaseinFilter.IsFilterActive = this.BetaCaseinFilterSelectionDisplay != TranslationHelper.Translate("MakeSelection") ? true : false;
                this.BetaCaseinFilter.ShouldFilter = this.BetaCaseinFilterSelectionDisplay != TranslationHelper.Translate("MakeSelection") ? true : false;
            }
        }

        private void PopBetaCaseinFilterDisplay()
        {
            SelectMultipleFilterItem betaCasein = this.Filter.FilterItems.Where(c => c.Name == "BetaCasein").FirstOrDefault() as SelectMultipleFilterItem;
            List<string> selectedItems = betaCasein != null ? (from item in betaCasein.Items where item.IsSelected select item.Text).ToList<string>() : new List<string>();
            this.BetaCaseinFilterSelectionDisplay = selectedItems.Count > 0 ? string.Join(", ", selectedItems) : TranslationHelper.Translate("MakeSelection");
        }

        public void ResetBetaCaseinFilter()
        {
            // Every element must be a MultipleSelectionItem for this cast to succeed. With all
            // items cleared, the display falls back to the placeholder, so both flags are always
            // false after a reset.
            foreach (MultipleSelectionItem item in this.BetaCaseinFilter.Items)
            {
                item.IsSelected = false;
            }

            this.PopBetaCaseinFilterDisplay();
            this.BetaCaseinFilter.IsFilterActive = this.BetaCaseinFilterSelectionDisplay != TranslationHelper.Translate("MakeSelection") ? true : false;
            this.BetaCaseinFilter.ShouldFilter = this.BetaCaseinFilterSelectionDisplay != TranslationHelper.Translate("MakeSelection") ? true : false;
        }
        #endregion

        #region KappaCaseinFilter

        public SelectMultipleFilterItem KappaCaseinFilter
        {
            get
            {
                return this.kappaCaseinFilter;
            }
            set
            {
                this.kappaCaseinFilter = value;
                this.OnPropertyChanged("KappaCaseinFilter");
            }
        }

        public string KappaCaseinFilterSelectionDisplay
        {
            get
            {
                return this.kappaCaseinFilterSelectionDisplay;
            }
            set
            {
                this.kappaCaseinFilterSelectionDisplay = value;
                this.OnPropertyChanged("KappaCaseinFilterSelectionDisplay");
            }
        }

        public void PopKappaCaseinFilter()
        {
            // Same structure as PopBetaCaseinFilter, using the kappa list and the "KappaCasein"
            // name.
            if (!this.Filter.FilterItems.Contains(this.Filter.FilterItems.Where(c => c.Name == "KappaCasein").FirstOrDefault()))
            {
                SelectMultipleFilterItem kappaCasein = new SelectMultipleFilterItem();
                kappaCasein.DisplayName = "KappaCasein";
                kappaCasein.Name = "KappaCasein";
                kappaCasein.FilterOptionGroup = "General";
                kappaCasein.Items = FilterableCaseins.PopulateKappaCaseinList();

                this.Filter.FilterItems.Add(kappaCasein);
                this.KappaCaseinFilter = kappaCasein;
                this.PopKappaCaseinFilterDisplay();
            }
            else
            {
                SelectMultipleFilterItem kappaCasein = this.Filter.FilterItems.Where(c => c.Name == "KappaCasein").FirstOrDefault() as SelectMultipleFilterItem;
                List<string> selectedItems = this.companyFilter != null ? (from item in kappaCasein.Items where item.IsSelected select item.Text).ToList<string>() : new List<string>();
                this.KappaCaseinFilter = kappaCasein;
                this.PopKappaCaseinFilterDisplay();
                this.KappaCaseinFilter.IsFilterActive = this.KappaCaseinFilterSelectionDisplay != TranslationHelper.Translate("MakeSelection") ? true : false;
                this.KappaCaseinFilter.ShouldFilter = this.KappaCaseinFilterSelectionDisplay != TranslationHelper.Translate("MakeSelection") ? true : false;
            }
        }

        private void PopKappaCaseinFilterDisplay()
        {
            SelectMultipleFilterItem kappaCasein = this.Filter.FilterItems.Where(c => c.Name == "KappaCasein").FirstOrDefault() as SelectMultipleFilterItem;
            List<string> selectedItems = kappaCasein != null ? (from item in kappaCasein.Items where item.IsSelected select item.Text).ToList<string>() : new List<string>();
            this.KappaCaseinFilterSelectionDisplay = selectedItems.Count > 0 ? string.Join(", ", selectedItems) : TranslationHelper.Translate("MakeSelection");
        }

        public void ResetKappaCaseinFilter()
        {
            // After clearing, the placeholder text turns both flags off, as in the beta casein
            // reset.
            foreach (MultipleSelectionItem item in this.KappaCaseinFilter.Items)
            {
                item.IsSelected = false;
            }

            this.PopKappaCaseinFilterDisplay();
            this.KappaCaseinFilter.IsFilterActive = this.KappaCaseinFilterSelectionDisplay != TranslationHelper.Translate("MakeSelection") ? true : false;
            this.KappaCaseinFilter.ShouldFilter = this.KappaCaseinFilterSelectionDisplay != TranslationHelper.Translate("MakeSelection") ? true : false;
        }
        #endregion

        #region PolledNotPolledFilter

        public SelectOneFilterItem PolledNotPolledFilter
        {
            get
            {
                return this.polledNotPolledFilter;
            }
            set
            {
                this.polledNotPolledFilter = value;
                this.OnPropertyChanged("PolledNotPolledFilter");
            }
        }

        public SelectionItem PolledNotPolledFilterSelection
        {
            get
            {
                return this.polledNotPolledFilterSelection;
            }
            set
            {
                // The polledNotPolledFilter field must be set before this runs, because the value
                // is written into its SelectedItem.
                this.polledNotPolledFilterSelection = value;
                this.polledNotPolledFilter.SelectedItem = value;
                this.OnPropertyChanged("PolledNotPolledFilterSelection");
                this.OnPropertyChanged("IsPolledNotPolledRemoveVisible");
            }
        }

        public bool IsPolledNotPolledRemoveVisible
        {
            get
            {
                // Unlike the red-carrier and genomic filters, this filter has no visibility flag,
                // so only the item's IsFilterActive decides; a null item gives false.
                bool verifiedNotNull = this.PolledNotPolledFilter?.IsFilterActive ?? false;
                if (verifiedNotNull)
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// PopPolledNotPolledFilter populates the PolledNotPolledFilter.
        /// </summary>
        public void PopPolledNotPolledFilter()
        {
            // The existing branch copies the stored selection as it is, even when it is null.
            if (!this.FilterContainsFilterOption("PolledNotPolled"))
            {
                this.CreateAndAddNewPolledNotPolledFilterItem();
            }
            else
            {
                this.FindAndSetPolledNotPolledFilterItem();
            }
        }

        #endregion

        #region RedRedCarrier

        public SelectOneFilterItem RedRedCarrierFilter
        {
            get
            {
                return this.redRedCarrierFilter;
            }
            set
            {
                this.redRedCarrierFilter = value;
                this.OnPropertyChanged("RedRedCarrierFilter");
            }
        }

        public SelectionItem RedRedCarrierFilterSelection
        {
            get
            {
                return this.redRedCarrierFilterSelection;
            }
            set
            {
                // Raises notifications for the item as well as the selection, so bindings on the
                // item's SelectedItem refresh too.
                this.redRedCarrierFilterSelection = value;
                this.redRedCarrierFilter.SelectedItem = value;
                this.OnPropertyChanged("RedRedCarrierFilterSelection");
                this.OnPropertyChanged("RedRedCarrierFilter");
                this.OnPropertyChanged("IsRedRedCarrierRemoveVisible");
            }
        }

        public bool IsRedRedCarrierVisible
        {
            get
            {
                return this.isRedRedCarrierVisible;
            }
            set
            {
                this.isRedRedCarrierVisible = value;
                this.OnPropertyChanged("IsRedRedCarrierVisible");
            }
        }

        public bool IsRedRedCarrierRemoveVisible
        {
            get
            {
                // Requires both the visibility flag and an active item.
                bool verifiedNotNull = this.IsRedRedCarrierVisible && this.RedRedCarrierFilter?.IsFilterActive == true;
                if (verifiedNotNull)
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// PopRedRedCarrierFilter populates the RedRedCarrierFilter.
        /// </summary>
        public void PopRedRedCarrierFilter()
        {
            // Creation goes through FindAndSetRedRedCarrierFilterItem, which falls back to "Both"
            // when no selection is stored.
            if (!this.FilterContainsFilterOption("RedRedCarrier"))
            {
                this.CreateAndAddNewRedRedCarrierFilterItem();
            }
            else
            {
                this.FindAndSetRedRedCarrierFilterItem();
            }
        }
        #endregion

        #region RHAFilter

        public BullTraitMinMax RHAMinMax
        {
            get
            {
                return this.rHAMinMax;
            }
            set
            {
                this.rHAMinMax = value;
                this.OnPropertyChanged("RHAMinMax");
            }
        }

        public bool IsRHAVisible
        {
            get
            {
                return this.isRHAVisible;
            }
            set
            {
                this.isRHAVisible = value;
                this.OnPropertyChanged("IsRHAVisible");
                this.OnPropertyChanged("IsRHARemoveVisible");
            }
        }

        public bool IsRHARemoveVisible
        {
            get
            {
                bool verifiedNotNull = this.IsRHAVisible && this.RHAFilter?.IsFilterActive == true;
                if (verifiedNotNull)
                {
                    return true;
                }

                return false;
            }
        }

        public SelectMinMaxFilterItem RHAFilter
        {
            get
            {
                return this.rHAfilter;
            }
            set
            {
                this.rHAfilter = value;
                this.OnPropertyChanged("RHAFilter");
            }
        }

        public double RHAMinSelectedItem
        {
            get
            {
                return this.rHAMinSelectedItem;
            }
            set
            {
                // The slider item decides the stored value: whatever
                // CheckAndSetFilterReturnSelectedMinValue returns is kept. Before an item exists,
                // the raw value is kept instead.
                this.rHAMinSelectedItem = this.RHAFilter?.CheckAndSetFilterReturnSelectedMinValue(value) ?? value;
                this.OnPropertyChanged("RHAMinSelectedItem");
                this.OnPropertyChanged("IsRHARemoveVisible");
            }
        }

        public double RHAMaxSelectedItem
        {
            get
            {
                return this.rHAMaxSelectedItem;
            }
            set
            {
                // Same pass-through as the min setter, using the item's max check.
                this.rHAMaxSelectedItem = this.RHAFilter?.CheckAndSetFilterReturnSelectedMaxValue(value) ?? value;
                this.OnPropertyChanged("RHAMaxSelectedItem");
                this.OnPropertyChanged("IsRHARemoveVisible");
            }
        }

        public void PopRHAFilter()
        {
            // When absent, this configures the object already held in RHAFilter (built by
            // SetUpRangeSliders or an earlier create) rather than a new one, so RHAFilter must be
            // non-null. The existing branch swaps RHAFilter for the instance stored in the Filter.
            if (!this.FilterContainsFilterOption("RHA%"))
            {
                this.RHAFilter.DisplayName = TranslationHelper.Translate("RHAPercentage");
                this.RHAFilter.Name = "RHA%";
                this.RHAFilter.MappingName = "RHA";
                // Limits and selections both come from the cached RHAMinMax, so a new item starts
                // at the full range.
                this.RHAFilter.MinimumDoubleValue = this.RHAMinMax.MinValue;
                this.RHAFilter.MaximumDoubleValue = this.RHAMinMax.MaxValue;
                this.RHAFilter.SelectedMinItem = this.RHAMinMax.MinValue;
                this.RHAFilter.SelectedMaxItem = this.RHAMinMax.MaxValue;
                this.RHAFilter.FilterOptionGroup = "General";
                this.Filter.FilterItems.Add(this.RHAFilter);

                this.OnPropertyChanged("RHAFilter");
                this.SetRHAFilterValues();
            }
            else
            {
                this.RHAFilter = this.Filter.FilterItems.Where(c => c.Name == "RHA%").FirstOrDefault() as SelectMinMaxFilterItem;

                this.OnPropertyChanged("RHAFilter");
                this.SetRHAFilterValues();
            }
        }

        private void SetRHAFilterValues()
        {
            // Pushes the item's stored selection back through the setters. This keeps the view
            // model's values and the item in agreement after either branch of PopRHAFilter.
            this.RHAMinSelectedItem = this.RHAFilter.SelectedMinItem;
            this.RHAMaxSelectedItem = this.RHAFilter.SelectedMaxItem;
        }
        #endregion

        #region BBRFilter

        public BullTraitMinMax BBRMinMax
        {
            get
            {
                return this.bBRMinMax;
            }
            set
            {
                this.bBRMinMax = value;
                this.OnPropertyChanged("BBRMinMax");
            }
        }

        public bool IsBBRVisible
        {
            get
            {
                return this.isBBRVisible;
            }
            set
            {
                this.isBBRVisible = value;
                this.OnPropertyChanged("IsBBRVisible");
                this.OnPropertyChanged("IsBBRRemoveVisible");
            }
        }

        public bool IsBBRRemoveVisible
        {
            get
            {
                bool verifiedNotNull = this.IsBBRVisible && this.BBRFilter?.IsFilterActive == true;
                if (verifiedNotNull)
                {
                    return true;
                }

                return false;
            }
        }

        public SelectMinMaxFilterItem BBRFilter
        {
            get
            {
                return this.bBRfilter;
            }
            set
            {
                this.bBRfilter = value;
                this.OnPropertyChanged("BBRFilter");
            }
        }

        public double BBRMinSelectedItem
        {
            get
            {
                return this.bBRMinSelectedItem;
            }
            set
            {
                // Same pass-through as the RHA setters; the remove-button notification is raised
                // first here.
                this.bBRMinSelectedItem = this.BBRFilter?.CheckAndSetFilterReturnSelectedMinValue(value) ?? value;
                this.OnPropertyChanged("IsBBRRemoveVisible");
                this.OnPropertyChanged("BBRMinSelectedItem");
            }
        }

        public double BBRMaxSelectedItem
        {
            get
            {
                return this.bBRMaxSelectedItem;
            }
            set
            {
                this.bBRMaxSelectedItem = this.BBRFilter?.CheckAndSetFilterReturnSelectedMaxValue(value) ?? value;
                this.OnPropertyChanged("IsBBRRemoveVisible");
                this.OnPropertyChanged("BBRMaxSelectedItem");
            }
        }

        public void PopBBRFilter()
        {
            // Mirrors PopRHAFilter, using the BBR bounds and name; the BBRFilter object must
            // already exist.
            if (!this.FilterContainsFilterOption("BBR"))
            {
                this.BBRFilter.DisplayName = TranslationHelper.Translate("BBR");
                this.BBRFilter.Name = "BBR";
                this.BBRFilter.MappingName = "BBR";
                this.BBRFilter.MinimumDoubleValue = this.BBRMinMax.MinValue;
                this.BBRFilter.MaximumDoubleValue = this.BBRMinMax.MaxValue;
                this.BBRFilter.SelectedMinItem = this.BBRMinMax.MinValue;
                this.BBRFilter.SelectedMaxItem = this.BBRMinMax.MaxValue;
                this.BBRFilter.FilterOptionGroup = "General";
                this.Filter.FilterItems.Add(this.BBRFilter);

                this.OnPropertyChanged("BBRFilter");
                this.SetBBRFilterValues();
            }
            else
            {
                this.BBRFilter = this.Filter.FilterItems.Where(c => c.Name == "BBR").FirstOrDefault() as SelectMinMaxFilterItem;

                this.OnPropertyChanged("BBRFilter");
                this.SetBBRFilterValues();
            }
        }

        private void SetBBRFilterValues()
        {
            // Copies the item's stored selection into the view model's properties, which routes it
            // back through the item's checks.
            this.BBRMinSelectedItem = this.BBRFilter.SelectedMinItem;
            this.BBRMaxSelectedItem = this.BBRFilter.SelectedMaxItem;
        }
        #endregion

        #region PriceFilter

        public BullTraitMinMax PriceMinMax
        {
            get
            {
                return this.priceMinMax;
            }
            set
            {
                this.priceMinMax = value;
                this.OnPropertyChanged("PriceMinMax");
            }
        }

        public bool IsPriceVisible
        {
            get
            {
                return this.isPriceVisible;
            }
            set
            {
                this.isPriceVisible = value;
                this.OnPropertyChanged("IsPriceVisible");
                this.OnPropertyChanged("IsPriceRemoveVisible");
            }
        }

        public bool IsPriceRemoveVisible
        {
            get
            {
                bool verifiedNotNull = this.IsPriceVisible && this.PriceFilter?.IsFilterActive == true;
                if (verifiedNotNull)
                {
                    return true;
                }

                return false;
            }
        }

        public SelectMinMaxFilterItem PriceFilter
        {
            get
            {
                return this.pricefilter;
            }
            set
            {
                this.pricefilter = value;
                this.OnPropertyChanged("PriceFilter");
            }
        }

        public double PriceMinSelectedItem
        {
            get
            {
                return this.priceMinSelectedItem;
            }
            set
            {
                // PriceFilter is only created when SetUpRangeSliders took its price branch; until
                // then, the raw value is stored.
                this.priceMinSelectedItem = this.PriceFilter?.CheckAndSetFilterReturnSelectedMinValue(value) ?? value;
                this.OnPropertyChanged("IsPriceRemoveVisible");
                this.OnPropertyChanged("PriceMinSelectedItem");
            }
        }

        public double PriceMaxSelectedItem
        {
            get
            {
                return this.priceMaxSelectedItem;
            }
            set
            {
                this.priceMaxSelectedItem = this.PriceFilter?.CheckAndSetFilterReturnSelectedMaxValue(value) ?? value;
                this.OnPropertyChanged("IsPriceRemoveVisible");
                this.OnPropertyChanged("PriceMaxSelectedItem");
            }
        }

        public void PopPriceFilter()
        {
            // Configures the PriceFilter object created in SetUpRangeSliders, so it must be
            // non-null. When no region is selected, neither mapping branch runs and MappingName
            // keeps its earlier value.
            if (!this.FilterContainsFilterOption("RetailPrice"))
            {
                this.PriceFilter.DisplayName = TranslationHelper.Translate("Price");
                this.PriceFilter.Name = "RetailPrice";
                if (this.MarketingListFilter?.SelectedItem?.DisplayText != null)
                {
                    this.PriceFilter.MappingName = "FormattedRetailPrice";
                }
                else if (this.MarketingListFilter?.SelectedItem?.DisplayText == "SexedSemenUSDomestic" || this.MarketingListFilter?.SelectedItem?.DisplayText == "SexedSemenInternational")
				{
                    this.PriceFilter.MappingName = "SexSemenPriceCombined";
                }
                this.PriceFilter.MinimumDoubleValue = this.PriceMinMax.MinValue;
                this.PriceFilter.MaximumDoubleValue = this.PriceMinMax.MaxValue;
                this.PriceFilter.SelectedMinItem = this.PriceMinMax.MinValue;
                this.PriceFilter.SelectedMaxItem = this.PriceMinMax.MaxValue;
                this.PriceFilter.FilterOptionGroup = "General";
                this.Filter.FilterItems.Add(this.PriceFilter);


                this.OnPropertyChanged("PriceFilter");
                this.SetPriceFilterValues();
            }
            else
            {
                this.PriceFilter = this.Filter.FilterItems.Where(c => c.Name == "RetailPrice").FirstOrDefault() as SelectMinMaxFilterItem;

                // After a breed or region change, the bounds are re-fetched and both ends reset to
                // the full new range. Example: the user switches breed, didBreedChange is true,
                // and the slider snaps to the new min and max. Otherwise the stored selection is
                // kept.
                if (this.didBreedChange || this.didMarketingListChange)
                {
                    this.PriceMinMax = FilterService.GetMinMax("RetailPrice");
                    this.PriceFilter.MinimumDoubleValue = this.PriceMinMax.MinValue;
                    this.PriceFilter.MaximumDoubleValue = this.PriceMinMax.MaxValue;
                    this.PriceFilter.SelectedMinItem = this.PriceMinMax.MinValue;
                    this.PriceFilter.SelectedMaxItem = this.PriceMinMax.MaxValue;
                    // Both flags are cleared on either path, so one refresh consumes both a breed
                    // change and a region change.
                    this.didBreedChange = false;
                    this.didMarketingListChange = false;
                }
                else
                {
                    this.didBreedChange = false;
                    this.didMarketingListChange = false;
                }

                // Three region labels map prices to FormattedRetailPrice and two sexed-semen
                // labels to SexSemenPriceCombined. Any other label leaves MappingName as it was.
                if (this.MarketingListFilter?.SelectedItem?.DisplayText == "United States" || this.MarketingListFilter?.SelectedItem?.DisplayText == "International" || this.MarketingListFilter?.SelectedItem?.DisplayText == TranslationHelper.Translate("NAABActive"))
                {
                    this.PriceFilter.MappingName = "FormattedRetailPrice";
                }
				else if (this.MarketingListFilter?.SelectedItem?.DisplayText == "SexedSemenUSDomestic" || this.MarketingListFilter?.SelectedItem?.DisplayText == "SexedSemenInternational")
				{
					this.PriceFilter.MappingName = "SexSemenPriceCombined";
				}

                this.OnPropertyChanged("PriceFilter");
                this.SetPriceFilterValues();
            }

            // Rebuilt after either branch, so the row carries the refreshed bounds and selection.
            this.PopPriceFilters();
        }

        public void PopPriceFilters()
        {
            // Reads the backing fields for the selected values. The row exists only while a
            // "RetailPrice" item is in the Filter, and it is passed a trailing 2, where the
            // min-max rows pass 0.
            this.PriceFilters?.Clear();
            if (this.FilterContainsFilterOption("RetailPrice"))
            {
                this.PriceFilters.Add(new Models.Filters.MinMaxFilterViewModel(this.PriceMinMax, this.PriceFilter, this.priceMinSelectedItem, this.priceMaxSelectedItem, 2));
            }
        }

        private void SetPriceFilterValues()
        {
            // Routes the item's stored selection through the price setters so the item and the
            // view model match.
            this.PriceMinSelectedItem = this.PriceFilter.SelectedMinItem;
            this.PriceMaxSelectedItem = this.PriceFilter.SelectedMaxItem;
        }
        #endregion

        #region VIPFilter

        /// <summary>
        /// The VIP Filter Object for General Traits View Model.
        /// </summary>
        public SelectOneFilterItem VIPFilter
        {
            get
            {
                return this.vipFilter;
            }
            set
            {
                this.vipFilter = value;
                this.OnPropertyChanged("VIPFilter");
            }
        }

        public SelectionItem VIPFilterSelection
        {
            get
            {
                return this.vipFilterSelection;
            }
            set
            {
                // The vipFilter field must be set first; the selection is written straight into
                // it.
                this.vipFilterSelection = value;
                this.vipFilter.SelectedItem = value;
                this.OnPropertyChanged("VIPFilterSelection");
                this.OnPropertyChanged("IsVIPRemoveVisible");
            }
        }

        public bool IsVIPRemoveVisible
        {
            get
            {
                // There is no visibility test here; IsVIPVisible only triggers a notification for
                // this property.
                bool verifiedNotNull = this.VIPFilter?.IsFilterActive ?? false;
                if (verifiedNotNull)
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// PopVIPFilter populates the VIP Filter.
        /// </summary>
        public void PopVIPFilter()
        {
            // Both paths end in SetVIPVisibility, which can override the selection based on the
            // current region.
            if (!this.FilterContainsFilterOption("VIP"))
            {
                this.CreateAndAddNewVIPFilterItem();
            }
            else
            {
                this.FindAndSetVIPFilterItem();
            }
        }

        public bool IsVIPVisible
        {
            get
            {
                return this.isVIPVisible;
            }
            set
            {
                // Also refreshes the remove button, whose binding depends on the same screen
                // state.
                this.isVIPVisible = value;
                this.OnPropertyChanged("IsVIPVisible");
                this.OnPropertyChanged("IsVIPRemoveVisible");
            }
        }
        #endregion

        /// <summary>
        /// Order matters. Breed goes first because the index list and the breed-specific filters
        /// read breedFilterSelection. Company goes before the marketing list because
        /// PopMarketingListFilter only acts when the company display text contains "DORRORA".
        /// </summary>
        public void PopFilters()
        {
            // Creates or binds the breed item and, when creating, the index list for that breed.
            this.PopBreedFilter();
            // Also pops the polled filter and binds the index item before applying the load-time
            // breed rules.
            this.SetFiltersBasedOnBreed(this.breedFilterSelection);

            // Setting the company display here re-runs the ICC and region rules.
            this.PopCompanyFilter();

            this.PopMarketingListFilter();

            // The casein filters have no breed dependency; each call rebuilds its display text
            // from the item's IsSelected flags.
            this.PopBetaCaseinFilter();

            this.PopKappaCaseinFilter();

            this.PopVIPFilter();

            // Runs after the breed-specific setup so the slider rows match the items that setup
            // left in the Filter.
            this.PopMinMaxFilters();

            // Non-employees get the price row hidden and no price item. For employees,
            // PopPriceFilter needs the PriceFilter object built by SetUpRangeSliders.
            if (SettingsHelper.IsDorroraEmployee)
            {
                this.IsPriceVisible = true;
                this.PopPriceFilter();
            }
            else
            {
                this.IsPriceVisible = false;
            }
        }

        #region PrivateStringProperties

        /// <summary>
        /// Read-only exposures of the headers translated at construction.
        /// </summary>
        public string GenomicVersusDaughterProvenHeaderString => this.genomicVersusDaughterProvenHeaderString;

        public string PolledNotPolledHeaderString => this.polledNotPolledHeaderString;

        public string RedRedCarrierHeaderString => this.redRedCarrierHeaderString;
        #endregion

        /// <summary>
        /// Builds each slider item before its bounds, so the Min and Max setters can pass their
        /// values through the item. A failure at any step ends setup there, and the sliders not yet
        /// reached stay null.
        /// </summary>
        public async void SetUpRangeSliders()
        {
            try
            {
                this.RHAFilter = new SelectMinMaxFilterItem();
                this.RHAMinMax = FilterService.GetMinMax("RHA%");
                this.RHAMaxSelectedItem = this.RHAMinMax.MaxValue;
                this.RHAMinSelectedItem = this.RHAMinMax.MinValue;

                this.BBRFilter = new SelectMinMaxFilterItem();
                this.BBRMinMax = FilterService.GetMinMax("BBR");
                this.BBRMaxSelectedItem = this.BBRMinMax.MaxValue;
                this.BBRMinSelectedItem = this.BBRMinMax.MinValue;

                // The price slider is created only when the stored user id differs from
                // string.Empty; otherwise PriceFilter stays null.
                if (SettingsHelper.MobileServiceUserId != string.Empty)
                {
                    this.PriceFilter = new SelectMinMaxFilterItem();
                    this.PriceMinMax = FilterService.GetMinMax("RetailPrice");
                    this.PriceMaxSelectedItem = this.PriceMinMax.MaxValue;
                    this.PriceMinSelectedItem = this.PriceMinMax.MinValue;
                }
            }
            catch (Exception ex)
            {
                ex.GetBaseException();
                await Logger.Log("Error In the Setting Up Range Sliders");
            }
        }

        /// <summary>
        /// FilterContainsFilterOption checks to see if the filter contains the option.
        /// </summary>
        /// <param name="filterOptionName">The name os the filter option.</param>
        /// <returns>Whether the filter contains the definition.</returns>
        public bool FilterContainsFilterOption(string filterOptionName)
        {
            // True when some item has this Name. When none does, FirstOrDefault yields null, and
            // Contains(null) is false unless the list holds a null entry. Filter must be non-null.
            return this.Filter.FilterItems.Contains(this.Filter.FilterItems.Where(c => c.Name == filterOptionName).FirstOrDefault());
        }

        /// <summary>
        /// RemoveFilter removes the given filter option from the filter by name.
        /// </summary>
        /// <param name="filterOptionName">The filter option name.</param>
        public async void RemoveFilter(string filterOptionName)
        {
            // Other names remove the first item with that name, or pass null to Remove when none
            // matches. "MarketingList" never deletes its item: it resets the selection to the
            // region saved in settings, after an await, and only when the region filter exists.
            if (filterOptionName != "MarketingList")
            {
                FilterItem filterToRemove = this.Filter.FilterItems.Where(filter => filter.Name == filterOptionName).FirstOrDefault();
                this.Filter.FilterItems.Remove(filterToRemove);
            }
            else
            {
                if (this.marketingListFilter != null)
                {
                    MarketingList settingsML = await AppRepository.Instance.MarketingListRepository.Fetch(SettingsHelper.MarketingList);
                    this.MarketingListFilterSelection = this.MarketingListFilter.SelectionItems.Where(item => item.DisplayText == settingsML.Name).FirstOrDefault();
                }
            }
        }

        #region CreateAndAddNewMethodsAndFindAndSetMethods

        /// <summary>
        /// CreateAndAddNewPolledNotPolledFilterItem creates and adds a new FilterItem to the Filter Collection.
        /// </summary>
        private void CreateAndAddNewPolledNotPolledFilterItem()
        {
            // Reset and default code searches for these DisplayText literals, so they must not
            // change independently.
            SelectOneFilterItem polledNotPolledFilterItem = new SelectOneFilterItem();
            polledNotPolledFilterItem.DisplayName = TranslationHelper.Translate("PolledNotPolled");
            polledNotPolledFilterItem.Name = "PolledNotPolled";
            polledNotPolledFilterItem.SelectionItems = new ObservableCollection<SelectionItem>
            {
               new SelectionItem {DisplayText = "Polled"},
               new SelectionItem {DisplayText = "NotPolled"},
               new SelectionItem {DisplayText = "Both"}
            };
            polledNotPolledFilterItem.FilterOptionGroup = "General";
            polledNotPolledFilterItem.SelectedItem = polledNotPolledFilterItem.SelectionItems.Where(item => item.DisplayText == "Both").FirstOrDefault();
            polledNotPolledFilterItem.ShouldFilter = true;
            this.Filter.FilterItems.Add(polledNotPolledFilterItem);
            // The item must be assigned before the selection, because the selection setter writes
            // into the item.
            this.PolledNotPolledFilter = polledNotPolledFilterItem;
            this.PolledNotPolledFilterSelection = polledNotPolledFilterItem.SelectedItem;
        }

        /// <summary>
        /// FindAndSetPolledNotPolledFilterItem finds the PolledNotPolledFilterItem and sets it's value to the current collections value.
        /// </summary>
        private void FindAndSetPolledNotPolledFilterItem()
        {
            // Assumes the item exists; a missing "PolledNotPolled" item leaves
            // PolledNotPolledFilter null, and the next line then throws.
            this.PolledNotPolledFilter = this.Filter.FilterItems.Where(c => c.Name == "PolledNotPolled").FirstOrDefault() as SelectOneFilterItem;
            this.PolledNotPolledFilterSelection = this.PolledNotPolledFilter.SelectedItem;
            this.OnPropertyChanged("PolledNotPolledFilter");
            this.OnPropertyChanged("PolledNotPolledFilterSelection");
        }

        /// <summary>
        /// CreateAndAddNewVIPFilterItem creates and adds a new FilterItem to the Filter Collection.
        /// </summary>
        private void CreateAndAddNewVIPFilterItem()
        {
            // The choices come from FilterableVIP, and "IncludeVIP" is preselected by literal
            // text.
            SelectOneFilterItem vipFilterItem = new SelectOneFilterItem();
            vipFilterItem.DisplayName = TranslationHelper.Translate("VIP");
            vipFilterItem.Name = "VIP";
            vipFilterItem.SelectionItems = FilterableVIP.PopulateVIPList();
            vipFilterItem.FilterOptionGroup = "General";
            vipFilterItem.SelectedItem = vipFilterItem.SelectionItems.Where(item => item.DisplayText == "IncludeVIP").FirstOrDefault();
            vipFilterItem.ShouldFilter = true;
            this.Filter.FilterItems.Add(vipFilterItem);

            // Runs before VIPFilter is assigned. On first creation, VIPFilter may still be null,
            // so only the visibility flag is updated here.
            this.SetVIPVisibility();


            this.VIPFilter = vipFilterItem;
            this.VIPFilterSelection = vipFilterItem.SelectedItem;
        }

        /// <summary>
        /// FindAndSetVIPFilterItem finds the VIPFilterItem and sets it's value to the current collections value.
        /// </summary>
        private void FindAndSetVIPFilterItem()
        {
            // The stored selection is assigned first and then replaced by the list element with
            // the same DisplayText, so the selection is an element of SelectionItems. A null
            // stored selection falls back to the translated "IncludeVIP" label.
            this.VIPFilter = this.Filter.FilterItems.Where(c => c.Name == "VIP").FirstOrDefault() as SelectOneFilterItem;
            this.VIPFilterSelection = this.VIPFilter.SelectedItem;

            if (this.VIPFilter.SelectedItem != null)
            {
                this.VIPFilterSelection = this.VIPFilter.SelectionItems.Where(x => x.DisplayText == this.VIPFilter.SelectedItem.DisplayText).FirstOrDefault();
            }
            else
            {
                this.VIPFilterSelection = this.VIPFilter.SelectionItems.Where(item => item.DisplayText == TranslationHelper.Translate("IncludeVIP")).FirstOrDefault();
            }

            this.SetVIPVisibility();

            this.OnPropertyChanged("VIPFilter");
            this.OnPropertyChanged("VIPFilterSelection");
        }

        /// <summary>
        /// SetVIPVisibility sets the visibility of the VIP Filter.
        /// </summary>
        private void SetVIPVisibility()
        {
            // The cast requires region choices to be MarketingListSelectionItem. VIP is visible
            // only when the chosen list's DisplayVIPBulls is true, and no region or a region
            // without a list hides it.
            if (this.MarketingListFilterSelection != null)
            {
                MarketingList marketingList = ((MarketingListSelectionItem)this.MarketingListFilterSelection).MarketingList;
                this.IsVIPVisible = marketingList != null ? marketingList.DisplayVIPBulls : false;
            }
            else
            {
                this.IsVIPVisible = false;
            }

            // A hidden VIP filter is forced back to "IncludeVIP", so it keeps its default
            // selection while the user cannot see it.
            if (!this.IsVIPVisible && this.VIPFilter != null)
            {
                this.VIPFilterSelection = this.VIPFilter.SelectionItems.Where(item => item.DisplayText == "IncludeVIP").FirstOrDefault();
                this.OnPropertyChanged("IsVIPRemoveVisible");
            }
        }

        #region Genomic Vs Daughter Proven

        /// <summary>
        /// CreateAndAddNewGenomicVersusDaughterProvenFilterItem creates and adds a new FilterItem to the Filter Collection.
        /// </summary>
        private void CreateAndAddNewGenomicVersusDaughterProvenFilterItem()
        {
            SelectOneFilterItem genomicVSDaughterFilterItem = new SelectOneFilterItem();
            // The display name stacks two translated labels on separate lines.
            genomicVSDaughterFilterItem.DisplayName = TranslationHelper.Translate("GenomicVs") + Environment.NewLine + TranslationHelper.Translate("DaughterProven");
            genomicVSDaughterFilterItem.Name = "Genomic vs. Daughter Proven";
            genomicVSDaughterFilterItem.SelectionItems = new ObservableCollection<SelectionItem>
            {
               new SelectionItem {DisplayText = "GenomicProven"},
               new SelectionItem {DisplayText = "DaughterProven"},
               new SelectionItem {DisplayText = "Both"}
            };
            genomicVSDaughterFilterItem.FilterOptionGroup = "General";
            genomicVSDaughterFilterItem.SelectedItem = genomicVSDaughterFilterItem.SelectionItems.Where(item => item.DisplayText == "Both").FirstOrDefault();
            genomicVSDaughterFilterItem.ShouldFilter = true;
            this.Filter.FilterItems.Add(genomicVSDaughterFilterItem);

            // Re-finds the item by name and applies the "Both" default through the properties, so
            // the view model's item and selection are both bound.
            this.FindAndSetGenomicVersusDaughterProvenFilterItemToDefault();
        }

        /// <summary>
        /// FindAndSetGenomicVersusDaughterProvenFilterItemToDefault finds the GenomicVersusDaughterProvenFilter item.
        /// </summary>
        private void FindAndSetGenomicVersusDaughterProvenFilterItemToDefault()
        {
            // Forces "Both" regardless of the stored selection. The breed-change setups use this,
            // while FindAndSetGenomicVersusDaughterProvenFilterItem keeps the stored choice.
            SelectOneFilterItem filter = this.Filter.FilterItems.Where(filter => filter.Name == "Genomic vs. Daughter Proven").FirstOrDefault() as SelectOneFilterItem;
            filter.SelectedItem = filter.SelectionItems.Where(item => item.DisplayText == "Both").FirstOrDefault();

            this.GenomicVersusDaughterProvenFilter = filter;
            this.GenomicVersusDaughterProvenFilterSelection = filter.SelectedItem;

            this.OnPropertyChanged("GenomicVersusDaughterProvenFilter");
        }

        /// <summary>
        /// FindAndSetGenomicVersusDaughterProvenFilterItem finds the GenomicVersusDaughterProvenFilter item.
        /// </summary>
        private void FindAndSetGenomicVersusDaughterProvenFilterItem()
        {
            // Keeps the stored selection as it is, including null.
            this.GenomicVersusDaughterProvenFilter = this.Filter.FilterItems.Where(c => c.Name == "Genomic vs. Daughter Proven").FirstOrDefault() as SelectOneFilterItem;
            this.GenomicVersusDaughterProvenFilterSelection = this.GenomicVersusDaughterProvenFilter.SelectedItem;
            this.OnPropertyChanged("GenomicVersusDaughterProvenFilter");
        }

        /// <summary>
        /// SetGenomicVersusDaughterProvenPropertiesToNew sets the Genvd dauprov properties to new.
        /// </summary>
        private void SetGenomicVersusDaughterProvenPropertiesToNew()
        {
            // The replacement is a blank SelectionItem that is not in the choice list. It is
            // non-null, so OnDoneClicked does not prune the item for lack of a selection. A
            // non-null selection field means the setter has already run once, so the item field is
            // set.
            if (this.genomicVersusDaughterProvenFilterSelection != null)
            {
                this.GenomicVersusDaughterProvenFilterSelection = new SelectionItem { };
            }
        }

        /// <summary>
        /// SetRedRedCarrierPropertiesToNew sets the redred properties to new.
        /// </summary>
        private void SetRedRedCarrierPropertiesToNew()
        {
            // Guards on the item field rather than the selection, since the setter writes into the
            // item.
            if (this.redRedCarrierFilter != null)
            {
                this.RedRedCarrierFilterSelection = new SelectionItem { };
            }
        }
        #endregion

        #region RedRedCarrierFilter

        /// <summary>
        /// CreateAndAddNewRedRedCarrierFilterItem creates and adds a new FilterItem to the Filter Collection.
        /// </summary>
        private void CreateAndAddNewRedRedCarrierFilterItem()
        {
            // Preselects "Both" on the item itself, so the FindAndSet call below keeps that choice
            // instead of falling back.
            SelectOneFilterItem redredFilterItem = new SelectOneFilterItem();
            redredFilterItem.DisplayName = TranslationHelper.Translate("RedRedCarrier");
            redredFilterItem.Name = "RedRedCarrier";
            redredFilterItem.SelectionItems = new ObservableCollection<SelectionItem>
            {
               new SelectionItem {DisplayText = "NotRedOrRedCarrier"},
               new SelectionItem {DisplayText = "RedOrRedCarrier"},
               new SelectionItem {DisplayText = "Both"}
            };
            redredFilterItem.FilterOptionGroup = "General";
            redredFilterItem.SelectedItem = redredFilterItem.SelectionItems.Where(item => item.DisplayText == "Both").FirstOrDefault();
            redredFilterItem.ShouldFilter = true;
            this.Filter.FilterItems.Add(redredFilterItem);
            this.FindAndSetRedRedCarrierFilterItem();
        }

        /// <summary>
        /// FindAndSetRedRedCarrierFilterItemToDefault finds the RedRedCarrierFilter item.
        /// </summary>
        private void FindAndSetRedRedCarrierFilterItemToDefault()
        {
            // Forces "Both" and rebinds both properties. Used when the breed changes to Holstein,
            // so an earlier red-carrier choice does not carry over.
            SelectOneFilterItem filter = this.Filter.FilterItems.Where(filter => filter.Name == "RedRedCarrier").FirstOrDefault() as SelectOneFilterItem;
            filter.SelectedItem = filter.SelectionItems.Where(item => item.DisplayText == "Both").FirstOrDefault();

            this.RedRedCarrierFilter = filter;
            this.RedRedCarrierFilterSelection = filter.SelectedItem;

            this.OnPropertyChanged("RedRedCarrierFilter");
        }

        /// <summary>
        /// FindAndSetRedRedCarrierFilterItem finds the RedRedCarrierFilterItem and sets it's value to the current collections value.
        /// </summary>
        private void FindAndSetRedRedCarrierFilterItem()
        {
            // Assumes the item exists in the Filter. A null stored selection falls back to the
            // "Both" choice.
            this.RedRedCarrierFilter = this.Filter.FilterItems.Where(c => c.Name == "RedRedCarrier").FirstOrDefault() as SelectOneFilterItem;
            if (this.RedRedCarrierFilter.SelectedItem != null)
            {
                this.RedRedCarrierFilterSelection = this.RedRedCarrierFilter.SelectedItem;
            }
            else
            {
                this.RedRedCarrierFilterSelection = this.RedRedCarrierFilter.SelectionItems.Where(item => item.DisplayText == "Both").FirstOrDefault();
            }

            this.OnPropertyChanged("RedRedCarrierFilter");
            this.OnPropertyChanged("RedRedCarrierFilterSelection");
        }
        #endregion


        /// <summary>
        /// CreateAndAddNewMarketingListFilterItem creates and adds a new FilterItem to the Filter Collection.
        /// </summary>
        private async void CreateAndAddNewMarketingListFilterItem()
        {
            // async void: the item is built and added only after GetFilterItems completes, so
            // callers continue before it exists. No SelectedItem is set, so
            // FindAndSetMarketingListFilterItem picks the list saved in settings.
            SelectOneFilterItem newMarketingListItem = new SelectOneFilterItem();
            newMarketingListItem.DisplayName = TranslationHelper.Translate("Region");
            newMarketingListItem.Name = "MarketingList";
            newMarketingListItem.SelectionItems = await AppRepository.Instance.MarketingListRepository.GetFilterItems();
            newMarketingListItem.FilterOptionGroup = "General";
            newMarketingListItem.ShouldFilter = true;
            this.Filter.FilterItems.Add(newMarketingListItem);
            this.FindAndSetMarketingListFilterItem();
        }

        /// <summary>
        /// FindAndSetMarketingListFilterItem finds the MarketingListFilterItem and sets it's value to the current collections value.
        /// </summary>
        private void FindAndSetMarketingListFilterItem()
        {
            // With a stored selection, the list element with the same DisplayText is chosen.
            // Otherwise the element whose MarketingList.Id equals the settings id is chosen, and
            // none matching gives null. Both go through the setter, which can trigger price and
            // VIP updates.
            this.MarketingListFilter = this.Filter.FilterItems.Where(c => c.Name == "MarketingList").FirstOrDefault() as SelectOneFilterItem;
            if (this.MarketingListFilter.SelectedItem != null)
            {
                this.MarketingListFilterSelection = this.MarketingListFilter.SelectionItems.Where(x => x.DisplayText == this.MarketingListFilter.SelectedItem.DisplayText).FirstOrDefault();
            }
            else
            {
                this.MarketingListFilterSelection = this.MarketingListFilter.SelectionItems.Where(item => ((MarketingListSelectionItem)item).MarketingList?.Id == SettingsHelper.MarketingList).FirstOrDefault();
            }

            this.OnPropertyChanged("MarketingListFilter");
            this.OnPropertyChanged("MarketingListFilterSelection");
        }

        #region RHAFilter

        /// <summary>
        /// CreateAndAddNewRHAFilterItem creates and adds a new RHAFilterItem to the Filter Collection.
        /// </summary>
        private void CreateAndAddNewRHAFilterItem()
        {
            // Replaces the RHAFilter object from SetUpRangeSliders with a fresh one using the
            // cached bounds. Unlike PopRHAFilter, no FilterOptionGroup is set here.
            this.RHAFilter = new SelectMinMaxFilterItem();
            this.RHAFilter.DisplayName = TranslationHelper.Translate("RHAPercentage");
            this.RHAFilter.Name = "RHA%";
            this.RHAFilter.MappingName = "RHA";
            this.RHAFilter.MinimumDoubleValue = this.RHAMinMax.MinValue;
            this.RHAFilter.MaximumDoubleValue = this.RHAMinMax.MaxValue;
            this.RHAFilter.SelectedMinItem = this.RHAMinMax.MinValue;
            this.RHAFilter.SelectedMaxItem = this.RHAMinMax.MaxValue;
            this.Filter.FilterItems.Add(this.RHAFilter);

            this.OnPropertyChanged("RHAFilter");
            this.SetRHAFilterValues();
        }

        /// <summary>
        /// FindAndSetRHAFilterItemToDefault finds the RHA% Filter item.
        /// </summary>
        private void FindAndSetRHAFilterItemToDefault()
        {
            // Only the item's selected bounds are reset to its limits. RHAMinSelectedItem and
            // RHAMaxSelectedItem are not updated by this method.
            this.RHAFilter = this.Filter.FilterItems.Where(c => c.Name == "RHA%").FirstOrDefault() as SelectMinMaxFilterItem;
            this.RHAFilter.SelectedMinItem = this.RHAFilter.MinimumDoubleValue;
            this.RHAFilter.SelectedMaxItem = this.RHAFilter.MaximumDoubleValue;
        }
        #endregion

        #region BBRFilter

        /// <summary>
        /// CreateAndAddNewBBRFilterItem creates and adds a new BBRFilterItem to the Filter Collection.
        /// </summary>
        private void CreateAndAddNewBBRFilterItem()
        {
            // Same pattern as CreateAndAddNewRHAFilterItem, using the BBR bounds and name.
            this.BBRFilter = new SelectMinMaxFilterItem();
            this.BBRFilter.MappingName = "BBR";
            this.BBRFilter.DisplayName = TranslationHelper.Translate("BBR");
            this.BBRFilter.Name = "BBR";
            this.BBRFilter.MinimumDoubleValue = this.BBRMinMax.MinValue;
            this.BBRFilter.MaximumDoubleValue = this.BBRMinMax.MaxValue;
            this.BBRFilter.SelectedMinItem = this.BBRMinMax.MinValue;
            this.BBRFilter.SelectedMaxItem = this.BBRMinMax.MaxValue;
            this.Filter.FilterItems.Add(this.BBRFilter);

            this.OnPropertyChanged("BBRFilter");
            this.SetBBRFilterValues();
        }

        /// <summary>
        /// FindAndSetBBRFilterItemToDefault finds the BBR Filter item.
        /// </summary>
        private void FindAndSetBBRFilterItemToDefault()
        {
            // Resets only the item's selection to its limits; the view model's BBR values are left
            // as they were.
            this.BBRFilter = this.Filter.FilterItems.Where(c => c.Name == "BBR").FirstOrDefault() as SelectMinMaxFilterItem;
            this.BBRFilter.SelectedMinItem = this.BBRFilter.MinimumDoubleValue;
            this.BBRFilter.SelectedMaxItem = this.BBRFilter.MaximumDoubleValue;
        }
        #endregion

        #endregion

        #region SetUpFiltersBasedOnBreed

        /// <summary>
        /// SetUpFiltersForHolstein sets up the filters for holstein.
        /// </summary>
        private void SetUpFiltersForBreedChangedToHolstein()
        {
            // Applies the Holstein defaults after a breed change: genomic and red-carrier are
            // shown and forced to "Both", RHA% is created or reset to its full range, and BBR is
            // removed and hidden.
            this.IsGenomicVersusDaughterProvenFilterVisible = true;
            if (!this.FilterContainsFilterOption("Genomic vs. Daughter Proven"))
            {
                this.CreateAndAddNewGenomicVersusDaughterProvenFilterItem();
            }
            else
            {
                this.FindAndSetGenomicVersusDaughterProvenFilterItemToDefault();
            }

            //Red and Red Carrier
            this.IsRedRedCarrierVisible = true;
            if (!this.FilterContainsFilterOption("RedRedCarrier"))
            {
                this.CreateAndAddNewRedRedCarrierFilterItem();
            }
            else
            {
                this.FindAndSetRedRedCarrierFilterItemToDefault();
            }

            //RHA fitler
            if (!this.FilterContainsFilterOption("RHA%"))
            {
                this.CreateAndAddNewRHAFilterItem();
            }
            else
            {
                this.FindAndSetRHAFilterItemToDefault();
            }

            this.IsRHAVisible = true;

            //BBR filter
            this.RemoveFilter("BBR");
            this.IsBBRVisible = false;
        }

        /// <summary>
        /// SetUpFiltersForHolstein sets up the filters for holstein.
        /// </summary>
        private void SetUpFiltersForHolstein()
        {
            // Load-time variant: the Pop methods keep stored selections instead of forcing
            // defaults.
            this.IsGenomicVersusDaughterProvenFilterVisible = true;
            this.PopGenomicVersusDaughterProvenFilter();

            //Red and Red Carrier
            this.IsRedRedCarrierVisible = true;
            this.PopRedRedCarrierFilter();

            //RHA fitler
            this.IsRHAVisible = true;
            this.PopRHAFilter();

            //BBR filter
            this.IsBBRVisible = false;
            // PopBBRFilter adds or binds BBR and syncs its values, and the next call removes it
            // again. The net effect is that BBRFilter stays configured but is absent from the
            // Filter.
            this.PopBBRFilter();
            this.RemoveFilter("BBR");
        }

        /// <summary>
        /// SetUpFiltersForJersey sets up the filters for Jersey.
        /// </summary>
        private void SetUpFiltersForBreedChangedToJersey()
        {
            // Jersey defaults after a breed change: genomic is kept at "Both", red-carrier and
            // RHA% are removed, and BBR is created or reset. ResetFiltersOnBreedChange also uses
            // this for the "XD" code.
            if (!this.FilterContainsFilterOption("Genomic vs. Daughter Proven"))
            {
                this.CreateAndAddNewGenomicVersusDaughterProvenFilterItem();
            }
            else
            {
                this.FindAndSetGenomicVersusDaughterProvenFilterItemToDefault();
            }

            this.IsGenomicVersusDaughterProvenFilterVisible = true;

            //Red and Red Carrier
            this.RemoveFilter("RedRedCarrier");
            this.IsRedRedCarrierVisible = false;
            // Blanks the red-carrier selection so the dropped filter does not keep its old choice
            // in the view model.
            this.SetRedRedCarrierPropertiesToNew();

            //RHA fitler
            this.RemoveFilter("RHA%");
            this.IsRHAVisible = false;

            //BBR filter
            if (!this.FilterContainsFilterOption("BBR"))
            {
                this.CreateAndAddNewBBRFilterItem();
            }
            else
            {
                this.FindAndSetBBRFilterItemToDefault();
            }

            this.IsBBRVisible = true;
        }

        /// <summary>
        /// SetUpFiltersForJersey sets up the filters for Jersey.
        /// </summary>
        private void SetUpFiltersForJersey()
        {
            this.IsGenomicVersusDaughterProvenFilterVisible = true;
            this.PopGenomicVersusDaughterProvenFilter();

            //Red and Red Carrier
            this.IsRedRedCarrierVisible = false;
            this.RemoveFilter("RedRedCarrier");
            this.SetRedRedCarrierPropertiesToNew();

            //RHA fitler
            this.PopRHAFilter();
            this.RemoveFilter("RHA%");
            this.IsRHAVisible = false;

            //BBR filter
            this.IsBBRVisible = true;
            this.PopBBRFilter();
        }

        /// <summary>
        /// SetUpFiltersForBrownSwiss sets up the filters for BrownSwiss.
        /// </summary>
        private void SetUpFiltersForBreedChangedToBrownSwiss()
        {
            // Brown Swiss defaults after a breed change: only the genomic filter stays, and
            // red-carrier, RHA% and BBR are all removed.
            if (!this.FilterContainsFilterOption("Genomic vs. Daughter Proven"))
            {
                this.CreateAndAddNewGenomicVersusDaughterProvenFilterItem();
            }
            else
            {
                this.FindAndSetGenomicVersusDaughterProvenFilterItemToDefault();
            }

            this.IsGenomicVersusDaughterProvenFilterVisible = true;

            //Red and Red Carrier
            this.RemoveFilter("RedRedCarrier");
            this.IsRedRedCarrierVisible = false;
            this.SetRedRedCarrierPropertiesToNew();

            //RHA fitler
            this.RemoveFilter("RHA%");
            this.IsRHAVisible = false;

            //BBR filter
            this.RemoveFilter("BBR");
            this.IsBBRVisible = false;
        }

        /// <summary>
        /// SetUpFiltersForBrownSwiss sets up the filters for BrownSwiss.
        /// </summary>
        private void SetUpFiltersForBrownSwiss()
        {
            // Load-time variant: it hides RHA% and BBR but does not remove their items from the
            // Filter.
            this.IsGenomicVersusDaughterProvenFilterVisible = true;
            this.PopGenomicVersusDaughterProvenFilter();

            //Red and Red Carrier
            this.IsRedRedCarrierVisible = false;
            this.RemoveFilter("RedRedCarrier");
            this.SetRedRedCarrierPropertiesToNew();

            //RHA fitler
            this.IsRHAVisible = false;

            //BBR filter
            this.IsBBRVisible = false;
        }

        /// <summary>
        /// SetUpFiltersForAyrshire sets up the filters for Ayrshire.
        /// </summary>
        private void SetUpFiltersForBreedChangedToAyrshire()
        {
            // Same rule set as the Brown Swiss and Guernsey breed-change setups.
            if (!this.FilterContainsFilterOption("Genomic vs. Daughter Proven"))
            {
                this.CreateAndAddNewGenomicVersusDaughterProvenFilterItem();
            }
            else
            {
                this.FindAndSetGenomicVersusDaughterProvenFilterItemToDefault();
            }

            this.IsGenomicVersusDaughterProvenFilterVisible = true;

            //Red and Red Carrier
            this.RemoveFilter("RedRedCarrier");
            this.IsRedRedCarrierVisible = false;
            this.SetRedRedCarrierPropertiesToNew();

            //RHA fitler
            this.RemoveFilter("RHA%");
            this.IsRHAVisible = false;

            //BBR filter
            this.RemoveFilter("BBR");
            this.IsBBRVisible = false;
        }

        /// <summary>
        /// SetUpFiltersForAyrshire sets up the filters for Ayrshire.
        /// </summary>
        private void SetUpFiltersForAyrshire()
        {
            // Same as the other load-time setups without RHA% or BBR: only the flags change for
            // those two.
            this.IsGenomicVersusDaughterProvenFilterVisible = true;
            this.PopGenomicVersusDaughterProvenFilter();

            //Red and Red Carrier
            this.IsRedRedCarrierVisible = false;
            this.RemoveFilter("RedRedCarrier");
            this.SetRedRedCarrierPropertiesToNew();

            //RHA fitler
            this.IsRHAVisible = false;

            //BBR filter
            this.IsBBRVisible = false;
        }

        /// <summary>
        /// SetUpFiltersForGuernsey sets up the filters for Guernsey.
        /// </summary>
        private void SetUpFiltersForBreedChangedToGuernsey()
        {
            // Same rule set as the Brown Swiss and Ayrshire breed-change setups.
            if (!this.FilterContainsFilterOption("Genomic vs. Daughter Proven"))
            {
                this.CreateAndAddNewGenomicVersusDaughterProvenFilterItem();
            }
            else
            {
                this.FindAndSetGenomicVersusDaughterProvenFilterItemToDefault();
            }

            this.IsGenomicVersusDaughterProvenFilterVisible = true;

            //Red and Red Carrier
            this.RemoveFilter("RedRedCarrier");
            this.IsRedRedCarrierVisible = false;
            this.SetRedRedCarrierPropertiesToNew();

            //RHA fitler
            this.RemoveFilter("RHA%");
            this.IsRHAVisible = false;

            //BBR filter
            this.RemoveFilter("BBR");
            this.IsBBRVisible = false;
        }

        /// <summary>
        /// SetUpFiltersForGuernsey sets up the filters for Guernsey.
        /// </summary>
        private void SetUpFiltersForGuernsey()
        {
            this.IsGenomicVersusDaughterProvenFilterVisible = true;
            this.PopGenomicVersusDaughterProvenFilter();

            //Red and Red Carrier
            this.IsRedRedCarrierVisible = false;
            this.RemoveFilter("RedRedCarrier");
            this.SetRedRedCarrierPropertiesToNew();

            //RHA fitler
            this.IsRHAVisible = false;

            //BBR filter
            this.IsBBRVisible = false;
        }

        /// <summary>
        /// SetUpFiltersForMilkingShorthorn sets up the filters for MilkingShorthorn.
        /// </summary>
        private void SetUpFiltersForBreedChangedToMilkingShorthorn()
        {
            //Genomic vs. Daughter
            this.RemoveFilter("Genomic vs. Daughter Proven");
            // Unlike the other breed-change setups, this one also removes the genomic item and
            // blanks its selection.
            this.SetGenomicVersusDaughterProvenPropertiesToNew();
            this.IsGenomicVersusDaughterProvenFilterVisible = false;

            //Red and Red Carrier
            this.RemoveFilter("RedRedCarrier");
            this.IsRedRedCarrierVisible = false;
            this.SetRedRedCarrierPropertiesToNew();

            //RHA fitler
            this.RemoveFilter("RHA%");
            this.IsRHAVisible = false;

            //BBR filter
            this.RemoveFilter("BBR");
            this.IsBBRVisible = false;
        }

        /// <summary>
        /// SetUpFiltersForMilkingShorthorn sets up the filters for MilkingShorthorn.
        /// </summary>
        private void SetUpFiltersForMilkingShorthorn()
        {
            //Genomic vs. Daughter
            this.IsGenomicVersusDaughterProvenFilterVisible = true;
            // The load-time variant shows and pops the genomic filter, where the breed-change
            // variant removes it.
            this.PopGenomicVersusDaughterProvenFilter();

            //Red and Red Carrier
            this.IsRedRedCarrierVisible = false;
            this.RemoveFilter("RedRedCarrier");
            this.SetRedRedCarrierPropertiesToNew();

            //RHA fitler
            this.IsRHAVisible = false;

            //BBR filter
            this.IsBBRVisible = false;
        }
        #endregion

        #region ResetFiltersOn OnBreedChange OnMarketingListChange

        /// <summary>
        /// ResetFiltersOnBreedChange resets the filters based on the breed change.
        /// </summary>
        /// <param name="selectedBreed">The breed selection item.</param>
        public async void ResetFiltersOnBreedChange(BreedSelectionItem selectedBreed)
        {
            //Show loading wheel until process is complete, which hides it
            await Helpers.LoadingScreenHelper.ShowLoadingScreen();

            // Polled NotPolled filter
            this.PolledNotPolledFilter = this.Filter.FilterItems.Where(filter => filter.Name == "PolledNotPolled").FirstOrDefault() as SelectOneFilterItem;
            // Writes the item's SelectedItem directly rather than going through
            // PolledNotPolledFilterSelection. The polledNotPolledFilterSelection field therefore
            // keeps its earlier value, and the "PolledNotPolled" item must exist.
            this.PolledNotPolledFilter.SelectedItem = this.PolledNotPolledFilter.SelectionItems.Where(item => item.DisplayText == "Both").FirstOrDefault();
            this.OnPropertyChanged("PolledNotPolledFilter");

            // Index filter
            SelectOneFilterItem indexItem = this.Filter.FilterItems.Where(filter => filter.Name == "Index").FirstOrDefault() as SelectOneFilterItem;
            // The index list is cleared and refilled with the new breed's traits; the "Index" item
            // must exist.
            indexItem.SelectionItems.Clear();

            selectedBreed.Breed.Traits.ForEach((trait) =>
            {
                indexItem.SelectionItems.Add(new IndexSelectionItem
                {
                    DisplayText = trait?.DisplayName ?? trait.Name,
                    Trait = trait
                });
            });

            // The rebuilt item is assigned before the company check runs, because that check reads
            // IndexFilter and restores the selection by trait code.
            this.IndexFilter = indexItem;
            // Re-applies the company rules to the rebuilt list, so ICC is dropped again when
            // "DORRORA" is not selected.
            this.CheckAndRemoveICCIfDORRORANotIncluded();
            this.OnPropertyChanged("IndexFilter");

            // Clear out other index traits until reinserted into appropriate categroy of filter
            this.RemoveFilter("ICC");
            this.RemoveFilter("FertilityAndFitness");
            this.RemoveFilter("Health");
            this.RemoveFilter("ProductionEfficiency");
            this.RemoveFilter("CheeseMaximizer");
            this.RemoveFilter("Sustainability");
            this.RemoveFilter("Fertility");
            this.RemoveFilter("AgeAtFirstCalving");
            this.RemoveFilter("LifetimeCheeseMerit");
            this.RemoveFilter("LifetimeNetMerit");
            this.RemoveFilter("TPI");
            this.RemoveFilter("JPI");
            this.RemoveFilter("PPR");
            this.RemoveFilter("PTI");

            // Set Filters
            switch (selectedBreed.Breed.Code)
            {
                case "HO":
                    this.SetUpFiltersForBreedChangedToHolstein();
                    break;
                case "JE":
                    this.SetUpFiltersForBreedChangedToJersey();
                    break;
                case "BS":
                    this.SetUpFiltersForBreedChangedToBrownSwiss();
                    break;
                case "AY":
                    this.SetUpFiltersForBreedChangedToAyrshire();
                    break;
                case "GU":
                    this.SetUpFiltersForBreedChangedToGuernsey();
                    break;
                case "MS":
                    this.SetUpFiltersForBreedChangedToMilkingShorthorn();
                    break;
                case "XD":
                    this.SetUpFiltersForBreedChangedToJersey();
                    break;
            }

            // Rebuilt after the setup has added or removed RHA% and BBR, so the rows match the
            // Filter.
            this.PopMinMaxFilters();

            // set price filter, particularly relevant to default values when breed selection changes
            if (SettingsHelper.IsDorroraEmployee)
            {
                // didBreedChange was set by the breed setter before this method started, so
                // PopPriceFilter re-fetches the bounds and resets the price range.
                this.PopPriceFilter();
            }

            //Hide loading wheel until process is complete
            await Helpers.LoadingScreenHelper.HideLoadingScreen();
        }
        
        /// <summary>
        /// ResetFiltersOnMarketingListChange resets the filters based on the marketing list change.
        /// </summary>
        public void ResetFiltersOnMarketingListChange()
        {
            // Non-employees get no price update, and didMarketingListChange then stays true until
            // a later PopPriceFilter call clears it.
            if (SettingsHelper.IsDorroraEmployee)
            {
                this.PopPriceFilter();
            }
        }

        public void SetFiltersBasedOnBreed(BreedSelectionItem selectedBreed)
        {
            // The polled item and the index binding are handled before the breed rules.
            // selectedBreed and its Breed must be non-null.
            this.PopPolledNotPolledFilter();
            this.FindAndSetIndexFilterItem();
            // Load-time rules keep stored selections. There is no "XD" case here, so that code
            // applies no breed-specific load rules.
            switch (selectedBreed.Breed.Code)
            {
                case "HO":
                    this.SetUpFiltersForHolstein();
                    break;
                case "JE":
                    this.SetUpFiltersForJersey();
                    break;
                case "BS":
                    this.SetUpFiltersForBrownSwiss();
                    break;
                case "AY":
                    this.SetUpFiltersForAyrshire();
                    break;
                case "GU":
                    this.SetUpFiltersForGuernsey();
                    break;
                case "MS":
                    this.SetUpFiltersForMilkingShorthorn();
                    break;
        }
        }

        #endregion


        /// <summary>
        /// OnRemoveAllClicked is called when the remove all button is clicked.
        /// </summary>
        private async void OnRemoveAllClicked()
        {
            //GenomicVersusDaughterProvenFilter
            if (this.GenomicVersusDaughterProvenFilter != null)
            {
                // Each single-choice filter that exists is reset through its selection property,
                // so the item and the remove buttons update.
                this.GenomicVersusDaughterProvenFilterSelection = this.GenomicVersusDaughterProvenFilter.SelectionItems.Where(item => item.DisplayText == "Both").FirstOrDefault();
            }

            //PolledNotPolledFilter
            if (this.PolledNotPolledFilter != null)
            {
                this.PolledNotPolledFilterSelection = this.PolledNotPolledFilter.SelectionItems.Where(item => item.DisplayText == "Both").FirstOrDefault();
            }

            //RedRedCarrierFilter
            if (this.RedRedCarrierFilter != null)
            {
                this.RedRedCarrierFilterSelection = this.RedRedCarrierFilter.SelectionItems.Where(item => item.DisplayText == "Both").FirstOrDefault();
            }

            //VIPFilter
            if (this.VIPFilter != null)
            {
                this.VIPFilterSelection = this.VIPFilter.SelectionItems.Where(item => item.DisplayText == "IncludeVIP").FirstOrDefault();
            }

            //MarketingListfilter
            if (this.MarketingListFilter != null)
            {
                // Everything after this await runs later, because the handler is async void.
                // Setting the region can itself trigger a price refresh and a VIP reset.
                MarketingList settingsML = await AppRepository.Instance.MarketingListRepository.Fetch(SettingsHelper.MarketingList);
                 
                this.MarketingListFilterSelection = this.MarketingListFilter.SelectionItems.Where(item => item.DisplayText == settingsML.Name).FirstOrDefault();
            }

            // Re-Add new filters that where removed on breed change
            switch (this.BreedFilterSelection.Breed.Code)
            {
                case "HO":
                    this.SetUpFiltersForBreedChangedToHolstein();
                    break;
                case "JE":
                    this.SetUpFiltersForBreedChangedToJersey();
                    break;
                case "BS":
                    this.SetUpFiltersForBreedChangedToBrownSwiss();
                    break;
                case "AY":
                    this.SetUpFiltersForBreedChangedToAyrshire();
                    break;
                case "GU":
                    this.SetUpFiltersForBreedChangedToGuernsey();
                    break;
                case "MS":
                    this.SetUpFiltersForBreedChangedToMilkingShorthorn();
                    break;
            }

            //PriceFilter
            if (this.PriceFilter != null)
            {
                // Copies the price item's stored selection into the view model before the rows are
                // reset.
                this.SetPriceFilterValues();
            }

            // must be called to reset the interface after pop sets the values on the model layer
            this.PopMinMaxFilters();

            // Clearing both casein lists also turns their IsFilterActive and ShouldFilter flags
            // off.
            this.ResetBetaCaseinFilter();
            this.ResetKappaCaseinFilter();

            // The rows are reset after PopMinMaxFilters has rebuilt them, so it is the current
            // rows that get reset.
            foreach(Models.Filters.MinMaxFilterViewModel filterViewModel in this.MinMaxFilters)
            {
                filterViewModel.OnResetSelectMinMaxFilterClicked(null);
            }

            // PriceFilters was last rebuilt by PopPriceFilter, so non-employees usually have no
            // row here.
            foreach (Models.Filters.MinMaxFilterViewModel filterViewModel in this.PriceFilters)
            {
                filterViewModel.OnResetSelectMinMaxFilterClicked(null);
            }
        }
    }
}
