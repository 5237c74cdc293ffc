/*
 * Backs a Jersey filter page with four range filters: ICC, CheeseMaximizer, Sustainability and
 * Fertility. Each has trait bounds from FilterService, a SelectMinMaxFilterItem inside a shared
 * Filter, and a selected minimum and maximum. The constructor fetches the bounds and creates blank
 * items. When the page loads with a Filter, PopFilters registers those blank items in it or adopts
 * items already there, copies their selections into this view model, and builds one
 * MinMaxFilterViewModel row per trait. Reset commands return selections to the trait bounds; Done
 * reports moved ranges to App Center Analytics and then navigates back.
 */
using Dorrora.DairySireSearch.Helpers;
using Dorrora.DairySireSearch.Models;
using Dorrora.DairySireSearch.Models.Filters;
using Dorrora.DairySireSearch.Services;
using Microsoft.AppCenter.Analytics;
using Newtonsoft.Json;
using Skyline.Forms;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace Dorrora.DairySireSearch.ViewModels.Filters
{
    public class ICCTraitsFilterJerseyViewModel : BasePageViewModel
    {
        /// <summary>
        /// Names of the items SendICCTraitsAnalytics reports on. They match the Name each
        /// Pop*Filter method gives its item, so renaming a trait means changing both places.
        /// </summary>
        List<string> ICCFilterNames = new List<string>() { "ICC", "CheeseMaximizer", "Sustainability", "Fertility" };

        /// <summary>
        /// Rows shown in the page list, filled by PopMinMaxFilters; the collection raises its own
        /// notifications when rows are added.
        /// </summary>
        private ObservableCollection<MinMaxFilterViewModel> minMaxFilters;
        /// <summary>
        /// Starting list height, used until PopMinMaxFilters replaces it with a value computed from
        /// the row count.
        /// </summary>
        private double minMaxFilterListHeight = 535;

        /// <summary>
        /// The Filter received through navigation. Every Pop* method reads and appends to its
        /// FilterItems, so it must be set before PopFilters runs.
        /// </summary>
        private Filter filter;
        /// <summary>
        /// Bounds for ICC from FilterService; they serve as the item limits on first registration
        /// and as the target of every reset.
        /// </summary>
        private BullTraitMinMax iCCMinMax;
        private SelectMinMaxFilterItem iCCFilter;
        /// <summary>
        /// Selection held by this view model. The public setters route values through ICCFilter,
        /// while SetUpRangeSliders writes these fields directly.
        /// </summary>
        private double iCCMinSelectedItem;
        private double iCCMaxSelectedItem;

        private BullTraitMinMax cheeseMaximizerMinMax;
        private SelectMinMaxFilterItem cheeseMaximizerFilter;
        private double cheeseMaximizerMinSelectedItem;
        private double cheeseMaximizerMaxSelectedItem;

        private BullTraitMinMax sustainabilityMinMax;
        private SelectMinMaxFilterItem sustainabilityFilter;
        private double sustainabilityMinSelectedItem;
        private double sustainabilityMaxSelectedItem;

        private BullTraitMinMax fertilityMinMax;
        private SelectMinMaxFilterItem fertilityFilter;
        private double fertilityMinSelectedItem;
        private double fertilityMaxSelectedItem;

        public ICCTraitsFilterJerseyViewModel()
        {
            OnDoneClickedCommand = new Command(OnDoneClicked);
            // The command parameter is expected to be the SelectMinMaxFilterItem whose range
            // should return to its bounds.
            OnResetSelectMinMaxFilterClickedCommand = new Command((object selectedItem) => OnResetSelectMinMaxFilterClicked(selectedItem));
            OnRemoveAllClickedCommand = new Command(new Action<object>(OnRemoveAllClicked));
            MinMaxFilters = new ObservableCollection<MinMaxFilterViewModel>();
            // The command parameter is ignored and OnBackClicked receives null.
            OnBackClickedCommand = new Command((object selectedItem) => OnBackClicked(null));
            // Runs after the commands and the empty row collection exist, so the bounds and blank
            // items are ready before OnPageLoadedAsync supplies the Filter.
            SetUpRangeSliders();
        }

        private async void OnBackClicked(object selectedItem)
        {
            // Leaves without sending analytics, unlike OnDoneClicked.
            await AppNavigation.PopAsync();
        }

        public ICommand OnBackClickedCommand { get; set; }

        public ObservableCollection<MinMaxFilterViewModel> MinMaxFilters
        {
            get
            {
                return minMaxFilters;
            }
            set
            {
                minMaxFilters = value;
                // Replacing the whole collection raises a notification so bindings pick up the new
                // instance.
                OnPropertyChanged("MinMaxFilters");
            }
        }

        public double MinMaxFilterListHeight
        {
            get
            {
                return minMaxFilterListHeight;
            }
            set
            {
                minMaxFilterListHeight = value;
                OnPropertyChanged("MinMaxFilterListHeight");
            }
        }

        /// <summary>
        /// Appends one row per trait whose item is present in Filter, in the fixed order ICC,
        /// CheeseMaximizer, Sustainability, Fertility. Each row is built from the trait bounds, its
        /// item and the current selection. Rows are added to whatever the collection already holds.
        /// </summary>
        public void PopMinMaxFilters()
        {
            if (FilterContainsFilterOption("ICC"))
            {
                MinMaxFilters.Add(new MinMaxFilterViewModel(ICCMinMax, ICCFilter, ICCMinSelectedItem, ICCMaxSelectedItem));
            }

            if (FilterContainsFilterOption("CheeseMaximizer"))
            {
                MinMaxFilters.Add(new MinMaxFilterViewModel(CheeseMaximizerMinMax, CheeseMaximizerFilter, CheeseMaximizerMinSelectedItem, CheeseMaximizerMaxSelectedItem));
            }

            if (FilterContainsFilterOption("Sustainability"))
            {
                MinMaxFilters.Add(new MinMaxFilterViewModel(SustainabilityMinMax, SustainabilityFilter, SustainabilityMinSelectedItem, SustainabilityMaxSelectedItem));
            }

            if (FilterContainsFilterOption("Fertility"))
            {
                MinMaxFilters.Add(new MinMaxFilterViewModel(FertilityMinMax, FertilityFilter, FertilityMinSelectedItem, FertilityMaxSelectedItem));
            }

            // Height is the row count times the row template height from application resources,
            // cast to int; with four rows and a template height of 120 the list gets 480. The cast
            // needs the resource to hold a boxed int.
            MinMaxFilterListHeight = MinMaxFilters.Count * (int)Application.Current.Resources["MinMaxFilterDataTemplateHeight"];
        }

        /// <summary>
        /// Looks up the first FilterItems entry with the given name, then tests that entry for
        /// membership. For a list with no null entries this is true exactly when an item with that
        /// name exists.
        /// </summary>
        public bool FilterContainsFilterOption(string filterOptionName)
        {
            return Filter.FilterItems.Contains(Filter.FilterItems.Where(c => c.Name == filterOptionName).FirstOrDefault());
        }

        public Filter Filter
        {
            get
            {
                return filter;
            }
            set
            {
                filter = value;
                OnPropertyChanged("Filter");
            }
        }

        public ICommand OnRemoveAllClickedCommand { get; private set; }
        /// <summary>
        /// Returns all four selections to their trait bounds through the setters, which also hand
        /// each value to the matching filter item, then resets the rows shown in the list.
        /// </summary>
        private void OnRemoveAllClicked(object selectedItem)
        {
            ICCMinSelectedItem = ICCMinMax.MinValue;
            ICCMaxSelectedItem = ICCMinMax.MaxValue;

            CheeseMaximizerMinSelectedItem = CheeseMaximizerMinMax.MinValue;
            CheeseMaximizerMaxSelectedItem = CheeseMaximizerMinMax.MaxValue;

            SustainabilityMinSelectedItem = SustainabilityMinMax.MinValue;
            SustainabilityMaxSelectedItem = SustainabilityMinMax.MaxValue;

            FertilityMinSelectedItem = FertilityMinMax.MinValue;
            FertilityMaxSelectedItem = FertilityMinMax.MaxValue;

            ResetMinMaxFiltersInLists();
        }

        /// <summary>
        /// Each row view model resets itself through its own handler, called with null as the
        /// parameter.
        /// </summary>
        private void ResetMinMaxFiltersInLists()
        {
            foreach (var filter in MinMaxFilters)
            {
                filter.OnResetSelectMinMaxFilterClicked(null);
            }
        }

        public ICommand OnResetSelectMinMaxFilterClickedCommand { get; private set; }
        /// <summary>
        /// Resets only the trait named by the item; any other name falls through to default and
        /// changes nothing. The parameter is cast with as, so it must be a SelectMinMaxFilterItem
        /// for Name to be read.
        /// </summary>
        private void OnResetSelectMinMaxFilterClicked(object selectedItem)
        {
            var minMaxFilterName = selectedItem as SelectMinMaxFilterItem;
            switch (minMaxFilterName.Name)
            {
                case "ICC":
                    ICCMinSelectedItem = ICCMinMax.MinValue;
                    ICCMaxSelectedItem = ICCMinMax.MaxValue;
                    break;
                case "CheeseMaximizer":
                    CheeseMaximizerMinSelectedItem = CheeseMaximizerMinMax.MinValue;
                    CheeseMaximizerMaxSelectedItem = CheeseMaximizerMinMax.MaxValue;
                    break;
                case "Sustainability":
                    SustainabilityMinSelectedItem = SustainabilityMinMax.MinValue;
                    SustainabilityMaxSelectedItem = SustainabilityMinMax.MaxValue;
                    break;
                case "Fertility":
                    FertilityMinSelectedItem = FertilityMinMax.MinValue;
                    FertilityMaxSelectedItem = FertilityMinMax.MaxValue;
                    break;
                default:
                    break;
            }
        }

        public override async Task OnPageLoadedAsync(Type previousPage, object viewParameter)
        {
            // A null parameter clears Filter without populating anything. A Filter parameter is
            // stored and PopFilters syncs the traits and builds the rows. Any other parameter type
            // leaves Filter as it was.
            if (viewParameter == null)
            {
                Filter = null;
            }
            else if (viewParameter is Filter)
            {
                Filter = viewParameter as Filter;
                PopFilters();
            }

            // The base handler runs only after the filters and rows are in place.
            await base.OnPageLoadedAsync(previousPage, viewParameter);
        }

        public override async Task OnPageReturned(Type previousPage, object viewParameter)
        {
            // A returned Filter replaces the current one, but PopFilters is not run again, so the
            // trait items, selections and rows from the first load remain.
            if (viewParameter is Filter)
            {
                Filter = viewParameter as Filter;
                OnPropertyChanged("Filter");
            }

            await base.OnPageReturned(previousPage, viewParameter);
        }

        /// <summary>
        /// The four Pop*Filter calls ensure each trait item is in Filter before PopMinMaxFilters
        /// checks for them, so all four rows get built. This needs a non-null Filter and
        /// SetUpRangeSliders to have run.
        /// </summary>
        public void PopFilters()
        {
            PopICCFilter();
            PopCheeseMaximizerFilter();
            PopSustainabilityFilter();
            PopFertilityFilter();
            PopMinMaxFilters();
        }

        public ICommand OnDoneClickedCommand { get; private set; }
        /// <summary>
        /// Analytics are sent before navigating back, so they reflect the selections as the page
        /// closes.
        /// </summary>
        private async void OnDoneClicked()
        {
            SendICCTraitsAnalytics();
            await AppNavigation.PopAsync();
        }

        /// <summary>
        /// For each named trait item that is a SelectMinMaxFilterItem, adds a _Min entry when its
        /// user minimum differs from its lower bound and a _Max entry when its user maximum differs
        /// from its upper bound, keyed by DisplayName. For example, a Fertility item whose minimum
        /// was raised yields the key Fertility_Min, holding SelectedMinItem as text.
        /// </summary>
        private void SendICCTraitsAnalytics()
        {
            if (Filter == null)
            {
                return;
            }
            var ICCTraitsParameters = new Dictionary<string, string>();
            // Selection here is by name only; whether a range was moved is tested per item below.
            var nonDefaultFilters = Filter.FilterItems.Where(f => ICCFilterNames.Contains(f.Name));
            foreach (var filter in nonDefaultFilters)
            {
                // Items of other types with a matching name are skipped by this cast and null
                // check.
                var selectMinMaxFilterItem = filter as SelectMinMaxFilterItem;
                if (selectMinMaxFilterItem != null)
                {
                    if (selectMinMaxFilterItem.UserMinValue != selectMinMaxFilterItem.MinimumDoubleValue)
                    {
                        ICCTraitsParameters.Add(filter.DisplayName + "_Min", selectMinMaxFilterItem.SelectedMinItem.ToString());
                    }
                    if (selectMinMaxFilterItem.UserMaxValue != selectMinMaxFilterItem.MaximumDoubleValue)
                    {
                        ICCTraitsParameters.Add(filter.DisplayName + "_Max", selectMinMaxFilterItem.SelectedMaxItem.ToString());
                    }
                }
            }
            // The event is sent only when at least one range was moved, so untouched filters
            // produce no analytics call.
            if (ICCTraitsParameters.Count > 0)
            {
                Analytics.TrackEvent("ICC_Jersey_Traits_Filtered", ICCTraitsParameters);
            }
        }

        public BullTraitMinMax ICCMinMax
        {
            get
            {
                return iCCMinMax;
            }
            set
            {
                iCCMinMax = value;
                OnPropertyChanged("ICCMinMax");
            }
        }

        public SelectMinMaxFilterItem ICCFilter
        {
            get
            {
                return iCCFilter;
            }
            set
            {
                iCCFilter = value;
                OnPropertyChanged("ICCFilter");
            }
        }

        /// <summary>
        /// The stored value is what the item's CheckAndSetFilterReturnSelectedMinValue returns for
        /// the incoming value, so the item receives every selection made through this setter. While
        /// ICCFilter is null, the value is stored as given.
        /// </summary>
        public double ICCMinSelectedItem
        {
            get
            {
                return iCCMinSelectedItem;
            }
            set
            {
                iCCMinSelectedItem = ICCFilter?.CheckAndSetFilterReturnSelectedMinValue(value) ?? value;
                OnPropertyChanged("ICCMinSelectedItem");
            }
        }

        /// <summary>
        /// Same pattern as the minimum, through the item's maximum check method.
        /// </summary>
        public double ICCMaxSelectedItem
        {
            get
            {
                return iCCMaxSelectedItem;
            }
            set
            {
                iCCMaxSelectedItem = ICCFilter?.CheckAndSetFilterReturnSelectedMaxValue(value) ?? value;
                OnPropertyChanged("ICCMaxSelectedItem");
            }
        }

        /// <summary>
        /// If Filter has no ICC item, the blank item is filled with the translated display name,
        /// the trait bounds as both limits and selection, and group ICC, then added to Filter.
        /// Otherwise the existing item replaces ICCFilter, so choices already carried by the Filter
        /// are reloaded. Either way the selection properties are then filled from the item.
        /// </summary>
        public void PopICCFilter()
        {
            if (!Filter.FilterItems.Contains(Filter.FilterItems.Where(c => c.Name == "ICC").FirstOrDefault()))
            {
                ICCFilter.DisplayName = TranslationHelper.Translate("ICC");
                ICCFilter.Name = "ICC";
                ICCFilter.MappingName = TranslationHelper.Translate("ICC");
                ICCFilter.MinimumDoubleValue = ICCMinMax.MinValue;
                ICCFilter.MaximumDoubleValue = ICCMinMax.MaxValue;
                ICCFilter.SelectedMinItem = ICCMinMax.MinValue;
                ICCFilter.SelectedMaxItem = ICCMinMax.MaxValue;
                ICCFilter.FilterOptionGroup = "ICC";
                Filter.FilterItems.Add(ICCFilter);
                OnPropertyChanged("ICCFilter");
                PopICCFilterValues();
            }
            else
            {
                ICCFilter = Filter.FilterItems.Where(c => c.Name == "ICC").FirstOrDefault() as SelectMinMaxFilterItem ?? null;
                OnPropertyChanged("ICCFilter");
                PopICCFilterValues();
            }
        }

        /// <summary>
        /// Routes the item selections through the setters, which pass them to the item check
        /// methods and raise change notifications for the bindings.
        /// </summary>
        private void PopICCFilterValues()
        {
            ICCMinSelectedItem = ICCFilter.SelectedMinItem;
            ICCMaxSelectedItem = ICCFilter.SelectedMaxItem;
        }

        public BullTraitMinMax CheeseMaximizerMinMax
        {
            get
            {
                return cheeseMaximizerMinMax;
            }
            set
            {
                cheeseMaximizerMinMax = value;
                OnPropertyChanged("CheeseMaximizerMinMax");
            }
        }

        public SelectMinMaxFilterItem CheeseMaximizerFilter
        {
            get
            {
                return cheeseMaximizerFilter;
            }
            set
            {
                cheeseMaximizerFilter = value;
                OnPropertyChanged("CheeseMaximizerFilter");
            }
        }

        /// <summary>
        /// Same routing as ICCMinSelectedItem, through CheeseMaximizerFilter.
        /// </summary>
        public double CheeseMaximizerMinSelectedItem
        {
            get
            {
                return cheeseMaximizerMinSelectedItem;
            }
            set
            {
                cheeseMaximizerMinSelectedItem = CheeseMaximizerFilter?.CheckAndSetFilterReturnSelectedMinValue(value) ?? value;
                OnPropertyChanged("CheeseMaximizerMinSelectedItem");
            }
        }

        public double CheeseMaximizerMaxSelectedItem
        {
            get
            {
                return cheeseMaximizerMaxSelectedItem;
            }
            set
            {
                cheeseMaximizerMaxSelectedItem = CheeseMaximizerFilter?.CheckAndSetFilterReturnSelectedMaxValue(value) ?? value;
                OnPropertyChanged("CheeseMaximizerMaxSelectedItem");
            }
        }

        /// <summary>
        /// Same flow as PopICCFilter, with CheeseMaximizer as name and MappingName, and ICC as the
        /// option group shared by all four traits.
        /// </summary>
        public void PopCheeseMaximizerFilter()
        {
            if (!Filter.FilterItems.Contains(Filter.FilterItems.Where(c => c.Name == "CheeseMaximizer").FirstOrDefault()))
            {
                CheeseMaximizerFilter.DisplayName = TranslationHelper.Translate("CheeseMaximizer");
                CheeseMaximizerFilter.Name = "CheeseMaximizer";
                CheeseMaximizerFilter.MappingName = "CheeseMaximizer";
                CheeseMaximizerFilter.MinimumDoubleValue = CheeseMaximizerMinMax.MinValue;
                CheeseMaximizerFilter.MaximumDoubleValue = CheeseMaximizerMinMax.MaxValue;
                CheeseMaximizerFilter.SelectedMinItem = CheeseMaximizerMinMax.MinValue;
                CheeseMaximizerFilter.SelectedMaxItem = CheeseMaximizerMinMax.MaxValue;
                CheeseMaximizerFilter.FilterOptionGroup = "ICC";
                Filter.FilterItems.Add(CheeseMaximizerFilter);
                OnPropertyChanged("CheeseMaximizerFilter");
                PopCheeseMaximizerFilterValues();
            }
            else
            {
                // Adopting the existing item means later setter calls act on the object stored in
                // Filter, not on the blank one created at construction.
                CheeseMaximizerFilter = Filter.FilterItems.Where(c => c.Name == "CheeseMaximizer").FirstOrDefault() as SelectMinMaxFilterItem ?? null;
                OnPropertyChanged("CheeseMaximizerFilter");
                PopCheeseMaximizerFilterValues();
            }
        }

        /// <summary>
        /// Must run after CheeseMaximizerFilter is settled, because the setters read that property
        /// to check each value.
        /// </summary>
        private void PopCheeseMaximizerFilterValues()
        {
            CheeseMaximizerMinSelectedItem = CheeseMaximizerFilter.SelectedMinItem;
            CheeseMaximizerMaxSelectedItem = CheeseMaximizerFilter.SelectedMaxItem;
        }




        public BullTraitMinMax SustainabilityMinMax
        {
            get
            {
                return sustainabilityMinMax;
            }
            set
            {
                sustainabilityMinMax = value;
                OnPropertyChanged("SustainabilityMinMax");
            }
        }

        public SelectMinMaxFilterItem SustainabilityFilter
        {
            get
            {
                return sustainabilityFilter;
            }
            set
            {
                sustainabilityFilter = value;
                OnPropertyChanged("SustainabilityFilter");
            }
        }

        /// <summary>
        /// Same routing as ICCMinSelectedItem, through SustainabilityFilter.
        /// </summary>
        public double SustainabilityMinSelectedItem
        {
            get
            {
                return sustainabilityMinSelectedItem;
            }
            set
            {
                sustainabilityMinSelectedItem = SustainabilityFilter?.CheckAndSetFilterReturnSelectedMinValue(value) ?? value;
                OnPropertyChanged("SustainabilityMinSelectedItem");
            }
        }

        public double SustainabilityMaxSelectedItem
        {
            get
            {
                return sustainabilityMaxSelectedItem;
            }
            set
            {
                sustainabilityMaxSelectedItem = SustainabilityFilter?.CheckAndSetFilterReturnSelectedMaxValue(value) ?? value;
                OnPropertyChanged("SustainabilityMaxSelectedItem");
            }
        }

        /// <summary>
        /// Same flow as PopICCFilter, with Sustainability as name and MappingName.
        /// </summary>
        public void PopSustainabilityFilter()
        {
            if (!Filter.FilterItems.Contains(Filter.FilterItems.Where(c => c.Name == "Sustainability").FirstOrDefault()))
            {
                SustainabilityFilter.DisplayName = TranslationHelper.Translate("Sustainability");
                SustainabilityFilter.Name = "Sustainability";
                SustainabilityFilter.MappingName = "Sustainability";
                SustainabilityFilter.MinimumDoubleValue = SustainabilityMinMax.MinValue;
                SustainabilityFilter.MaximumDoubleValue = SustainabilityMinMax.MaxValue;
                SustainabilityFilter.SelectedMinItem = SustainabilityMinMax.MinValue;
                SustainabilityFilter.SelectedMaxItem = SustainabilityMinMax.MaxValue;
                SustainabilityFilter.FilterOptionGroup = "ICC";
                Filter.FilterItems.Add(SustainabilityFilter);
                OnPropertyChanged("SustainabilityFilter");
                PopSustainabilityFilterValues();
            }
            else
            {
                SustainabilityFilter = Filter.FilterItems.Where(c => c.Name == "Sustainability").FirstOrDefault() as SelectMinMaxFilterItem ?? null;
                OnPropertyChanged("SustainabilityFilter");
                PopSustainabilityFilterValues();
            }
        }

        /// <summary>
        /// Copies the item selections back through the setters, as for the other traits.
        /// </summary>
        private void PopSustainabilityFilterValues()
        {
            SustainabilityMinSelectedItem = SustainabilityFilter.SelectedMinItem;
            SustainabilityMaxSelectedItem = SustainabilityFilter.SelectedMaxItem;
        }

        public BullTraitMinMax FertilityMinMax
        {
            get
            {
                return fertilityMinMax;
            }
            set
            {
                fertilityMinMax = value;
                OnPropertyChanged("FertilityMinMax");
            }
        }

        public SelectMinMaxFilterItem FertilityFilter
        {
            get
            {
                return fertilityFilter;
            }
            set
            {
                fertilityFilter = value;
                OnPropertyChanged("FertilityFilter");
            }
        }

        /// <summary>
        /// Same routing as ICCMinSelectedItem, through FertilityFilter.
        /// </summary>
        public double FertilityMinSelectedItem
        {
            get
            {
                return fertilityMinSelectedItem;
            }
            set
            {
                fertilityMinSelectedItem = FertilityFilter?.CheckAndSetFilterReturnSelectedMinValue(value) ?? value;
                OnPropertyChanged("FertilityMinSelectedItem");
            }
        }

        public double FertilityMaxSelectedItem
        {
            get
            {
                return fertilityMaxSelectedItem;
            }
            set
            {
                fertilityMaxSelectedItem = FertilityFilter?.CheckAndSetFilterReturnSelectedMaxValue(value) ?? value;
                OnPropertyChanged("FertilityMaxSelectedItem");
            }
        }

        /// <summary>
        /// Same flow as PopICCFilter, with Fertility as name and MappingName; this is the last
        /// trait PopFilters handles before building rows.
        /// </summary>
        public void PopFertilityFilter()
        {
            if (!Filter.FilterItems.Contains(Filter.FilterItems.Where(c => c.Name == "Fertility").FirstOrDefault()))
            {
                FertilityFilter.DisplayName = TranslationHelper.Translate("Fertility");
                FertilityFilter.Name = "Fertility";
                FertilityFilter.MappingName = "Fertility";
                FertilityFilter.MinimumDoubleValue = FertilityMinMax.MinValue;
                FertilityFilter.MaximumDoubleValue = FertilityMinMax.MaxValue;
                FertilityFilter.SelectedMinItem = FertilityMinMax.MinValue;
                FertilityFilter.SelectedMaxItem = FertilityMinMax.MaxValue;
                FertilityFilter.FilterOptionGroup = "ICC";
                Filter.FilterItems.Add(FertilityFilter);
                OnPropertyChanged("FertilityFilter");
                PopFertilityFilterValues();
            }
            else
            {
                FertilityFilter = Filter.FilterItems.Where(c => c.Name == "Fertility").FirstOrDefault() as SelectMinMaxFilterItem ?? null;
                OnPropertyChanged("FertilityFilter");
                PopFertilityFilterValues();
            }
        }

        /// <summary>
        /// Fills the Fertility selection from the item through the setters, which raise change
        /// notifications for the bindings.
        /// </summary>
        private void PopFertilityFilterValues()
        {
            FertilityMinSelectedItem = FertilityFilter.SelectedMinItem;
            FertilityMaxSelectedItem = FertilityFilter.SelectedMaxItem;
        }

        /// <summary>
        /// Creates blank filter items and fetches each trait's bounds by name from FilterService,
        /// starting every selection at the full range. Writing the backing fields skips the item
        /// check methods and change notifications; PopFilters later sets the selections again
        /// through the setters.
        /// </summary>
        public void SetUpRangeSliders()
        {
            //default stuff
            ICCFilter = new SelectMinMaxFilterItem();
            CheeseMaximizerFilter = new SelectMinMaxFilterItem();
            SustainabilityFilter = new SelectMinMaxFilterItem();
            FertilityFilter = new SelectMinMaxFilterItem();
            ICCFilter = new SelectMinMaxFilterItem();

            // The bounds must be fetched before the lines below read MinValue and MaxValue from
            // them.
            ICCMinMax = FilterService.GetMinMax("ICC");
            iCCMinSelectedItem = ICCMinMax.MinValue;
            iCCMaxSelectedItem = ICCMinMax.MaxValue;

            CheeseMaximizerMinMax = FilterService.GetMinMax("CheeseMaximizer");
            cheeseMaximizerMinSelectedItem = CheeseMaximizerMinMax.MinValue;
            cheeseMaximizerMaxSelectedItem = CheeseMaximizerMinMax.MaxValue;

            SustainabilityMinMax = FilterService.GetMinMax("Sustainability");
            sustainabilityMinSelectedItem = SustainabilityMinMax.MinValue;
            sustainabilityMaxSelectedItem = SustainabilityMinMax.MaxValue;

            // Fertility is set up last; the order of the four traits here does not affect the row
            // order, which PopMinMaxFilters fixes.
            FertilityMinMax = FilterService.GetMinMax("Fertility");
            fertilityMinSelectedItem = FertilityMinMax.MinValue;
            fertilityMaxSelectedItem = FertilityMinMax.MaxValue;
        }
    }
}
