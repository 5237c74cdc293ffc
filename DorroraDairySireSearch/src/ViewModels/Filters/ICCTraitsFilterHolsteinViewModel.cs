/*
 * Drives a page that narrows four bull-trait ranges (ICC, FertilityAndFitness, Health,
 * ProductionEfficiency) on a Filter object passed in by navigation. At construction, FilterService
 * supplies each trait's bounds and a blank range item is created for each trait. When the page
 * loads with a Filter, PopFilters makes sure each trait has an item in Filter.FilterItems, adding
 * the blank one or adopting the existing one. It then copies that item's selected range into the
 * bound min/max properties and builds the row view models that size the list. The min/max setters
 * route every value through the item's CheckAndSet methods, and the reset commands push the bounds
 * back through them. Done reports narrowed ranges to analytics before navigating back; most
 * methods read Filter without a null check, so they rely on a Filter having been loaded.
 */
namespace Dorrora.DairySireSearch.ViewModels.Filters
{
    #region Using Directives

    using Dorrora.DairySireSearch.Helpers;
    using Dorrora.DairySireSearch.Models;
    using Dorrora.DairySireSearch.Models.Filters;
    using Dorrora.DairySireSearch.Services;
    using Microsoft.AppCenter.Analytics;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Threading.Tasks;
    using Xamarin.Forms;

    #endregion

    /// <summary>
    /// The base class supplies OnPropertyChanged and the OnPageLoadedAsync/OnPageReturned hooks
    /// overridden below.
    /// </summary>
    public class ICCTraitsFilterHolsteinViewModel : Skyline.Forms.BasePageViewModel
    {
        #region Fields
        private Filter filter;
        /// <summary>
        /// Used only by SendICCTraitsAnalytics to choose which filter items are reported; the match
        /// is on each item's Name, not its translated DisplayName.
        /// </summary>
        private List<string> ICCFilterNames = new List<string>
        {
            "ICC",
            "FertilityAndFitness",
            "Health",
            "ProductionEfficiency"
        };
        private ObservableCollection<MinMaxFilterViewModel> minMaxFilters;
        /// <summary>
        /// Placeholder height that is shown until PopMinMaxFilters replaces it with row count times
        /// the data template height.
        /// </summary>
        private double minMaxFilterListHeight = 535;
        private ObservableCollection<MinMaxFilterViewModel> additionalMinMaxFilters;
        /// <summary>
        /// Placeholder height that PopAdditionalMinMaxFilters overwrites with the row count times
        /// the data template height.
        /// </summary>
        private double additionalMinMaxFilterListHeight = 310;
        private BullTraitMinMax iCCMinMax = FilterService.GetMinMax("ICC");
        /// <summary>
        /// Starts as the blank item from SetUpRangeSliders; PopICCFilter either adds this object to
        /// Filter.FilterItems or swaps it for the item already there.
        /// </summary>
        private SelectMinMaxFilterItem iCCFilter;
        /// <summary>
        /// Assigned directly in SetUpRangeSliders; every later write goes through
        /// ICCMinSelectedItem so the ICC item is updated too.
        /// </summary>
        private double iCCMinSelectedItem;
        private double iCCMaxSelectedItem;
        private BullTraitMinMax fertilityAndFitnessMinMax;
        private SelectMinMaxFilterItem fertilityAndFitnessFilter;
        private double fertilityAndFitnessMinSelectedItem;
        private double fertilityAndFitnessMaxSelectedItem;
        private BullTraitMinMax healthMinMax;
        private SelectMinMaxFilterItem healthFilter;
        private double healthMinSelectedItem;
        private double healthMaxSelectedItem;
        private BullTraitMinMax productionEfficiencyMinMax;
        private SelectMinMaxFilterItem productionEfficiencyFilter;
        private double productionEfficiencyMinSelectedItem;
        private double productionEfficiencyMaxSelectedItem;
        #endregion

        #region Constructors
        /// <summary>
        /// The collections must exist before SetUpRangeSliders and before any PopFilters call,
        /// because PopMinMaxFilters appends to MinMaxFilters without creating it.
        /// </summary>
        public ICCTraitsFilterHolsteinViewModel()
        {
            //Initialize Commands
            OnResetSelectMinMaxFilterClickedCommand = new Command((selectedItem) => OnResetSelectMinMaxFilterClicked(selectedItem));
            MinMaxFilters = new ObservableCollection<MinMaxFilterViewModel>();
            AdditionalMinMaxFilters = new ObservableCollection<MinMaxFilterViewModel>();
            SetUpRangeSliders();
            OnBackClickedCommand = new Command((selectedItem) => OnBackClicked(null));
            
        }

        /// <summary>
        /// Leaves the page without calling SendICCTraitsAnalytics, unlike OnDoneClicked.
        /// </summary>
        private async void OnBackClicked(object selectedItem)
        {
            await Skyline.Forms.AppNavigation.PopAsync();

        }
        #endregion


        #region Commands
        public System.Windows.Input.ICommand OnBackClickedCommand { get; set; }
        #endregion

        #region Properties
        /// <summary>
        /// Holds the same object that was passed as the view parameter, so items that the Pop
        /// methods add to FilterItems also appear in the caller's Filter.
        /// </summary>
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

        #endregion

        #region Clear Filters

        public System.Windows.Input.ICommand OnRemoveAllClickedCommand { get; private set; }

        /// <summary>
        /// The parameter is ignored. Each reset goes through the property setters, so every range
        /// item also receives its bounds; the row view models are reset afterwards.
        /// </summary>
        private void OnRemoveAllClicked(object selectedItem)
        {
            ICCMinSelectedItem = ICCMinMax.MinValue;
            ICCMaxSelectedItem = ICCMinMax.MaxValue;
            FertilityAndFitnessMinSelectedItem = FertilityAndFitnessMinMax.MinValue;
            FertilityAndFitnessMaxSelectedItem = FertilityAndFitnessMinMax.MaxValue;
            HealthMinSelectedItem = HealthMinMax.MinValue;
            HealthMaxSelectedItem = HealthMinMax.MaxValue;
            ProductionEfficiencyMinSelectedItem = ProductionEfficiencyMinMax.MinValue;
            ProductionEfficiencyMaxSelectedItem = ProductionEfficiencyMinMax.MaxValue;
            ResetMinMaxFiltersInLists();
        }

        #endregion

        #region MinMaxFilter




        #region Main Filters

        public ObservableCollection<MinMaxFilterViewModel> MinMaxFilters
        {
            get
            {
                return minMaxFilters;
            }

            set
            {
                minMaxFilters = value;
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
        /// Appends one row per trait that is present in Filter and then sizes the list from the row
        /// count. It does not clear the collection first, so each call adds another set of rows.
        /// </summary>
        public void PopMinMaxFilters()
        {

            try
            {
                // Rows are added in this order (ICC, ProductionEfficiency, Health,
                // FertilityAndFitness), not in the order of the Filter's items. When this runs
                // from PopFilters, all four items have just been ensured, so all four rows are
                // added.
                if (FilterContainsFilterOption("ICC"))
                {
                    MinMaxFilters.Add(new MinMaxFilterViewModel(ICCMinMax, ICCFilter, ICCMinSelectedItem, ICCMaxSelectedItem));
                }

                if (FilterContainsFilterOption("ProductionEfficiency"))
                {
                    MinMaxFilters.Add(new MinMaxFilterViewModel(ProductionEfficiencyMinMax, ProductionEfficiencyFilter, ProductionEfficiencyMinSelectedItem, ProductionEfficiencyMaxSelectedItem));
                }

                if (FilterContainsFilterOption("Health"))
                {
                    MinMaxFilters.Add(new MinMaxFilterViewModel(HealthMinMax, HealthFilter, HealthMinSelectedItem, HealthMaxSelectedItem));
                }

                if (FilterContainsFilterOption("FertilityAndFitness"))
                {
                    MinMaxFilters.Add(new MinMaxFilterViewModel(FertilityAndFitnessMinMax, FertilityAndFitnessFilter, FertilityAndFitnessMinSelectedItem, FertilityAndFitnessMaxSelectedItem));
                }

                // The resource is unboxed as int; for example, four rows with a template height of
                // 100 give a height of 400.
                MinMaxFilterListHeight = MinMaxFilters.Count * (int)Application.Current.Resources["MinMaxFilterDataTemplateHeight"];
            }
            catch (Exception ex)
            {
                // The exception is swallowed. Rows added before the failure stay in the list, and
                // the height keeps its previous value.
                ex.GetBaseException();
            }
        }


        #endregion

        #region Additional Filters

        public ObservableCollection<MinMaxFilterViewModel> AdditionalMinMaxFilters
        {
            get
            {
                return additionalMinMaxFilters;
            }

            set
            {
                additionalMinMaxFilters = value;
                OnPropertyChanged("AdditionalMinMaxFilters");
            }
        }

        public double AdditionalMinMaxFilterListHeight
        {
            get
            {
                return additionalMinMaxFilterListHeight;
            }

            set
            {
                additionalMinMaxFilterListHeight = value;
                OnPropertyChanged("AdditionalMinMaxFilterListHeight");
            }
        }
        /// <summary>
        /// Only recomputes the height from the current count; an empty collection makes the height
        /// 0.
        /// </summary>
        public void PopAdditionalMinMaxFilters()
        {
            AdditionalMinMaxFilterListHeight = AdditionalMinMaxFilters.Count * (int)Application.Current.Resources["MinMaxFilterDataTemplateHeight"];
        }

        #endregion

        /// <summary>
        /// Passes null to each row's reset handler, so rows in both lists return to their own
        /// defaults after the page-level values are reset.
        /// </summary>
        private void ResetMinMaxFiltersInLists()
        {
            foreach (MinMaxFilterViewModel minMaxFilterViewModel in MinMaxFilters)
            {
                minMaxFilterViewModel.OnResetSelectMinMaxFilterClicked(null);
            }
            foreach (MinMaxFilterViewModel minMaxFilterViewModel in AdditionalMinMaxFilters)
            {
                minMaxFilterViewModel.OnResetSelectMinMaxFilterClicked(null);
            }
        }


        /// <summary>
        /// True when some item in FilterItems has this Name. When none matches, the lookup yields
        /// null and Contains is asked about null. Filter must be non-null.
        /// </summary>
        public bool FilterContainsFilterOption(string filterOptionName)
        {
            return Filter.FilterItems.Contains(Filter.FilterItems.Where(c => c.Name == filterOptionName).FirstOrDefault());
        }

        #region ResetSelectMinMaxFilter

        public System.Windows.Input.ICommand OnResetSelectMinMaxFilterClickedCommand { get; private set; }

        /// <summary>
        /// Handles a reset for one trait by restoring both ends of that trait's range to the bounds
        /// from FilterService, going through the setters.
        /// </summary>
        private void OnResetSelectMinMaxFilterClicked(object selectedItem)
        {
            // The command parameter must be a SelectMinMaxFilterItem; any other object makes
            // minMaxFilter null before Name is read.
            var minMaxFilter = selectedItem as SelectMinMaxFilterItem;
            string filterName = minMaxFilter.Name;
            switch (filterName)
            {
                case "ICC":
                    ICCMinSelectedItem = ICCMinMax.MinValue;
                    ICCMaxSelectedItem = ICCMinMax.MaxValue;
                    break;
                case "FertilityAndFitness":
                    FertilityAndFitnessMinSelectedItem = FertilityAndFitnessMinMax.MinValue;
                    FertilityAndFitnessMaxSelectedItem = FertilityAndFitnessMinMax.MaxValue;
                    break;
                case "Health":
                    HealthMinSelectedItem = HealthMinMax.MinValue;
                    HealthMaxSelectedItem = HealthMinMax.MaxValue;
                    break;
                case "ProductionEfficiency":
                    ProductionEfficiencyMinSelectedItem = ProductionEfficiencyMinMax.MinValue;
                    ProductionEfficiencyMaxSelectedItem = ProductionEfficiencyMinMax.MaxValue;
                    break;
                // Names outside the four traits leave every value unchanged.
                default:
                    break;
            }

        }

        #endregion
        /// <summary>
        /// Called when the page is navigated to. Only a Filter parameter triggers PopFilters.
        /// </summary>
        public override async Task OnPageLoadedAsync(Type previousPage, object viewParameter)
        {
            if (viewParameter == null)
            {
                // With no parameter, Filter is cleared and nothing is populated; the analytics and
                // Pop methods would then read a null Filter.
                Filter = null;
            }
            else
            {
                // A parameter of any other type leaves Filter and the lists as they were.
                if (viewParameter is Filter)
                {
                    Filter = viewParameter as Filter;
                    PopFilters();
                }
            }
            await base.OnPageLoadedAsync(previousPage, viewParameter);
        }

        /// <summary>
        /// Swaps in the returned Filter but does not call PopFilters, so the range items and rows
        /// still refer to whatever was populated before.
        /// </summary>
        public override async Task OnPageReturned(Type previousPage, object viewParameter)
        {
            if (viewParameter is Filter)
            {
                Filter = viewParameter as Filter;
                OnPropertyChanged("Filter");
            }
            await base.OnPageReturned(previousPage, viewParameter);
        }

        /// <summary>
        /// Order matters: the four Pop*Filter calls set the range item properties that
        /// PopMinMaxFilters then wraps in rows.
        /// </summary>
        public void PopFilters()
        {
            //Use this to pop all the filters
            PopICCFilter();
            PopProductionEfficiencyFilter();
            PopHealthFilter();
            PopFertilityAndFitnessFilter();
            PopMinMaxFilters();
            PopAdditionalMinMaxFilters();
        }


        #region Done Clicked

        public System.Windows.Input.ICommand OnDoneClickedCommand { get; private set; }

        /// <summary>
        /// Reports narrowed ranges before leaving the page, so analytics reads the Filter as the
        /// user left it.
        /// </summary>
        private async void OnDoneClicked()
        {
            SendICCTraitsAnalytics();
            await Skyline.Forms.AppNavigation.PopAsync();
        }

        /// <summary>
        /// Builds one key per narrowed end of each trait range, comparing the user value with the
        /// item's bound exactly. For example, if only the Health minimum was raised, the event
        /// carries a single key (Health's DisplayName plus "_Min") with SelectedMinItem as text.
        /// </summary>
        private void SendICCTraitsAnalytics()
        {
            Dictionary<string, string> pairs = new Dictionary<string, string>();
            var filteredItems = Filter.FilterItems.Where(f => ICCFilterNames.Contains(f.Name));
            foreach (var item in filteredItems)
            {
                var filterItem = item as SelectMinMaxFilterItem;
                // Items with a matching name that are not SelectMinMaxFilterItem are skipped.
                if (filterItem != null)
                {
                    //Analytic reporting
                    if (filterItem.UserMinValue != filterItem.MinimumDoubleValue)
                    {
                        // Dictionary.Add throws if two reported items share a DisplayName, because
                        // the key would repeat.
                        pairs.Add(item.DisplayName + "_Min", filterItem.SelectedMinItem.ToString());
                    }
                    if (filterItem.UserMaxValue != filterItem.MaximumDoubleValue)
                    {
                        pairs.Add(item.DisplayName + "_Max", filterItem.SelectedMaxItem.ToString());
                    }
                }
            }
            // No event is sent when every range still spans its full bounds.
            if (pairs.Count > 0)
            {
                Analytics.TrackEvent("ICC_Holstein_Traits_Filtered", pairs);
            }

        }
        #endregion


        #region ICC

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
        public SelectMinMaxFilterItem ICCFilter { get { return iCCFilter; } set { iCCFilter = value; OnPropertyChanged("ICCFilter"); } }

        public double ICCMinSelectedItem
        {
            get
            {
                return iCCMinSelectedItem;
            }

            set
            {
                // The value goes to the ICC item's CheckAndSet method, and whatever that returns
                // is stored. While ICCFilter is null, the value is stored as given.
                iCCMinSelectedItem = ICCFilter?.CheckAndSetFilterReturnSelectedMinValue(value) ?? value;
                OnPropertyChanged("ICCMinSelectedItem");
            }
        }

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
        /// Ensures Filter holds an ICC range item, then copies that item's selection into the bound
        /// properties.
        /// </summary>
        public void PopICCFilter()
        {
            // Insert path: no item named ICC exists, so the blank item is filled with the full
            // bounds as its selection.
            if (!Filter.FilterItems.Contains(Filter.FilterItems.Where(c => c.Name == "ICC").FirstOrDefault()))
            {
                //Need to insert
                ICCFilter.DisplayName = TranslationHelper.Translate("ICC");
                ICCFilter.Name = "ICC";
                // Only ICC translates its MappingName; the other three traits use the raw name.
                ICCFilter.MappingName = TranslationHelper.Translate("ICC");
                ICCFilter.MinimumDoubleValue = ICCMinMax.MinValue;
                ICCFilter.MaximumDoubleValue = ICCMinMax.MaxValue;
                ICCFilter.SelectedMinItem = ICCMinMax.MinValue;
                ICCFilter.SelectedMaxItem = ICCMinMax.MaxValue;
                // All four traits are put in the "ICC" option group.
                ICCFilter.FilterOptionGroup = "ICC";
                // The object added is ICCFilter itself, so later setter calls act on the item that
                // lives inside Filter.
                Filter.FilterItems.Add(ICCFilter);

                OnPropertyChanged("ICCFilter");
                PopICCFilterValues();
            }
            else
            {
                // Adopts the existing item. The as cast yields null for another item type, and
                // PopICCFilterValues reads this property directly, so that item must be a
                // SelectMinMaxFilterItem.
                ICCFilter = Filter.FilterItems.Where(c => c.Name == "ICC").FirstOrDefault() as SelectMinMaxFilterItem;
                OnPropertyChanged("ICCFilter");

                PopICCFilterValues();
            }
        }

        /// <summary>
        /// Copying through the setters feeds the item's own selection back into its CheckAndSet
        /// methods, so the bound value and the item agree.
        /// </summary>
        private void PopICCFilterValues()
        {
            ICCMinSelectedItem = ICCFilter.SelectedMinItem;
            ICCMaxSelectedItem = ICCFilter.SelectedMaxItem;

        }
        #endregion

        #region FertilityAndFitness

        public BullTraitMinMax FertilityAndFitnessMinMax
        {
            get
            {
                return fertilityAndFitnessMinMax;
            }

            set
            {
                fertilityAndFitnessMinMax = value;
                OnPropertyChanged("FertilityAndFitnessMinMax");
            }
        }
        public SelectMinMaxFilterItem FertilityAndFitnessFilter
        {
            get
            {
                return fertilityAndFitnessFilter;
            }
            set
            {
                fertilityAndFitnessFilter = value;
                OnPropertyChanged("FertilityAndFitnessFilter");
            }
        }

        public double FertilityAndFitnessMinSelectedItem
        {
            get
            {
                return fertilityAndFitnessMinSelectedItem;
            }

            set
            {
                fertilityAndFitnessMinSelectedItem = FertilityAndFitnessFilter?.CheckAndSetFilterReturnSelectedMinValue(value) ?? value;
                OnPropertyChanged("FertilityAndFitnessMinSelectedItem");
            }
        }

        public double FertilityAndFitnessMaxSelectedItem
        {
            get
            {
                return fertilityAndFitnessMaxSelectedItem;
            }

            set
            {
                fertilityAndFitnessMaxSelectedItem = FertilityAndFitnessFilter?.CheckAndSetFilterReturnSelectedMaxValue(value) ?? value;
                OnPropertyChanged("FertilityAndFitnessMaxSelectedItem");
            }
        }

        /// <summary>
        /// Same insert-or-adopt logic as PopICCFilter, for the FertilityAndFitness item.
        /// </summary>
        public void PopFertilityAndFitnessFilter()
        {
            if (!Filter.FilterItems.Contains(Filter.FilterItems.Where(c => c.Name == "FertilityAndFitness").FirstOrDefault()))
            {
                //Need to insert
                FertilityAndFitnessFilter.DisplayName = TranslationHelper.Translate("FertilityAndFitness");
                FertilityAndFitnessFilter.Name = "FertilityAndFitness";
                FertilityAndFitnessFilter.MappingName = "FertilityAndFitness";
                FertilityAndFitnessFilter.MinimumDoubleValue = FertilityAndFitnessMinMax.MinValue;
                FertilityAndFitnessFilter.MaximumDoubleValue = FertilityAndFitnessMinMax.MaxValue;
                FertilityAndFitnessFilter.SelectedMinItem = FertilityAndFitnessMinMax.MinValue;
                FertilityAndFitnessFilter.SelectedMaxItem = FertilityAndFitnessMinMax.MaxValue;
                FertilityAndFitnessFilter.FilterOptionGroup = "ICC";
                Filter.FilterItems.Add(FertilityAndFitnessFilter);

                OnPropertyChanged("FertilityAndFitnessFilter");
                PopFertilityAndFitnessFilterValues();
            }
            else
            {
                FertilityAndFitnessFilter = Filter.FilterItems.Where(c => c.Name == "FertilityAndFitness").FirstOrDefault() as SelectMinMaxFilterItem;
                OnPropertyChanged("FertilityAndFitnessFilter");

                PopFertilityAndFitnessFilterValues();
            }
        }

        /// <summary>
        /// Same role as PopICCFilterValues: the copy goes through the setters and back into the
        /// item's CheckAndSet methods.
        /// </summary>
        private void PopFertilityAndFitnessFilterValues()
        {
            FertilityAndFitnessMinSelectedItem = FertilityAndFitnessFilter.SelectedMinItem;
            FertilityAndFitnessMaxSelectedItem = FertilityAndFitnessFilter.SelectedMaxItem;

        }
        #endregion

        #region Health

        public BullTraitMinMax HealthMinMax
        {
            get
            {
                return healthMinMax;
            }

            set
            {
                healthMinMax = value;
                OnPropertyChanged("HealthMinMax");
            }
        }
        public SelectMinMaxFilterItem HealthFilter
        {
            get
            {
                return healthFilter;
            }
            set
            {
                healthFilter = value;
                OnPropertyChanged("HealthFilter");
            }
        }

        public double HealthMinSelectedItem
        {
            get
            {
                return healthMinSelectedItem;
            }

            set
            {
                healthMinSelectedItem = HealthFilter?.CheckAndSetFilterReturnSelectedMinValue(value) ?? value;
                OnPropertyChanged("HealthMinSelectedItem");
            }
        }

        public double HealthMaxSelectedItem
        {
            get
            {
                return healthMaxSelectedItem;
            }

            set
            {
                healthMaxSelectedItem = HealthFilter?.CheckAndSetFilterReturnSelectedMaxValue(value) ?? value;
                OnPropertyChanged("HealthMaxSelectedItem");
            }
        }

        /// <summary>
        /// Same insert-or-adopt logic as PopICCFilter, for the Health item.
        /// </summary>
        public void PopHealthFilter()
        {
            if (!Filter.FilterItems.Contains(Filter.FilterItems.Where(c => c.Name == "Health").FirstOrDefault()))
            {
                //Need to insert
                HealthFilter.DisplayName = TranslationHelper.Translate("Health");
                HealthFilter.Name = "Health";
                HealthFilter.MappingName = "Health";
                HealthFilter.MinimumDoubleValue = HealthMinMax.MinValue;
                HealthFilter.MaximumDoubleValue = HealthMinMax.MaxValue;
                HealthFilter.SelectedMinItem = HealthMinMax.MinValue;
                HealthFilter.SelectedMaxItem = HealthMinMax.MaxValue;
                HealthFilter.FilterOptionGroup = "ICC";
                Filter.FilterItems.Add(HealthFilter);

                OnPropertyChanged("HealthFilter");
                PopHealthFilterValues();
            }
            else
            {
                HealthFilter = Filter.FilterItems.Where(c => c.Name == "Health").FirstOrDefault() as SelectMinMaxFilterItem;
                OnPropertyChanged("HealthFilter");

                PopHealthFilterValues();
            }
        }

        private void PopHealthFilterValues()
        {
            HealthMinSelectedItem = HealthFilter.SelectedMinItem;
            HealthMaxSelectedItem = HealthFilter.SelectedMaxItem;

        }
        #endregion

        #region ProductionEfficiency

        public BullTraitMinMax ProductionEfficiencyMinMax
        {
            get
            {
                return productionEfficiencyMinMax;
            }

            set
            {
                productionEfficiencyMinMax = value;
                OnPropertyChanged("ProductionEfficiencyMinMax");
            }
        }
        public SelectMinMaxFilterItem ProductionEfficiencyFilter
        {
            get
            {
                return productionEfficiencyFilter;
            }
            set
            {
                productionEfficiencyFilter = value;
                OnPropertyChanged("ProductionEfficiencyFilter");
            }
        }
        public double ProductionEfficiencyMinSelectedItem
        {
            get
            {
                return productionEfficiencyMinSelectedItem;
            }

            set
            {
                productionEfficiencyMinSelectedItem = ProductionEfficiencyFilter?.CheckAndSetFilterReturnSelectedMinValue(value) ?? value;
                OnPropertyChanged("ProductionEfficiencyMinSelectedItem");
            }
        }

        public double ProductionEfficiencyMaxSelectedItem
        {
            get
            {
                return productionEfficiencyMaxSelectedItem;
            }

            set
            {
                productionEfficiencyMaxSelectedItem = ProductionEfficiencyFilter?.CheckAndSetFilterReturnSelectedMaxValue(value) ?? value;
                OnPropertyChanged("ProductionEfficiencyMaxSelectedItem");
            }
        }

        /// <summary>
        /// Same insert-or-adopt logic as PopICCFilter, for the ProductionEfficiency item.
        /// </summary>
        public void PopProductionEfficiencyFilter()
        {
            if (!Filter.FilterItems.Contains(Filter.FilterItems.Where(c => c.Name == "ProductionEfficiency").FirstOrDefault()))
            {
                //Need to insert
                ProductionEfficiencyFilter.DisplayName = TranslationHelper.Translate("ProductionEfficiency");
                ProductionEfficiencyFilter.Name = "ProductionEfficiency";
                ProductionEfficiencyFilter.MappingName = "ProductionEfficiency";
                ProductionEfficiencyFilter.MinimumDoubleValue = ProductionEfficiencyMinMax.MinValue;
                ProductionEfficiencyFilter.MaximumDoubleValue = ProductionEfficiencyMinMax.MaxValue;
                ProductionEfficiencyFilter.SelectedMinItem = ProductionEfficiencyMinMax.MinValue;
                ProductionEfficiencyFilter.SelectedMaxItem = ProductionEfficiencyMinMax.MaxValue;
                ProductionEfficiencyFilter.FilterOptionGroup = "ICC";
                Filter.FilterItems.Add(ProductionEfficiencyFilter);

                OnPropertyChanged("ProductionEfficiencyFilter");
                PopProductionEfficiencyFilterValues();
            }
            else
            {
                ProductionEfficiencyFilter = Filter.FilterItems.Where(c => c.Name == "ProductionEfficiency").FirstOrDefault() as SelectMinMaxFilterItem;
                OnPropertyChanged("ProductionEfficiencyFilter");

                PopProductionEfficiencyFilterValues();
            }
        }

        private void PopProductionEfficiencyFilterValues()
        {
            ProductionEfficiencyMinSelectedItem = ProductionEfficiencyFilter.SelectedMinItem;
            ProductionEfficiencyMaxSelectedItem = ProductionEfficiencyFilter.SelectedMaxItem;

        }
        #endregion



        #endregion

        #region Build custom range sliders

        /// <summary>
        /// Creates the Done and Remove All commands and a blank range item per trait, then loads
        /// each trait's bounds and starts its selection at the full range.
        /// </summary>
        public void SetUpRangeSliders()
        {
            //Initialize Properties
            OnDoneClickedCommand = new Command(() => OnDoneClicked());
            OnRemoveAllClickedCommand = new Command((selectedItem) => OnRemoveAllClicked(selectedItem));
            // These blank items are only placed into a Filter if PopFilters finds no item with the
            // same name there.
            ICCFilter = new SelectMinMaxFilterItem();
            FertilityAndFitnessFilter = new SelectMinMaxFilterItem();
            HealthFilter = new SelectMinMaxFilterItem();
            ProductionEfficiencyFilter = new SelectMinMaxFilterItem();
            ICCMinMax = FilterService.GetMinMax("ICC");
            // Backing fields are written directly, so the CheckAndSet methods are not called and
            // no change notice is raised for these values at construction.
            iCCMinSelectedItem = ICCMinMax.MinValue;
            iCCMaxSelectedItem = ICCMinMax.MaxValue;
            FertilityAndFitnessMinMax = FilterService.GetMinMax("FertilityAndFitness");
            fertilityAndFitnessMinSelectedItem = FertilityAndFitnessMinMax.MinValue;
            fertilityAndFitnessMaxSelectedItem = FertilityAndFitnessMinMax.MaxValue;
            HealthMinMax = FilterService.GetMinMax("Health");
            healthMinSelectedItem = HealthMinMax.MinValue;
            healthMaxSelectedItem = HealthMinMax.MaxValue;
            ProductionEfficiencyMinMax = FilterService.GetMinMax("ProductionEfficiency");
            productionEfficiencyMinSelectedItem = ProductionEfficiencyMinMax.MinValue;
            productionEfficiencyMaxSelectedItem = ProductionEfficiencyMinMax.MaxValue;
        }
        #endregion


    }
}
