/*
 * Drives the page for filtering bulls on production traits. It covers fourteen traits, and for
 * each one it keeps a slider range read from FilterService, a SelectMinMaxFilterItem that can live
 * in the shared Filter, and the currently selected lower and upper values. The constructor loads
 * every range and creates a blank item per trait. OnPageLoadedAsync then takes the Filter passed
 * in, adds or adopts an item for each trait the breed allows, and copies the saved selections into
 * the bound properties. Finally it builds three row lists of MinMaxFilterViewModel from whichever
 * traits the Filter holds, and sizes each list from a shared row-height resource.
 */
using Xamarin.Forms;
using System.Linq;
using System.Collections.ObjectModel;
using Skyline.Forms;
using Dorrora.DairySireSearch.Models.Filters;
using Dorrora.DairySireSearch.Services;
using System;
using Dorrora.DairySireSearch.Models;
using System.Threading.Tasks;
using Dorrora.DairySireSearch.Helpers;
using System.Collections.Generic;

namespace Dorrora.DairySireSearch.ViewModels.Filters
{
    /// <summary>
    /// Every selected-value setter below passes the incoming value to that trait's filter item and
    /// stores whatever the item returns. When the item reference is null, the raw value is kept
    /// instead. The page properties and the filter items therefore move together, as long as the
    /// item property points at the object that sits in Filter.FilterItems.
    /// </summary>
    public class ProductionTraitsFilterViewModel : BasePageViewModel
    {
        #region Variables

        /// <summary>
        /// Rows for the first list, covering at most seven traits. They are added only by
        /// PopMinMaxFilters, in the order of its if-blocks.
        /// </summary>
        private ObservableCollection<MinMaxFilterViewModel> minMaxFilters;
        /// <summary>
        /// Height used until PopMinMaxFilters runs. After that it becomes the row count times the
        /// template-height resource, so this starting value is visible only before a Filter has
        /// been loaded.
        /// </summary>
        private double minMaxFilterListHeight = 425;

        /// <summary>
        /// Rows for the second list, covering at most four traits, added by
        /// PopAdditionalMinMaxFilters.
        /// </summary>
        private ObservableCollection<MinMaxFilterViewModel> additionalMinMaxFilters;
        /// <summary>
        /// Starting height for the second list. PopAdditionalMinMaxFilters overwrites it with the
        /// same count-times-row-height rule.
        /// </summary>
        private double additionalMinMaxFilterListHeight = 340;

        /// <summary>
        /// Rows for the third list, covering at most three traits, added by PopZoetisMinMaxFilters.
        /// </summary>
        private ObservableCollection<MinMaxFilterViewModel> zoetisMinMaxFilters;

        /// <summary>
        /// The Filter received as the page parameter. Every Pop method, reset lookup and breed
        /// lookup reads Filter.FilterItems, so it must be non-null before any of them run.
        /// </summary>
        private Filter filter;

        /// <summary>
        /// Each trait uses the same four fields, repeated below for every trait: the filter item,
        /// the range from FilterService, and the selected lower and upper values.
        /// </summary>
        private SelectMinMaxFilterItem lifetimeNetMeritFilter;

        /// <summary>
        /// Bounds from FilterService for this trait. They set the slider ends on a newly added item
        /// and are the values that reset and Remove All restore.
        /// </summary>
        private BullTraitMinMax lifetimeNetMeritMinMax;

        /// <summary>
        /// Selected lower value as stored after the filter item's check. The bound property raises
        /// a change notification for it.
        /// </summary>
        private double lifetimeNetMeritMinSelectedItem;

        private double lifetimeNetMeritMaxSelectedItem;

        /// <summary>
        /// Starting height for the third list. PopZoetisMinMaxFilters overwrites it once a Filter
        /// loads.
        /// </summary>
        private double zoetisMinMaxFilterListHeight = 340;

        private SelectMinMaxFilterItem milkFilter;

        private BullTraitMinMax milkMinMax;

        private double milkMinSelectedItem;

        private double milkMaxSelectedItem;

        private SelectMinMaxFilterItem fatFilter;

        private BullTraitMinMax fatMinMax;

        private double fatMinSelectedItem;

        private double fatMaxSelectedItem;

        private SelectMinMaxFilterItem proteinFilter;

        private BullTraitMinMax proteinMinMax;

        private double proteinMinSelectedItem;

        private double proteinMaxSelectedItem;

        private SelectMinMaxFilterItem feedSavedFilter;

        private BullTraitMinMax feedSavedMinMax;

        private double feedSavedMinSelectedItem;

        private double feedSavedMaxSelectedItem;

        private SelectMinMaxFilterItem robotCompositeFilter;

        private BullTraitMinMax robotCompositeMinMax;

        private double robotCompositeMinSelectedItem;

        private double robotCompositeMaxSelectedItem;

        private SelectMinMaxFilterItem lifetimeNetMeritReliabilityFilter;

        private BullTraitMinMax lifetimeNetMeritReliabilityMinMax;

        private double lifetimeNetMeritReliabilityMinSelectedItem;

        private double lifetimeNetMeritReliabilityMaxSelectedItem;

        private SelectMinMaxFilterItem lifetimeCheeseMeritFilter;

        private BullTraitMinMax lifetimeCheeseMeritMinMax;

        private double lifetimeCheeseMeritMinSelectedItem;

        private double lifetimeCheeseMeritMaxSelectedItem;

        private SelectMinMaxFilterItem fatPercentFilter;

        private BullTraitMinMax fatPercentMinMax;

        private double fatPercentMinSelectedItem;

        private double fatPercentMaxSelectedItem;

        private SelectMinMaxFilterItem proteinPercentFilter;

        private BullTraitMinMax proteinPercentMinMax;

        private double proteinPercentMinSelectedItem;

        private double proteinPercentMaxSelectedItem;

        private SelectMinMaxFilterItem combinedFatAndProteinFilter;

        private BullTraitMinMax combinedFatAndProteinMinMax;

        private double combinedFatAndProteinMinSelectedItem;

        private double combinedFatAndProteinMaxSelectedItem;

        private SelectMinMaxFilterItem dairyWellnessProfitIndexFilter;

        private BullTraitMinMax dairyWellnessProfitIndexMinMax;

        private double dairyWellnessProfitIndexMinSelectedItem;

        private double dairyWellnessProfitIndexMaxSelectedItem;

        private SelectMinMaxFilterItem wellnessTraitIndexFilter;

        private BullTraitMinMax wellnessTraitIndexMinMax;

        private double wellnessTraitIndexMinSelectedItem;

        private double wellnessTraitIndexMaxSelectedItem;

        private SelectMinMaxFilterItem calfWellnessFilter;

        private BullTraitMinMax calfWellnessMinMax;

        private double calfWellnessMinSelectedItem;

        private double calfWellnessMaxSelectedItem;

        /// <summary>
        /// Set at page load to true only when the breed code is "HO" or "JE". All three
        /// *RemoveVisible properties combine it with their item's IsFilterActive.
        /// </summary>
        private bool isZoetisDisplayed = false;

        #endregion

        #region Constructor

        /// <summary>
        /// The order matters. Commands come first, then empty collections, and then
        /// SetUpRangeSliders, so every MinMax object and filter item exists before any command can
        /// fire or any page load reads them.
        /// </summary>
        public ProductionTraitsFilterViewModel()
        {
            OnDoneClickedCommand = new Command(OnDoneClicked);
            OnRemoveAllClickedCommand = new Command(OnRemoveAllClicked);
            // The command parameter is forwarded unchanged. The view must bind the row's
            // SelectMinMaxFilterItem as the parameter, because the handler switches on its Name.
            OnResetSelectMinMaxFilterClickedCommand = new Command((selectedItem) => OnResetSelectMinMaxFilterClicked(selectedItem));
            MinMaxFilters = new ObservableCollection<MinMaxFilterViewModel>();
            AdditionalMinMaxFilters = new ObservableCollection<MinMaxFilterViewModel>();
            ZoetisMinMaxFilters = new ObservableCollection<MinMaxFilterViewModel>();
            // Calls FilterService.GetMinMax synchronously for all fourteen traits while the view
            // model is being built.
            SetUpRangeSliders();
            // Whatever the view passes as a parameter is dropped, and OnBackClicked is called with
            // null because it never reads its argument.
            OnBackClickedCommand = new Command((selectedItem) => OnBackClicked(null));
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Only pops the page. Nothing is written back here, so whatever the filter items in the
        /// passed Filter hold at this point is what the caller sees.
        /// </summary>
        private async void OnBackClicked(object selectedItem)
        {
            await AppNavigation.PopAsync();
        }

        #endregion

        #region Commands

        public System.Windows.Input.ICommand OnBackClickedCommand { get; set; }
        #endregion

        #region Methods

        /// <summary>
        /// Resets every row view model in all three lists by calling its own reset handler with
        /// null. OnRemoveAllClicked resets the page's properties first and then calls this, so both
        /// the page values and the rows return to their bounds.
        /// </summary>
        private void ResetMinMaxFiltersInLists()
        {
            foreach (MinMaxFilterViewModel minMaxFilterModel in MinMaxFilters)
            {
                minMaxFilterModel.OnResetSelectMinMaxFilterClicked(null);
            }

            foreach (MinMaxFilterViewModel minMaxFilterModel in AdditionalMinMaxFilters)
            {
                minMaxFilterModel.OnResetSelectMinMaxFilterClicked(null);
            }

            foreach (MinMaxFilterViewModel minMaxFilterModel in ZoetisMinMaxFilters)
            {
                minMaxFilterModel.OnResetSelectMinMaxFilterClicked(null);
            }
        }

        /// <summary>
        /// Looks up the first item whose Name equals the argument and then asks whether FilterItems
        /// contains it. For a present name this is true. When nothing matches, the lookup yields
        /// null and the Contains check is made with null.
        /// </summary>
        public bool FilterContainsFilterOption(string filterOptionName)
        {
            return Filter.FilterItems.Contains(Filter.FilterItems.Where(c => c.Name == filterOptionName).FirstOrDefault());
        }

        #endregion

        #region Properties
        /// <summary>
        /// The view binds this list. Replacing the whole collection raises a change notification,
        /// while Add on the existing collection is reported by ObservableCollection itself.
        /// </summary>
        public ObservableCollection<MinMaxFilterViewModel> MinMaxFilters
        {
            get { return minMaxFilters; }
            set
            {
                minMaxFilters = value;
                OnPropertyChanged("MinMaxFilters");
            }
        }

        public double MinMaxFilterListHeight
        {
            get { return minMaxFilterListHeight; }
            set
            {
                minMaxFilterListHeight = value;
                OnPropertyChanged("MinMaxFilterListHeight");
            }
        }

        /// <summary>
        /// Must run after the Pop*Filter calls in OnPageLoadedAsync. Each check reads FilterItems,
        /// and each row is given the item property that those calls set or adopted. Row order
        /// follows the order of the if-blocks, not the order of FilterItems.
        /// </summary>
        public void PopMinMaxFilters()
        {
            if (FilterContainsFilterOption("LifetimeNetMerit"))
            {
                // Each row gets the service range, the trait's filter item and the current
                // selections. The final 0 is passed through unchanged to MinMaxFilterViewModel.
                MinMaxFilters.Add(new MinMaxFilterViewModel(LifetimeNetMeritMinMax, LifetimeNetMeritFilter, LifetimeNetMeritMinSelectedItem, LifetimeNetMeritMaxSelectedItem, 0));
            }
            if (FilterContainsFilterOption("LifetimeCheeseMerit"))
            {
                MinMaxFilters.Add(new MinMaxFilterViewModel(LifetimeCheeseMeritMinMax, LifetimeCheeseMeritFilter, LifetimeCheeseMeritMinSelectedItem, LifetimeCheeseMeritMaxSelectedItem, 0));
            }
            if (FilterContainsFilterOption("Milk"))
            {
                MinMaxFilters.Add(new MinMaxFilterViewModel(MilkMinMax, MilkFilter, MilkMinSelectedItem, MilkMaxSelectedItem, 0));
            }
            if (FilterContainsFilterOption("Fat"))
            {
                MinMaxFilters.Add(new MinMaxFilterViewModel(FatMinMax, FatFilter, FatMinSelectedItem, FatMaxSelectedItem, 0));
            }
            if (FilterContainsFilterOption("Protein"))
            {
                MinMaxFilters.Add(new MinMaxFilterViewModel(ProteinMinMax, ProteinFilter, ProteinMinSelectedItem, ProteinMaxSelectedItem, 0));
            }
            if (FilterContainsFilterOption("FeedSaved"))
            {
                MinMaxFilters.Add(new MinMaxFilterViewModel(FeedSavedMinMax, FeedSavedFilter, FeedSavedMinSelectedItem, FeedSavedMaxSelectedItem, 0));
            }
            if (FilterContainsFilterOption("RobotComposite"))
            {
                MinMaxFilters.Add(new MinMaxFilterViewModel(RobotCompositeMinMax, RobotCompositeFilter, RobotCompositeMinSelectedItem, RobotCompositeMaxSelectedItem, 0));
            }
            // The height is the row count times the shared template height. For example, with a
            // resource of 60 and five traits present the list gets 300. The resource must be
            // stored as a boxed int, because the (int) unboxing cast throws for any other type.
            MinMaxFilterListHeight = (MinMaxFilters.Count * (int)Application.Current.Resources["MinMaxFilterDataTemplateHeight"]);
        }

        public ObservableCollection<MinMaxFilterViewModel> AdditionalMinMaxFilters
        {
            get { return additionalMinMaxFilters; }
            set
            {
                additionalMinMaxFilters = value;
                OnPropertyChanged("AdditionalMinMaxFilters");
            }
        }

        public double AdditionalMinMaxFilterListHeight
        {
            get { return additionalMinMaxFilterListHeight; }
            set
            {
                additionalMinMaxFilterListHeight = value;
                OnPropertyChanged("AdditionalMinMaxFilterListHeight");
            }
        }

        /// <summary>
        /// Fills the second list from four traits, using the same presence check and row
        /// construction as PopMinMaxFilters. It depends on the matching Pop*Filter calls having run
        /// first.
        /// </summary>
        public void PopAdditionalMinMaxFilters()
        {
            if (FilterContainsFilterOption("LifetimeNetMeritReliability"))
            {
                AdditionalMinMaxFilters.Add(new MinMaxFilterViewModel(LifetimeNetMeritReliabilityMinMax, LifetimeNetMeritReliabilityFilter, LifetimeNetMeritReliabilityMinSelectedItem, LifetimeNetMeritReliabilityMaxSelectedItem, 0));
            }
            if (FilterContainsFilterOption("FatPercent"))
            {
                // FatPercent here, and ProteinPercent below, pass 2 as the last argument, where
                // every other row in all three lists passes 0.
                AdditionalMinMaxFilters.Add(new MinMaxFilterViewModel(FatPercentMinMax, FatPercentFilter, FatPercentMinSelectedItem, FatPercentMaxSelectedItem, 2));
            }
            if (FilterContainsFilterOption("ProteinPercent"))
            {
                AdditionalMinMaxFilters.Add(new MinMaxFilterViewModel(ProteinPercentMinMax, ProteinPercentFilter, ProteinPercentMinSelectedItem, ProteinPercentMaxSelectedItem, 2));
            }
            if (FilterContainsFilterOption("CombinedFatAndProtein"))
            {
                AdditionalMinMaxFilters.Add(new MinMaxFilterViewModel(CombinedFatAndProteinMinMax, CombinedFatAndProteinFilter, CombinedFatAndProteinMinSelectedItem, CombinedFatAndProteinMaxSelectedItem, 0));
            }
            // Uses the same count-times-template-height rule as the first list. Zero matching
            // traits give a height of 0.
            AdditionalMinMaxFilterListHeight = (AdditionalMinMaxFilters.Count * (int)Application.Current.Resources["MinMaxFilterDataTemplateHeight"]);
        }

        public ObservableCollection<MinMaxFilterViewModel> ZoetisMinMaxFilters
        {
            get { return zoetisMinMaxFilters; }
            set
            {
                zoetisMinMaxFilters = value;
                OnPropertyChanged("ZoetisMinMaxFilters");
            }
        }

        public double ZoetisMinMaxFilterListHeight
        {
            get { return zoetisMinMaxFilterListHeight; }
            set
            {
                zoetisMinMaxFilterListHeight = value;
                OnPropertyChanged("ZoetisMinMaxFilterListHeight");
            }
        }

        /// <summary>
        /// Fills the third list by checking only FilterItems, not IsZoetisDisplayed. A row
        /// therefore appears for any of these three names present in the Filter, whatever the
        /// breed.
        /// </summary>
        public void PopZoetisMinMaxFilters()
        {
            if (FilterContainsFilterOption("DairyWellnessProfitIndex"))
            {
                ZoetisMinMaxFilters.Add(new MinMaxFilterViewModel(DairyWellnessProfitIndexMinMax, DairyWellnessProfitIndexFilter, DairyWellnessProfitIndexMinSelectedItem, DairyWellnessProfitIndexMaxSelectedItem, 0));
            }
            if (FilterContainsFilterOption("WellnessTraitIndex"))
            {
                ZoetisMinMaxFilters.Add(new MinMaxFilterViewModel(WellnessTraitIndexMinMax, WellnessTraitIndexFilter, WellnessTraitIndexMinSelectedItem, WellnessTraitIndexMaxSelectedItem, 0));
            }
            // The Filter name is "CalfWellnessTraitIndex", while the page properties use the
            // shorter CalfWellness prefix.
            if (FilterContainsFilterOption("CalfWellnessTraitIndex"))
            {
                ZoetisMinMaxFilters.Add(new MinMaxFilterViewModel(CalfWellnessMinMax, CalfWellnessFilter, CalfWellnessMinSelectedItem, CalfWellnessMaxSelectedItem, 0));
            }
            // Height follows the same rule as the other two lists.
            ZoetisMinMaxFilterListHeight = (ZoetisMinMaxFilters.Count * (int)Application.Current.Resources["MinMaxFilterDataTemplateHeight"]);
        }
        #endregion

        #region Commands

        public System.Windows.Input.ICommand OnRemoveAllClickedCommand { get; private set; }
        #endregion

        #region Methods

        /// <summary>
        /// Puts all fourteen trait selections back to their service bounds through the property
        /// setters, so each filter item sees the change. Traits never added to the Filter, such as
        /// FeedSaved for a Jersey, are reset as well; their setters talk to whatever item the
        /// property holds, which may be the blank one from the constructor.
        /// </summary>
        private void OnRemoveAllClicked(object selectedItem)
        {
            LifetimeNetMeritMinSelectedItem = LifetimeNetMeritMinMax.MinValue;
            LifetimeNetMeritMaxSelectedItem = LifetimeNetMeritMinMax.MaxValue;

            MilkMinSelectedItem = MilkMinMax.MinValue;
            MilkMaxSelectedItem = MilkMinMax.MaxValue;

            FatMinSelectedItem = FatMinMax.MinValue;
            FatMaxSelectedItem = FatMinMax.MaxValue;

            ProteinMinSelectedItem = ProteinMinMax.MinValue;
            ProteinMaxSelectedItem = ProteinMinMax.MaxValue;

            LifetimeNetMeritReliabilityMinSelectedItem = LifetimeNetMeritReliabilityMinMax.MinValue;
            LifetimeNetMeritReliabilityMaxSelectedItem = LifetimeNetMeritReliabilityMinMax.MaxValue;

            LifetimeCheeseMeritMinSelectedItem = LifetimeCheeseMeritMinMax.MinValue;
            LifetimeCheeseMeritMaxSelectedItem = LifetimeCheeseMeritMinMax.MaxValue;

            FatPercentMinSelectedItem = FatPercentMinMax.MinValue;
            FatPercentMaxSelectedItem = FatPercentMinMax.MaxValue;

            ProteinPercentMinSelectedItem = ProteinPercentMinMax.MinValue;
            ProteinPercentMaxSelectedItem = ProteinPercentMinMax.MaxValue;

            CombinedFatAndProteinMinSelectedItem = CombinedFatAndProteinMinMax.MinValue;
            CombinedFatAndProteinMaxSelectedItem = CombinedFatAndProteinMinMax.MaxValue;

            DairyWellnessProfitIndexMinSelectedItem = DairyWellnessProfitIndexMinMax.MinValue;
            DairyWellnessProfitIndexMaxSelectedItem = DairyWellnessProfitIndexMinMax.MaxValue;

            WellnessTraitIndexMinSelectedItem = WellnessTraitIndexMinMax.MinValue;
            WellnessTraitIndexMaxSelectedItem = WellnessTraitIndexMinMax.MaxValue;

            CalfWellnessMinSelectedItem = CalfWellnessMinMax.MinValue;
            CalfWellnessMaxSelectedItem = CalfWellnessMinMax.MaxValue;

            FeedSavedMinSelectedItem = FeedSavedMinMax.MinValue;
            FeedSavedMaxSelectedItem = FeedSavedMinMax.MaxValue;

            RobotCompositeMinSelectedItem = RobotCompositeMinMax.MinValue;
            RobotCompositeMaxSelectedItem = RobotCompositeMinMax.MaxValue;

            // Runs last, so the row view models are reset after the page properties have already
            // reached their bounds.
            ResetMinMaxFiltersInLists();
        }
        #endregion

        #region Commands

        public System.Windows.Input.ICommand OnResetSelectMinMaxFilterClickedCommand { get; private set; }
        #endregion

        #region Event Handlers

        /// <summary>
        /// Behaves like OnBackClicked: it only pops the page and leaves the selections in the
        /// Filter's items.
        /// </summary>
        private async void OnDoneClicked()
        {
            await AppNavigation.PopAsync();
        }

        /// <summary>
        /// Resets one trait back to its service bounds, picked by the Name of the item passed in.
        /// The parameter is expected to be a SelectMinMaxFilterItem. A Name that matches no case
        /// changes nothing, and the rows in the lists are not reset here.
        /// </summary>
        private void OnResetSelectMinMaxFilterClicked(object selectedItem)
        {
            SelectMinMaxFilterItem selectedFilter = selectedItem as SelectMinMaxFilterItem;
            // Case labels must equal the Name set in the Pop*Filter methods exactly. For example,
            // "CalfWellnessTraitIndex" resets the CalfWellness pair.
            switch (selectedFilter.Name)
            {
                case "LifetimeNetMerit":
                    LifetimeNetMeritMinSelectedItem = LifetimeNetMeritMinMax.MinValue;
                    LifetimeNetMeritMaxSelectedItem = LifetimeNetMeritMinMax.MaxValue;
                    break;
                case "Milk":
                    MilkMinSelectedItem = MilkMinMax.MinValue;
                    MilkMaxSelectedItem = MilkMinMax.MaxValue;
                    break;
                case "Fat":
                    FatMinSelectedItem = FatMinMax.MinValue;
                    FatMaxSelectedItem = FatMinMax.MaxValue;
                    break;
                case "Protein":
                    ProteinMinSelectedItem = ProteinMinMax.MinValue;
                    ProteinMaxSelectedItem = ProteinMinMax.MaxValue;
                    break;
                case "LifetimeNetMeritReliability":
                    LifetimeNetMeritReliabilityMinSelectedItem = LifetimeNetMeritReliabilityMinMax.MinValue;
                    LifetimeNetMeritReliabilityMaxSelectedItem = LifetimeNetMeritReliabilityMinMax.MaxValue;
                    break;
                case "LifetimeCheeseMerit":
                    LifetimeCheeseMeritMinSelectedItem = LifetimeCheeseMeritMinMax.MinValue;
                    LifetimeCheeseMeritMaxSelectedItem = LifetimeCheeseMeritMinMax.MaxValue;
                    break;
                case "FatPercent":
                    FatPercentMinSelectedItem = FatPercentMinMax.MinValue;
                    FatPercentMaxSelectedItem = FatPercentMinMax.MaxValue;
                    break;
                case "ProteinPercent":
                    ProteinPercentMinSelectedItem = ProteinPercentMinMax.MinValue;
                    ProteinPercentMaxSelectedItem = ProteinPercentMinMax.MaxValue;
                    break;
                case "CombinedFatAndProtein":
                    CombinedFatAndProteinMinSelectedItem = CombinedFatAndProteinMinMax.MinValue;
                    CombinedFatAndProteinMaxSelectedItem = CombinedFatAndProteinMinMax.MaxValue;
                    break;
                case "DairyWellnessProfitIndex":
                    DairyWellnessProfitIndexMinSelectedItem = DairyWellnessProfitIndexMinMax.MinValue;
                    DairyWellnessProfitIndexMaxSelectedItem = DairyWellnessProfitIndexMinMax.MaxValue;
                    break;
                case "WellnessTraitIndex":
                    WellnessTraitIndexMinSelectedItem = WellnessTraitIndexMinMax.MinValue;
                    WellnessTraitIndexMaxSelectedItem = WellnessTraitIndexMinMax.MaxValue;
                    break;
                case "CalfWellnessTraitIndex":
                    CalfWellnessMinSelectedItem = CalfWellnessMinMax.MinValue;
                    CalfWellnessMaxSelectedItem = CalfWellnessMinMax.MaxValue;
                    break;
                case "FeedSaved":
                    FeedSavedMinSelectedItem = FeedSavedMinMax.MinValue;
                    FeedSavedMaxSelectedItem = FeedSavedMinMax.MaxValue;
                    break;
                case "RobotComposite":
                    RobotCompositeMinSelectedItem = RobotCompositeMinMax.MinValue;
                    RobotCompositeMaxSelectedItem = RobotCompositeMinMax.MaxValue;
                    break;
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// For each of the fourteen traits it creates a blank item, fetches the range and sets the
        /// selection to the full range. The item is assigned before the selected values, so those
        /// setters already pass through a non-null item rather than storing the raw value.
        /// </summary>
        private void SetUpRangeSliders()
        {
            //LifetimeNetMerit

            LifetimeNetMeritFilter = new SelectMinMaxFilterItem();

            // The key strings passed to GetMinMax are the same strings later used as the item Name
            // and in the reset switch.
            LifetimeNetMeritMinMax = FilterService.GetMinMax("LifetimeNetMerit");
            LifetimeNetMeritMinSelectedItem = LifetimeNetMeritMinMax.MinValue;
            LifetimeNetMeritMaxSelectedItem = LifetimeNetMeritMinMax.MaxValue;

            //Milk
            MilkFilter = new SelectMinMaxFilterItem();

            MilkMinMax = FilterService.GetMinMax("Milk");
            MilkMinSelectedItem = MilkMinMax.MinValue;
            MilkMaxSelectedItem = MilkMinMax.MaxValue;

            //Fat
            FatFilter = new SelectMinMaxFilterItem();

            FatMinMax = FilterService.GetMinMax("Fat");
            FatMinSelectedItem = FatMinMax.MinValue;
            FatMaxSelectedItem = FatMinMax.MaxValue;

            //Protein
            ProteinFilter = new SelectMinMaxFilterItem();

            ProteinMinMax = FilterService.GetMinMax("Protein");
            ProteinMinSelectedItem = ProteinMinMax.MinValue;
            ProteinMaxSelectedItem = ProteinMinMax.MaxValue;

            //LifetimeNetMeritReliability
            LifetimeNetMeritReliabilityFilter = new SelectMinMaxFilterItem();

            LifetimeNetMeritReliabilityMinMax = FilterService.GetMinMax("LifetimeNetMeritReliability");
            LifetimeNetMeritReliabilityMinSelectedItem = LifetimeNetMeritReliabilityMinMax.MinValue;
            LifetimeNetMeritReliabilityMaxSelectedItem = LifetimeNetMeritReliabilityMinMax.MaxValue;

            //LifetimeCheeseMerit
            LifetimeCheeseMeritFilter = new SelectMinMaxFilterItem();

            LifetimeCheeseMeritMinMax = FilterService.GetMinMax("LifetimeCheeseMerit");
            LifetimeCheeseMeritMinSelectedItem = LifetimeCheeseMeritMinMax.MinValue;
            LifetimeCheeseMeritMaxSelectedItem = LifetimeCheeseMeritMinMax.MaxValue;

            //FatPercent
            FatPercentFilter = new SelectMinMaxFilterItem();

            FatPercentMinMax = FilterService.GetMinMax("FatPercent");
            FatPercentMinSelectedItem = FatPercentMinMax.MinValue;
            FatPercentMaxSelectedItem = FatPercentMinMax.MaxValue;

            //ProteinPercent
            ProteinPercentFilter = new SelectMinMaxFilterItem();

            ProteinPercentMinMax = FilterService.GetMinMax("ProteinPercent");
            ProteinPercentMinSelectedItem = ProteinPercentMinMax.MinValue;
            ProteinPercentMaxSelectedItem = ProteinPercentMinMax.MaxValue;

            //CombinedFatAndProtein
            CombinedFatAndProteinFilter = new SelectMinMaxFilterItem();

            CombinedFatAndProteinMinMax = FilterService.GetMinMax("CombinedFatAndProtein");
            CombinedFatAndProteinMinSelectedItem = CombinedFatAndProteinMinMax.MinValue;
            CombinedFatAndProteinMaxSelectedItem = CombinedFatAndProteinMinMax.MaxValue;

            //DairyWellnessProfitIndex
            DairyWellnessProfitIndexFilter = new SelectMinMaxFilterItem();

            DairyWellnessProfitIndexMinMax = FilterService.GetMinMax("DairyWellnessProfitIndex");
            DairyWellnessProfitIndexMinSelectedItem = DairyWellnessProfitIndexMinMax.MinValue;
            DairyWellnessProfitIndexMaxSelectedItem = DairyWellnessProfitIndexMinMax.MaxValue;

            //WellnessTraitIndex
            WellnessTraitIndexFilter = new SelectMinMaxFilterItem();

            WellnessTraitIndexMinMax = FilterService.GetMinMax("WellnessTraitIndex");
            WellnessTraitIndexMinSelectedItem = WellnessTraitIndexMinMax.MinValue;
            WellnessTraitIndexMaxSelectedItem = WellnessTraitIndexMinMax.MaxValue;

            //CalfWellnessTraitIndex
            CalfWellnessFilter = new SelectMinMaxFilterItem();

            // Unlike its property names, this trait is keyed as "CalfWellnessTraitIndex", matching
            // the Name that PopCalfWellnessFilter sets.
            CalfWellnessMinMax = FilterService.GetMinMax("CalfWellnessTraitIndex");
            CalfWellnessMinSelectedItem = CalfWellnessMinMax.MinValue;
            CalfWellnessMaxSelectedItem = CalfWellnessMinMax.MaxValue;

            //FeedSaved
            FeedSavedFilter = new SelectMinMaxFilterItem();

            // FeedSaved's range is loaded for every breed, even though its item is only added to
            // the Filter for "HO".
            FeedSavedMinMax = FilterService.GetMinMax("FeedSaved");
            FeedSavedMinSelectedItem = FeedSavedMinMax.MinValue;
            FeedSavedMaxSelectedItem = FeedSavedMinMax.MaxValue;

            //RobotComposite
            RobotCompositeFilter = new SelectMinMaxFilterItem();

            RobotCompositeMinMax = FilterService.GetMinMax("RobotComposite");
            RobotCompositeMinSelectedItem = RobotCompositeMinMax.MinValue;
            RobotCompositeMaxSelectedItem = RobotCompositeMinMax.MaxValue;
        }
        #endregion

        #region Event Handlers

        /// <summary>
        /// A null parameter clears Filter and skips all population. A Filter parameter drives the
        /// full load. Any other type leaves Filter unchanged and populates nothing. The base
        /// handler runs last in every case.
        /// </summary>
        public override async Task OnPageLoadedAsync(Type previousPage, object viewParameter)
        {
            if (viewParameter == null)
            {
                Filter = null;
            }
            else if (viewParameter is Filter)
            {
                // The Filter is used by reference, so every item added below and every later
                // slider change is visible to whoever passed it in.
                Filter = viewParameter as Filter;
                // Takes the "Breed" entry's SelectedItem only when the entry is a
                // SelectOneFilterItem and its SelectedItem is a BreedSelectionItem; otherwise the
                // result is null.
                BreedSelectionItem breedFilter = (Filter.FilterItems.Where(c => c.Name == "Breed").FirstOrDefault() as SelectOneFilterItem)?.SelectedItem as BreedSelectionItem;
                if (breedFilter == null)
                {
                    // The fallback rebuilds a breed from the entry's display text. If that text
                    // matches no known spelling, the code is empty and no breed-specific trait
                    // below is added.
                    breedFilter = GetBreedFromSavedFilter();
                }

                // These nine traits are populated for every breed. Each call adds the trait's item
                // to FilterItems if missing, or adopts the saved one, and then copies its
                // selections into the page properties.
                PopLifetimeNetMeritFilter();
                PopMilkFilter();
                PopFatFilter();
                PopProteinFilter();
                PopLifetimeNetMeritReliabilityFilter();
                PopLifetimeCheeseMeritFilter();
                PopFatPercentFilter();
                PopProteinPercentFilter();
                PopCombinedFatAndProteinFilter();
                // Only "HO" and "JE" turn on the three wellness traits and IsZoetisDisplayed. A
                // null breed, or any other code, takes the else branch.
                if (breedFilter?.Breed.Code == "HO" || breedFilter?.Breed.Code == "JE")
                {
                    IsZoetisDisplayed = true;
                    PopDairyWellnessProfitIndexFilter();
                    PopWellnessTraitIndexFilter();
                    PopCalfWellnessFilter();
                    if (breedFilter?.Breed.Code == "HO")
                    {
                        // FeedSaved is added or adopted only for "HO".
                        PopFeedSavedFilter();
                    }
                    else
                    {
                        // This branch is reached only for "JE". It removes any FeedSaved item from
                        // the Filter, so a saved filter carrying that trait loses it here. Other
                        // non-HO breeds leave an existing FeedSaved item untouched.
                        RemoveHOSpecificTraits();
                    }
                }
                else
                {
                    // The wellness items are not added for these breeds. Any that a saved Filter
                    // already holds stay in FilterItems, and PopZoetisMinMaxFilters will still
                    // list them.
                    IsZoetisDisplayed = false;
                }
                // RobotComposite is offered for "HO", "JE" and "XD". For "XD" it is the only
                // breed-specific trait added.
                if (breedFilter?.Breed.Code == "HO" || breedFilter?.Breed.Code == "JE" || breedFilter?.Breed.Code == "XD")
                {
                    PopRobotCompositeFilter();
                }
                // The lists are built only after every Pop*Filter call, because they read both
                // FilterItems and the item properties those calls set.
                PopMinMaxFilters();
                PopAdditionalMinMaxFilters();
                PopZoetisMinMaxFilters();
            }

            // Called after the lists are filled, and also for a null or non-Filter parameter.
            await base.OnPageLoadedAsync(previousPage, viewParameter);
        }

        /// <summary>
        /// Removes only the first item named "FeedSaved". FeedSavedFilter keeps its reference to
        /// the constructor's blank item, so later resets of that trait no longer touch the Filter.
        /// </summary>
        private void RemoveHOSpecificTraits()
        {
            var feedSavedFilter = Filter.FilterItems.Where(c => c.Name == "FeedSaved").FirstOrDefault();
            if (feedSavedFilter != null) 
            {
                Filter.FilterItems.Remove(feedSavedFilter);
            }
        }

        /// <summary>
        /// Rebuilds a BreedSelectionItem from the display text of the saved "Breed" item. The text
        /// must match one of these exact spellings. Any other text gives an empty code, and an
        /// empty code gets no breed-specific traits in OnPageLoadedAsync. A missing "Breed"
        /// SelectOneFilterItem or SelectedItem also gives an empty code.
        /// </summary>
        private BreedSelectionItem GetBreedFromSavedFilter()
        {
            string breedFilter = (Filter.FilterItems.Where(c => c.Name == "Breed").FirstOrDefault() as SelectOneFilterItem)?.SelectedItem?.DisplayText;
            // For example, "Jersey" maps to "JE" and "Mixed" to "XD". A null display text falls
            // through every comparison to an empty code.
            string breedCode = breedFilter == "Holstein" ? "HO" : breedFilter == "Jersey" ? "JE" : breedFilter == "Ayrshire" ? "AY" : breedFilter == "BrownSwiss" ? "BS" : breedFilter == "Guernsey" ? "GU" : breedFilter == "MilkingShorthorn" ? "MS" : breedFilter == "Mixed" ? "XD" : string.Empty;
            // DisplayText keeps the raw text, which is null when no usable "Breed" entry exists.
            return new BreedSelectionItem { Breed = new Breed { Code = breedCode }, DisplayText = breedFilter };
        }

        /// <summary>
        /// Uses the same lookup-then-Contains pattern as FilterContainsFilterOption, keyed on
        /// "Breed".
        /// </summary>
        public bool BreedFilterExists()
        {
            return Filter.FilterItems.Contains(Filter.FilterItems.Where(c => c.Name == "Breed").FirstOrDefault());
        }
        #endregion

        #region Commands

        public System.Windows.Input.ICommand OnDoneClickedCommand { get; private set; }
        #endregion

        #region Properties

        /// <summary>
        /// Setting this raises a change notification only for the reference. Items added to or
        /// removed from FilterItems later raise nothing here.
        /// </summary>
        public Filter Filter
        {
            get { return filter; }
            set
            {
                filter = value;
                OnPropertyChanged("Filter");
            }
        }

        public SelectMinMaxFilterItem LifetimeNetMeritFilter
        {
            get { return lifetimeNetMeritFilter; }
            set
            {
                lifetimeNetMeritFilter = value;
                OnPropertyChanged("LifetimeNetMeritFilter");
            }
        }

        public BullTraitMinMax LifetimeNetMeritMinMax
        {
            get { return lifetimeNetMeritMinMax; }
            set
            {
                lifetimeNetMeritMinMax = value;
                OnPropertyChanged("LifetimeNetMeritMinMax");
            }
        }

        /// <summary>
        /// The bound lower value. The stored number is what the filter item returns for the
        /// incoming value. When LifetimeNetMeritFilter is null, for example after an adopted saved
        /// entry was not a SelectMinMaxFilterItem, the raw value is stored.
        /// </summary>
        public double LifetimeNetMeritMinSelectedItem
        {
            get { return lifetimeNetMeritMinSelectedItem; }
            set
            {
                lifetimeNetMeritMinSelectedItem = LifetimeNetMeritFilter?.CheckAndSetFilterReturnSelectedMinValue(value) ?? value;
                OnPropertyChanged("LifetimeNetMeritMinSelectedItem");
            }
        }

        public double LifetimeNetMeritMaxSelectedItem
        {
            get { return lifetimeNetMeritMaxSelectedItem; }
            set
            {
                lifetimeNetMeritMaxSelectedItem = LifetimeNetMeritFilter?.CheckAndSetFilterReturnSelectedMaxValue(value) ?? value;
                OnPropertyChanged("LifetimeNetMeritMaxSelectedItem");
            }
        }

        /// <summary>
        /// Copies the item's own stored selection into the page properties through their setters,
        /// so the values bound to the sliders match the item after an add or an adopt.
        /// </summary>
        private void PopLifetimeNetMeritFilterValues()
        {
            LifetimeNetMeritMinSelectedItem = LifetimeNetMeritFilter.SelectedMinItem;
            LifetimeNetMeritMaxSelectedItem = LifetimeNetMeritFilter.SelectedMaxItem;
        }

        /// <summary>
        /// Add-or-adopt step. If the Filter has no "LifetimeNetMerit" entry, the blank item from
        /// the constructor is configured and added. Otherwise the page switches to the saved entry,
        /// keeping its selections. Either way the page values are then refreshed from the item.
        /// </summary>
        private void PopLifetimeNetMeritFilter()
        {
            if (!Filter.FilterItems.Contains(Filter.FilterItems.Where(c => c.Name == "LifetimeNetMerit").FirstOrDefault()))
            {
                // These in-place property changes on the item raise no notification from this
                // class, which is why OnPropertyChanged is called explicitly after the Add.
                LifetimeNetMeritFilter.DisplayName = TranslationHelper.Translate("LifetimeNetMerit");
                LifetimeNetMeritFilter.Name = "LifetimeNetMerit";
                LifetimeNetMeritFilter.MappingName = "LifetimeNetMerit";
                LifetimeNetMeritFilter.MinimumDoubleValue = LifetimeNetMeritMinMax.MinValue;
                LifetimeNetMeritFilter.MaximumDoubleValue = LifetimeNetMeritMinMax.MaxValue;
                // Selections are written straight to the item here, bypassing the page setters.
                // The new item therefore starts at its full range before
                // PopLifetimeNetMeritFilterValues reads it back.
                LifetimeNetMeritFilter.SelectedMinItem = LifetimeNetMeritMinMax.MinValue;
                LifetimeNetMeritFilter.SelectedMaxItem = LifetimeNetMeritMinMax.MaxValue;
                LifetimeNetMeritFilter.FilterOptionGroup = "Production";
                // The same object is now both LifetimeNetMeritFilter and a member of FilterItems,
                // so slider changes made through the page setters reach the Filter.
                Filter.FilterItems.Add(LifetimeNetMeritFilter);
                OnPropertyChanged("LifetimeNetMeritFilter");
                PopLifetimeNetMeritFilterValues();
            }
            else
            {
                // The constructor's blank item is dropped in favour of the saved one. The `as`
                // cast yields null if the saved entry is some other filter type.
                LifetimeNetMeritFilter = Filter.FilterItems.Where(c => c.Name == "LifetimeNetMerit").FirstOrDefault() as SelectMinMaxFilterItem;
                OnPropertyChanged("LifetimeNetMeritFilter");
                PopLifetimeNetMeritFilterValues();
            }
        }

        public SelectMinMaxFilterItem MilkFilter
        {
            get { return milkFilter; }
            set
            {
                milkFilter = value;
                OnPropertyChanged("MilkFilter");
            }
        }

        public BullTraitMinMax MilkMinMax
        {
            get { return milkMinMax; }
            set
            {
                milkMinMax = value;
                OnPropertyChanged("MilkMinMax");
            }
        }

        public double MilkMinSelectedItem
        {
            get { return milkMinSelectedItem; }
            set
            {
                milkMinSelectedItem = MilkFilter?.CheckAndSetFilterReturnSelectedMinValue(value) ?? value;
                OnPropertyChanged("MilkMinSelectedItem");
            }
        }

        public double MilkMaxSelectedItem
        {
            get { return milkMaxSelectedItem; }
            set
            {
                milkMaxSelectedItem = MilkFilter?.CheckAndSetFilterReturnSelectedMaxValue(value) ?? value;
                OnPropertyChanged("MilkMaxSelectedItem");
            }
        }

        private void PopMilkFilterValues()
        {
            MilkMinSelectedItem = MilkFilter.SelectedMinItem;
            MilkMaxSelectedItem = MilkFilter.SelectedMaxItem;
        }

        /// <summary>
        /// Milk uses the same add-or-adopt steps as PopLifetimeNetMeritFilter, keyed on "Milk",
        /// with range and selections from MilkMinMax.
        /// </summary>
        private void PopMilkFilter()
        {
            if (!Filter.FilterItems.Contains(Filter.FilterItems.Where(c => c.Name == "Milk").FirstOrDefault()))
            {
                MilkFilter.DisplayName = TranslationHelper.Translate("Milk"); ;
                MilkFilter.Name = "Milk";
                MilkFilter.MappingName = "Milk";
                MilkFilter.MinimumDoubleValue = MilkMinMax.MinValue;
                MilkFilter.MaximumDoubleValue = MilkMinMax.MaxValue;
                MilkFilter.SelectedMinItem = MilkMinMax.MinValue;
                MilkFilter.SelectedMaxItem = MilkMinMax.MaxValue;
                MilkFilter.FilterOptionGroup = "Production";
                Filter.FilterItems.Add(MilkFilter);
                OnPropertyChanged("MilkFilter");
                PopMilkFilterValues();
            }
            else
            {
                MilkFilter = Filter.FilterItems.Where(c => c.Name == "Milk").FirstOrDefault() as SelectMinMaxFilterItem;
                OnPropertyChanged("MilkFilter");
                PopMilkFilterValues();
            }
        }

        public SelectMinMaxFilterItem FatFilter
        {
            get { return fatFilter; }
            set
            {
                fatFilter = value;
                OnPropertyChanged("FatFilter");
            }
        }

        public BullTraitMinMax FatMinMax
        {
            get { return fatMinMax; }
            set
            {
                fatMinMax = value;
                OnPropertyChanged("FatMinMax");
            }
        }

        public double FatMinSelectedItem
        {
            get { return fatMinSelectedItem; }
            set
            {
                fatMinSelectedItem = FatFilter?.CheckAndSetFilterReturnSelectedMinValue(value) ?? value;
                OnPropertyChanged("FatMinSelectedItem");
            }
        }

        public double FatMaxSelectedItem
        {
            get { return fatMaxSelectedItem; }
            set
            {
                fatMaxSelectedItem = FatFilter?.CheckAndSetFilterReturnSelectedMaxValue(value) ?? value;
                OnPropertyChanged("FatMaxSelectedItem");
            }
        }

        private void PopFatFilterValues()
        {
            FatMinSelectedItem = FatFilter.SelectedMinItem;
            FatMaxSelectedItem = FatFilter.SelectedMaxItem;
        }

        /// <summary>
        /// Fat follows the same add-or-adopt pattern, keyed on "Fat". Like every trait on this
        /// page, it is placed in the "Production" option group.
        /// </summary>
        private void PopFatFilter()
        {
            if (!Filter.FilterItems.Contains(Filter.FilterItems.Where(c => c.Name == "Fat").FirstOrDefault()))
            {
                FatFilter.DisplayName = TranslationHelper.Translate("Fat"); ;
                FatFilter.Name = "Fat";
                FatFilter.MappingName = "Fat";
                FatFilter.MinimumDoubleValue = FatMinMax.MinValue;
                FatFilter.MaximumDoubleValue = FatMinMax.MaxValue;
                FatFilter.SelectedMinItem = FatMinMax.MinValue;
                FatFilter.SelectedMaxItem = FatMinMax.MaxValue;
                FatFilter.FilterOptionGroup = "Production";
                Filter.FilterItems.Add(FatFilter);
                OnPropertyChanged("FatFilter");
                PopFatFilterValues();
            }
            else
            {
                FatFilter = Filter.FilterItems.Where(c => c.Name == "Fat").FirstOrDefault() as SelectMinMaxFilterItem;
                OnPropertyChanged("FatFilter");
                PopFatFilterValues();
            }
        }

        public SelectMinMaxFilterItem ProteinFilter
        {
            get { return proteinFilter; }
            set
            {
                proteinFilter = value;
                OnPropertyChanged("ProteinFilter");
            }
        }

        public BullTraitMinMax ProteinMinMax
        {
            get { return proteinMinMax; }
            set
            {
                proteinMinMax = value;
                OnPropertyChanged("ProteinMinMax");
            }
        }

        public double ProteinMinSelectedItem
        {
            get { return proteinMinSelectedItem; }
            set
            {
                proteinMinSelectedItem = ProteinFilter?.CheckAndSetFilterReturnSelectedMinValue(value) ?? value;
                OnPropertyChanged("ProteinMinSelectedItem");
            }
        }

        public double ProteinMaxSelectedItem
        {
            get { return proteinMaxSelectedItem; }
            set
            {
                proteinMaxSelectedItem = ProteinFilter?.CheckAndSetFilterReturnSelectedMaxValue(value) ?? value;
                OnPropertyChanged("ProteinMaxSelectedItem");
            }
        }

        private void PopProteinFilterValues()
        {
            ProteinMinSelectedItem = ProteinFilter.SelectedMinItem;
            ProteinMaxSelectedItem = ProteinFilter.SelectedMaxItem;
        }

        /// <summary>
        /// Protein follows the same add-or-adopt pattern, keyed on "Protein". Its Name and
        /// MappingName are both set to "Protein".
        /// </summary>
        private void PopProteinFilter()
        {
            if (!Filter.FilterItems.Contains(Filter.FilterItems.Where(c => c.Name == "Protein").FirstOrDefault()))
            {
                ProteinFilter.DisplayName = TranslationHelper.Translate("Protein"); ;
                ProteinFilter.Name = "Protein";
                ProteinFilter.MappingName = "Protein";
                ProteinFilter.MinimumDoubleValue = ProteinMinMax.MinValue;
                ProteinFilter.MaximumDoubleValue = ProteinMinMax.MaxValue;
                ProteinFilter.SelectedMinItem = ProteinMinMax.MinValue;
                ProteinFilter.SelectedMaxItem = ProteinMinMax.MaxValue;
                ProteinFilter.FilterOptionGroup = "Production";
                Filter.FilterItems.Add(ProteinFilter);
                OnPropertyChanged("ProteinFilter");
                PopProteinFilterValues();
            }
            else
            {
                ProteinFilter = Filter.FilterItems.Where(c => c.Name == "Protein").FirstOrDefault() as SelectMinMaxFilterItem;
                OnPropertyChanged("ProteinFilter");
                PopProteinFilterValues();
            }
        }

        public SelectMinMaxFilterItem FeedSavedFilter
        {
            get { return feedSavedFilter; }
            set
            {
                feedSavedFilter = value;
                OnPropertyChanged("FeedSavedFilter");
            }
        }

        public BullTraitMinMax FeedSavedMinMax
        {
            get { return feedSavedMinMax; }
            set
            {
                feedSavedMinMax = value;
                OnPropertyChanged("FeedSavedMinMax");
            }
        }

        public double FeedSavedMinSelectedItem
        {
            get { return feedSavedMinSelectedItem; }
            set
            {
                feedSavedMinSelectedItem = FeedSavedFilter?.CheckAndSetFilterReturnSelectedMinValue(value) ?? value;
                OnPropertyChanged("FeedSavedMinSelectedItem");
            }
        }

        public double FeedSavedMaxSelectedItem
        {
            get { return feedSavedMaxSelectedItem; }
            set
            {
                feedSavedMaxSelectedItem = FeedSavedFilter?.CheckAndSetFilterReturnSelectedMaxValue(value) ?? value;
                OnPropertyChanged("FeedSavedMaxSelectedItem");
            }
        }

        private void PopFeedSavedFilterValues()
        {
            FeedSavedMinSelectedItem = FeedSavedFilter.SelectedMinItem;
            FeedSavedMaxSelectedItem = FeedSavedFilter.SelectedMaxItem;
        }

        /// <summary>
        /// FeedSaved follows the same add-or-adopt pattern, keyed on "FeedSaved". OnPageLoadedAsync
        /// calls it only when the breed code is "HO".
        /// </summary>
        private void PopFeedSavedFilter()
        {
            if (!Filter.FilterItems.Contains(Filter.FilterItems.Where(c => c.Name == "FeedSaved").FirstOrDefault()))
            {
                FeedSavedFilter.DisplayName = TranslationHelper.Translate("FeedSaved"); ;
                FeedSavedFilter.Name = "FeedSaved";
                FeedSavedFilter.MappingName = "FeedSaved";
                FeedSavedFilter.MinimumDoubleValue = FeedSavedMinMax.MinValue;
                FeedSavedFilter.MaximumDoubleValue = FeedSavedMinMax.MaxValue;
                FeedSavedFilter.SelectedMinItem = FeedSavedMinMax.MinValue;
                FeedSavedFilter.SelectedMaxItem = FeedSavedMinMax.MaxValue;
                FeedSavedFilter.FilterOptionGroup = "Production";
                Filter.FilterItems.Add(FeedSavedFilter);
                OnPropertyChanged("FeedSavedFilter");
                PopFeedSavedFilterValues();
            }
            else
            {
                FeedSavedFilter = Filter.FilterItems.Where(c => c.Name == "FeedSaved").FirstOrDefault() as SelectMinMaxFilterItem;
                OnPropertyChanged("FeedSavedFilter");
                PopFeedSavedFilterValues();
            }
        }

        public SelectMinMaxFilterItem RobotCompositeFilter
        {
            get { return robotCompositeFilter; }
            set
            {
                robotCompositeFilter = value;
                OnPropertyChanged("RobotCompositeFilter");
            }
        }

        public BullTraitMinMax RobotCompositeMinMax
        {
            get { return robotCompositeMinMax; }
            set
            {
                robotCompositeMinMax = value;
                OnPropertyChanged("RobotCompositeMinMax");
            }
        }

        public double RobotCompositeMinSelectedItem
        {
            get { return robotCompositeMinSelectedItem; }
            set
            {
                robotCompositeMinSelectedItem = RobotCompositeFilter?.CheckAndSetFilterReturnSelectedMinValue(value) ?? value;
                OnPropertyChanged("RobotCompositeMinSelectedItem");
            }
        }

        public double RobotCompositeMaxSelectedItem
        {
            get { return robotCompositeMaxSelectedItem; }
            set
            {
                robotCompositeMaxSelectedItem = RobotCompositeFilter?.CheckAndSetFilterReturnSelectedMaxValue(value) ?? value;
                OnPropertyChanged("RobotCompositeMaxSelectedItem");
            }
        }

        private void PopRobotCompositeFilterValues()
        {
            RobotCompositeMinSelectedItem = RobotCompositeFilter.SelectedMinItem;
            RobotCompositeMaxSelectedItem = RobotCompositeFilter.SelectedMaxItem;
        }

        /// <summary>
        /// RobotComposite follows the same add-or-adopt pattern, keyed on "RobotComposite". It is
        /// called for the breed codes "HO", "JE" and "XD".
        /// </summary>
        private void PopRobotCompositeFilter()
        {
            if (!Filter.FilterItems.Contains(Filter.FilterItems.Where(c => c.Name == "RobotComposite").FirstOrDefault()))
            {
                RobotCompositeFilter.DisplayName = TranslationHelper.Translate("RobotComposite"); ;
                RobotCompositeFilter.Name = "RobotComposite";
                RobotCompositeFilter.MappingName = "RobotComposite";
                RobotCompositeFilter.MinimumDoubleValue = RobotCompositeMinMax.MinValue;
                RobotCompositeFilter.MaximumDoubleValue = RobotCompositeMinMax.MaxValue;
                RobotCompositeFilter.SelectedMinItem = RobotCompositeMinMax.MinValue;
                RobotCompositeFilter.SelectedMaxItem = RobotCompositeMinMax.MaxValue;
                RobotCompositeFilter.FilterOptionGroup = "Production";
                Filter.FilterItems.Add(RobotCompositeFilter);
                OnPropertyChanged("RobotCompositeFilter");
                PopRobotCompositeFilterValues();
            }
            else
            {
                RobotCompositeFilter = Filter.FilterItems.Where(c => c.Name == "RobotComposite").FirstOrDefault() as SelectMinMaxFilterItem;
                OnPropertyChanged("RobotCompositeFilter");
                PopRobotCompositeFilterValues();
            }
        }

        public SelectMinMaxFilterItem LifetimeNetMeritReliabilityFilter
        {
            get { return lifetimeNetMeritReliabilityFilter; }
            set
            {
                lifetimeNetMeritReliabilityFilter = value;
                OnPropertyChanged("LifetimeNetMeritReliabilityFilter");
            }
        }

        public BullTraitMinMax LifetimeNetMeritReliabilityMinMax
        {
            get { return lifetimeNetMeritReliabilityMinMax; }
            set
            {
                lifetimeNetMeritReliabilityMinMax = value;
                OnPropertyChanged("LifetimeNetMeritReliabilityMinMax");
            }
        }

        public double LifetimeNetMeritReliabilityMinSelectedItem
        {
            get { return lifetimeNetMeritReliabilityMinSelectedItem; }
            set
            {
                lifetimeNetMeritReliabilityMinSelectedItem = LifetimeNetMeritReliabilityFilter?.CheckAndSetFilterReturnSelectedMinValue(value) ?? value;
                OnPropertyChanged("LifetimeNetMeritReliabilityMinSelectedItem");
            }
        }

        public double LifetimeNetMeritReliabilityMaxSelectedItem
        {
            get { return lifetimeNetMeritReliabilityMaxSelectedItem; }
            set
            {
                lifetimeNetMeritReliabilityMaxSelectedItem = LifetimeNetMeritReliabilityFilter?.CheckAndSetFilterReturnSelectedMaxValue(value) ?? value;
                OnPropertyChanged("LifetimeNetMeritReliabilityMaxSelectedItem");
            }
        }

        private void PopLifetimeNetMeritReliabilityFilterValues()
        {
            LifetimeNetMeritReliabilityMinSelectedItem = LifetimeNetMeritReliabilityFilter.SelectedMinItem;
            LifetimeNetMeritReliabilityMaxSelectedItem = LifetimeNetMeritReliabilityFilter.SelectedMaxItem;
        }

        /// <summary>
        /// LifetimeNetMeritReliability follows the same add-or-adopt pattern. Its row appears in
        /// the second list, not the first.
        /// </summary>
        private void PopLifetimeNetMeritReliabilityFilter()
        {
            if (!Filter.FilterItems.Contains(Filter.FilterItems.Where(c => c.Name == "LifetimeNetMeritReliability").FirstOrDefault()))
            {
                LifetimeNetMeritReliabilityFilter.DisplayName = TranslationHelper.Translate("LifetimeNetMeritReliability"); ;
                LifetimeNetMeritReliabilityFilter.Name = "LifetimeNetMeritReliability";
                LifetimeNetMeritReliabilityFilter.MappingName = "LifetimeNetMeritReliability";
                LifetimeNetMeritReliabilityFilter.MinimumDoubleValue = LifetimeNetMeritReliabilityMinMax.MinValue;
                LifetimeNetMeritReliabilityFilter.MaximumDoubleValue = LifetimeNetMeritReliabilityMinMax.MaxValue;
                LifetimeNetMeritReliabilityFilter.SelectedMinItem = LifetimeNetMeritReliabilityMinMax.MinValue;
                LifetimeNetMeritReliabilityFilter.SelectedMaxItem = LifetimeNetMeritReliabilityMinMax.MaxValue;
                LifetimeNetMeritReliabilityFilter.FilterOptionGroup = "Production";
                Filter.FilterItems.Add(LifetimeNetMeritReliabilityFilter);
                OnPropertyChanged("LifetimeNetMeritReliabilityFilter");
                PopLifetimeNetMeritReliabilityFilterValues();
            }
            else
            {
                LifetimeNetMeritReliabilityFilter = Filter.FilterItems.Where(c => c.Name == "LifetimeNetMeritReliability").FirstOrDefault() as SelectMinMaxFilterItem;
                OnPropertyChanged("LifetimeNetMeritReliabilityFilter");
                PopLifetimeNetMeritReliabilityFilterValues();
            }
        }

        public SelectMinMaxFilterItem LifetimeCheeseMeritFilter
        {
            get { return lifetimeCheeseMeritFilter; }
            set
            {
                lifetimeCheeseMeritFilter = value;
                OnPropertyChanged("LifetimeCheeseMeritFilter");
            }
        }

        public BullTraitMinMax LifetimeCheeseMeritMinMax
        {
            get { return lifetimeCheeseMeritMinMax; }
            set
            {
                lifetimeCheeseMeritMinMax = value;
                OnPropertyChanged("LifetimeCheeseMeritMinMax");
            }
        }

        public double LifetimeCheeseMeritMinSelectedItem
        {
            get { return lifetimeCheeseMeritMinSelectedItem; }
            set
            {
                lifetimeCheeseMeritMinSelectedItem = LifetimeCheeseMeritFilter?.CheckAndSetFilterReturnSelectedMinValue(value) ?? value;
                OnPropertyChanged("LifetimeCheeseMeritMinSelectedItem");
            }
        }

        public double LifetimeCheeseMeritMaxSelectedItem
        {
            get { return lifetimeCheeseMeritMaxSelectedItem; }
            set
            {
                lifetimeCheeseMeritMaxSelectedItem = LifetimeCheeseMeritFilter?.CheckAndSetFilterReturnSelectedMaxValue(value) ?? value;
                OnPropertyChanged("LifetimeCheeseMeritMaxSelectedItem");
            }
        }

        private void PopLifetimeCheeseMeritFilterValues()
        {
            LifetimeCheeseMeritMinSelectedItem = LifetimeCheeseMeritFilter.SelectedMinItem;
            LifetimeCheeseMeritMaxSelectedItem = LifetimeCheeseMeritFilter.SelectedMaxItem;
        }

        /// <summary>
        /// LifetimeCheeseMerit follows the same add-or-adopt pattern. Its row sits second in the
        /// first list, after LifetimeNetMerit.
        /// </summary>
        private void PopLifetimeCheeseMeritFilter()
        {
            if (!Filter.FilterItems.Contains(Filter.FilterItems.Where(c => c.Name == "LifetimeCheeseMerit").FirstOrDefault()))
            {
                LifetimeCheeseMeritFilter.DisplayName = TranslationHelper.Translate("LifetimeCheeseMerit"); ;
                LifetimeCheeseMeritFilter.Name = "LifetimeCheeseMerit";
                LifetimeCheeseMeritFilter.MappingName = "LifetimeCheeseMerit";
                LifetimeCheeseMeritFilter.MinimumDoubleValue = LifetimeCheeseMeritMinMax.MinValue;
                LifetimeCheeseMeritFilter.MaximumDoubleValue = LifetimeCheeseMeritMinMax.MaxValue;
                LifetimeCheeseMeritFilter.SelectedMinItem = LifetimeCheeseMeritMinMax.MinValue;
                LifetimeCheeseMeritFilter.SelectedMaxItem = LifetimeCheeseMeritMinMax.MaxValue;
                LifetimeCheeseMeritFilter.FilterOptionGroup = "Production";
                Filter.FilterItems.Add(LifetimeCheeseMeritFilter);
                OnPropertyChanged("LifetimeCheeseMeritFilter");
                PopLifetimeCheeseMeritFilterValues();
            }
            else
            {
                LifetimeCheeseMeritFilter = Filter.FilterItems.Where(c => c.Name == "LifetimeCheeseMerit").FirstOrDefault() as SelectMinMaxFilterItem;
                OnPropertyChanged("LifetimeCheeseMeritFilter");
                PopLifetimeCheeseMeritFilterValues();
            }
        }

        public SelectMinMaxFilterItem FatPercentFilter
        {
            get { return fatPercentFilter; }
            set
            {
                fatPercentFilter = value;
                OnPropertyChanged("FatPercentFilter");
            }
        }

        public BullTraitMinMax FatPercentMinMax
        {
            get { return fatPercentMinMax; }
            set
            {
                fatPercentMinMax = value;
                OnPropertyChanged("FatPercentMinMax");
            }
        }

        public double FatPercentMinSelectedItem
        {
            get { return fatPercentMinSelectedItem; }
            set
            {
                fatPercentMinSelectedItem = FatPercentFilter?.CheckAndSetFilterReturnSelectedMinValue(value) ?? value;
                OnPropertyChanged("FatPercentMinSelectedItem");
            }
        }

        public double FatPercentMaxSelectedItem
        {
            get { return fatPercentMaxSelectedItem; }
            set
            {
                fatPercentMaxSelectedItem = FatPercentFilter?.CheckAndSetFilterReturnSelectedMaxValue(value) ?? value;
                OnPropertyChanged("FatPercentMaxSelectedItem");
            }
        }

        private void PopFatPercentFilterValues()
        {
            FatPercentMinSelectedItem = FatPercentFilter.SelectedMinItem;
            FatPercentMaxSelectedItem = FatPercentFilter.SelectedMaxItem;
        }

        /// <summary>
        /// FatPercent follows the same add-or-adopt pattern. Its row in the second list is the one
        /// built with 2 as the last argument.
        /// </summary>
        private void PopFatPercentFilter()
        {
            if (!Filter.FilterItems.Contains(Filter.FilterItems.Where(c => c.Name == "FatPercent").FirstOrDefault()))
            {
                FatPercentFilter.DisplayName = TranslationHelper.Translate("FatPercent"); ;
                FatPercentFilter.Name = "FatPercent";
                FatPercentFilter.MappingName = "FatPercent";
                FatPercentFilter.MinimumDoubleValue = FatPercentMinMax.MinValue;
                FatPercentFilter.MaximumDoubleValue = FatPercentMinMax.MaxValue;
                FatPercentFilter.SelectedMinItem = FatPercentMinMax.MinValue;
                FatPercentFilter.SelectedMaxItem = FatPercentMinMax.MaxValue;
                FatPercentFilter.FilterOptionGroup = "Production";
                Filter.FilterItems.Add(FatPercentFilter);
                OnPropertyChanged("FatPercentFilter");
                PopFatPercentFilterValues();
            }
            else
            {
                FatPercentFilter = Filter.FilterItems.Where(c => c.Name == "FatPercent").FirstOrDefault() as SelectMinMaxFilterItem;
                OnPropertyChanged("FatPercentFilter");
                PopFatPercentFilterValues();
            }
        }

        public SelectMinMaxFilterItem ProteinPercentFilter
        {
            get { return proteinPercentFilter; }
            set
            {
                proteinPercentFilter = value;
                OnPropertyChanged("ProteinPercentFilter");
            }
        }

        public BullTraitMinMax ProteinPercentMinMax
        {
            get { return proteinPercentMinMax; }
            set
            {
                proteinPercentMinMax = value;
                OnPropertyChanged("ProteinPercentMinMax");
            }
        }

        public double ProteinPercentMinSelectedItem
        {
            get { return proteinPercentMinSelectedItem; }
            set
            {
                proteinPercentMinSelectedItem = ProteinPercentFilter?.CheckAndSetFilterReturnSelectedMinValue(value) ?? value;
                OnPropertyChanged("ProteinPercentMinSelectedItem");
            }
        }

        public double ProteinPercentMaxSelectedItem
        {
            get { return proteinPercentMaxSelectedItem; }
            set
            {
                proteinPercentMaxSelectedItem = ProteinPercentFilter?.CheckAndSetFilterReturnSelectedMaxValue(value) ?? value;
                OnPropertyChanged("ProteinPercentMaxSelectedItem");
            }
        }

        private void PopProteinPercentFilterValues()
        {
            ProteinPercentMinSelectedItem = ProteinPercentFilter.SelectedMinItem;
            ProteinPercentMaxSelectedItem = ProteinPercentFilter.SelectedMaxItem;
        }

        /// <summary>
        /// ProteinPercent follows the same add-or-adopt pattern. It shares the second list and the
        /// last argument of 2 with FatPercent.
        /// </summary>
        private void PopProteinPercentFilter()
        {
            if (!Filter.FilterItems.Contains(Filter.FilterItems.Where(c => c.Name == "ProteinPercent").FirstOrDefault()))
            {
                ProteinPercentFilter.DisplayName = TranslationHelper.Translate("ProteinPercent"); ;
                ProteinPercentFilter.Name = "ProteinPercent";
                ProteinPercentFilter.MappingName = "ProteinPercent";
                ProteinPercentFilter.MinimumDoubleValue = ProteinPercentMinMax.MinValue;
                ProteinPercentFilter.MaximumDoubleValue = ProteinPercentMinMax.MaxValue;
                ProteinPercentFilter.SelectedMinItem = ProteinPercentMinMax.MinValue;
                ProteinPercentFilter.SelectedMaxItem = ProteinPercentMinMax.MaxValue;
                ProteinPercentFilter.FilterOptionGroup = "Production";
                Filter.FilterItems.Add(ProteinPercentFilter);
                OnPropertyChanged("ProteinPercentFilter");
                PopProteinPercentFilterValues();
            }
            else
            {
                ProteinPercentFilter = Filter.FilterItems.Where(c => c.Name == "ProteinPercent").FirstOrDefault() as SelectMinMaxFilterItem;
                OnPropertyChanged("ProteinPercentFilter");
                PopProteinPercentFilterValues();
            }
        }

        public SelectMinMaxFilterItem CombinedFatAndProteinFilter
        {
            get { return combinedFatAndProteinFilter; }
            set
            {
                combinedFatAndProteinFilter = value;
                OnPropertyChanged("CombinedFatAndProteinFilter");
            }
        }

        public BullTraitMinMax CombinedFatAndProteinMinMax
        {
            get { return combinedFatAndProteinMinMax; }
            set
            {
                combinedFatAndProteinMinMax = value;
                OnPropertyChanged("CombinedFatAndProteinMinMax");
            }
        }

        public double CombinedFatAndProteinMinSelectedItem
        {
            get { return combinedFatAndProteinMinSelectedItem; }
            set
            {
                combinedFatAndProteinMinSelectedItem = CombinedFatAndProteinFilter?.CheckAndSetFilterReturnSelectedMinValue(value) ?? value;
                OnPropertyChanged("CombinedFatAndProteinMinSelectedItem");
            }
        }

        public double CombinedFatAndProteinMaxSelectedItem
        {
            get { return combinedFatAndProteinMaxSelectedItem; }
            set
            {
                combinedFatAndProteinMaxSelectedItem = CombinedFatAndProteinFilter?.CheckAndSetFilterReturnSelectedMaxValue(value) ?? value;
                OnPropertyChanged("CombinedFatAndProteinMaxSelectedItem");
            }
        }
        private void PopCombinedFatAndProteinFilterValues()
        {
            CombinedFatAndProteinMinSelectedItem = CombinedFatAndProteinFilter.SelectedMinItem;
            CombinedFatAndProteinMaxSelectedItem = CombinedFatAndProteinFilter.SelectedMaxItem;
        }

        /// <summary>
        /// CombinedFatAndProtein follows the same add-or-adopt pattern, and its row is last in the
        /// second list.
        /// </summary>
        private void PopCombinedFatAndProteinFilter()
        {
            if (!Filter.FilterItems.Contains(Filter.FilterItems.Where(c => c.Name == "CombinedFatAndProtein").FirstOrDefault()))
            {
                CombinedFatAndProteinFilter.DisplayName = TranslationHelper.Translate("CombinedFatAndProtein"); ;
                CombinedFatAndProteinFilter.Name = "CombinedFatAndProtein";
                CombinedFatAndProteinFilter.MappingName = "CombinedFatAndProtein";
                CombinedFatAndProteinFilter.MinimumDoubleValue = CombinedFatAndProteinMinMax.MinValue;
                CombinedFatAndProteinFilter.MaximumDoubleValue = CombinedFatAndProteinMinMax.MaxValue;
                CombinedFatAndProteinFilter.SelectedMinItem = CombinedFatAndProteinMinMax.MinValue;
                CombinedFatAndProteinFilter.SelectedMaxItem = CombinedFatAndProteinMinMax.MaxValue;
                CombinedFatAndProteinFilter.FilterOptionGroup = "Production";
                Filter.FilterItems.Add(CombinedFatAndProteinFilter);
                OnPropertyChanged("CombinedFatAndProteinFilter");
                PopCombinedFatAndProteinFilterValues();
            }
            else
            {
                CombinedFatAndProteinFilter = Filter.FilterItems.Where(c => c.Name == "CombinedFatAndProtein").FirstOrDefault() as SelectMinMaxFilterItem;
                OnPropertyChanged("CombinedFatAndProteinFilter");
                PopCombinedFatAndProteinFilterValues();
            }
        }

        /// <summary>
        /// Computed on every read. It is true only when the wellness traits are shown and the item
        /// reports IsFilterActive; a null item counts as false. Because it has no setter, the two
        /// selected-value setters and IsZoetisDisplayed raise its change notification for it.
        /// </summary>
        public bool IsDairyWellnessRemoveVisible
        {
            get { return IsZoetisDisplayed && DairyWellnessProfitIndexFilter?.IsFilterActive == true; }
        }

        public SelectMinMaxFilterItem DairyWellnessProfitIndexFilter
        {
            get { return dairyWellnessProfitIndexFilter; }
            set
            {
                dairyWellnessProfitIndexFilter = value;
                OnPropertyChanged("DairyWellnessProfitIndexFilter");
            }
        }

        public BullTraitMinMax DairyWellnessProfitIndexMinMax
        {
            get { return dairyWellnessProfitIndexMinMax; }
            set
            {
                dairyWellnessProfitIndexMinMax = value;
                OnPropertyChanged("DairyWellnessProfitIndexMinMax");
            }
        }

        public double DairyWellnessProfitIndexMinSelectedItem
        {
            get { return dairyWellnessProfitIndexMinSelectedItem; }
            set
            {
                dairyWellnessProfitIndexMinSelectedItem = DairyWellnessProfitIndexFilter?.CheckAndSetFilterReturnSelectedMinValue(value) ?? value;
                OnPropertyChanged("DairyWellnessProfitIndexMinSelectedItem");
                // Raised after each change to the selection, since the item's IsFilterActive, and
                // with it this visibility, may have changed.
                OnPropertyChanged("IsDairyWellnessRemoveVisible");
            }
        }

        public double DairyWellnessProfitIndexMaxSelectedItem
        {
            get { return dairyWellnessProfitIndexMaxSelectedItem; }
            set
            {
                dairyWellnessProfitIndexMaxSelectedItem = DairyWellnessProfitIndexFilter?.CheckAndSetFilterReturnSelectedMaxValue(value) ?? value;
                OnPropertyChanged("DairyWellnessProfitIndexMaxSelectedItem");
                OnPropertyChanged("IsDairyWellnessRemoveVisible");
            }
        }
        private void PopDairyWellnessProfitIndexFilterValues()
        {
            DairyWellnessProfitIndexMinSelectedItem = DairyWellnessProfitIndexFilter.SelectedMinItem;
            DairyWellnessProfitIndexMaxSelectedItem = DairyWellnessProfitIndexFilter.SelectedMaxItem;
        }

        /// <summary>
        /// Called only for "HO" and "JE". It uses the same add-or-adopt steps as the other traits,
        /// with one difference in MappingName.
        /// </summary>
        private void PopDairyWellnessProfitIndexFilter()
        {
            if (!Filter.FilterItems.Contains(Filter.FilterItems.Where(c => c.Name == "DairyWellnessProfitIndex").FirstOrDefault()))
            {
                DairyWellnessProfitIndexFilter.DisplayName = TranslationHelper.Translate("DairyWellnessProfitIndex"); ;
                DairyWellnessProfitIndexFilter.Name = "DairyWellnessProfitIndex";
                // MappingName is "DairyWellnessProfit", shorter than the Name
                // "DairyWellnessProfitIndex". Lookups in this class use Name, so code that reads
                // MappingName sees the shorter value.
                DairyWellnessProfitIndexFilter.MappingName = "DairyWellnessProfit";
                DairyWellnessProfitIndexFilter.MinimumDoubleValue = DairyWellnessProfitIndexMinMax.MinValue;
                DairyWellnessProfitIndexFilter.MaximumDoubleValue = DairyWellnessProfitIndexMinMax.MaxValue;
                DairyWellnessProfitIndexFilter.SelectedMinItem = DairyWellnessProfitIndexMinMax.MinValue;
                DairyWellnessProfitIndexFilter.SelectedMaxItem = DairyWellnessProfitIndexMinMax.MaxValue;
                DairyWellnessProfitIndexFilter.FilterOptionGroup = "Production";
                Filter.FilterItems.Add(DairyWellnessProfitIndexFilter);
                OnPropertyChanged("DairyWellnessProfitIndexFilter");
                PopDairyWellnessProfitIndexFilterValues();
            }
            else
            {
                DairyWellnessProfitIndexFilter = Filter.FilterItems.Where(c => c.Name == "DairyWellnessProfitIndex").FirstOrDefault() as SelectMinMaxFilterItem;
                OnPropertyChanged("DairyWellnessProfitIndexFilter");
                PopDairyWellnessProfitIndexFilterValues();
            }
        }

        /// <summary>
        /// Same rule as IsDairyWellnessRemoveVisible, applied to the WellnessTraitIndex item.
        /// </summary>
        public bool IsWellnessTraitRemoveVisible
        {
            get { return IsZoetisDisplayed && WellnessTraitIndexFilter?.IsFilterActive == true; }
        }

        public SelectMinMaxFilterItem WellnessTraitIndexFilter
        {
            get { return wellnessTraitIndexFilter; }
            set
            {
                wellnessTraitIndexFilter = value;
                OnPropertyChanged("WellnessTraitIndexFilter");
            }
        }

        public BullTraitMinMax WellnessTraitIndexMinMax
        {
            get { return wellnessTraitIndexMinMax; }
            set
            {
                wellnessTraitIndexMinMax = value;
                OnPropertyChanged("WellnessTraitIndexMinMax");
            }
        }

        public double WellnessTraitIndexMinSelectedItem
        {
            get { return wellnessTraitIndexMinSelectedItem; }
            set
            {
                wellnessTraitIndexMinSelectedItem = WellnessTraitIndexFilter?.CheckAndSetFilterReturnSelectedMinValue(value) ?? value;
                OnPropertyChanged("WellnessTraitIndexMinSelectedItem");
                OnPropertyChanged("IsWellnessTraitRemoveVisible");
            }
        }

        public double WellnessTraitIndexMaxSelectedItem
        {
            get { return wellnessTraitIndexMaxSelectedItem; }
            set
            {
                wellnessTraitIndexMaxSelectedItem = WellnessTraitIndexFilter?.CheckAndSetFilterReturnSelectedMaxValue(value) ?? value;
                OnPropertyChanged("WellnessTraitIndexMaxSelectedItem");
                OnPropertyChanged("IsWellnessTraitRemoveVisible");
            }
        }

        private void PopWellnessTraitIndexFilterValues()
        {
            WellnessTraitIndexMinSelectedItem = WellnessTraitIndexFilter.SelectedMinItem;
            WellnessTraitIndexMaxSelectedItem = WellnessTraitIndexFilter.SelectedMaxItem;
        }

        /// <summary>
        /// Called only for "HO" and "JE", with the usual add-or-adopt steps.
        /// </summary>
        private void PopWellnessTraitIndexFilter()
        {
            if (!Filter.FilterItems.Contains(Filter.FilterItems.Where(c => c.Name == "WellnessTraitIndex").FirstOrDefault()))
            {
                WellnessTraitIndexFilter.DisplayName = TranslationHelper.Translate("WellnessTraitIndex"); ;
                WellnessTraitIndexFilter.Name = "WellnessTraitIndex";
                // MappingName is "WellnessTrait", while the Name used for lookups here is
                // "WellnessTraitIndex".
                WellnessTraitIndexFilter.MappingName = "WellnessTrait";
                WellnessTraitIndexFilter.MinimumDoubleValue = WellnessTraitIndexMinMax.MinValue;
                WellnessTraitIndexFilter.MaximumDoubleValue = WellnessTraitIndexMinMax.MaxValue;
                WellnessTraitIndexFilter.SelectedMinItem = WellnessTraitIndexMinMax.MinValue;
                WellnessTraitIndexFilter.SelectedMaxItem = WellnessTraitIndexMinMax.MaxValue;
                WellnessTraitIndexFilter.FilterOptionGroup = "Production";
                Filter.FilterItems.Add(WellnessTraitIndexFilter);
                OnPropertyChanged("WellnessTraitIndexFilter");
                PopWellnessTraitIndexFilterValues();
            }
            else
            {
                WellnessTraitIndexFilter = Filter.FilterItems.Where(c => c.Name == "WellnessTraitIndex").FirstOrDefault() as SelectMinMaxFilterItem;
                OnPropertyChanged("WellnessTraitIndexFilter");
                PopWellnessTraitIndexFilterValues();
            }
        }

        /// <summary>
        /// Same rule as the other two visibility properties, applied to the CalfWellness item.
        /// </summary>
        public bool IsCalfWellnessRemoveVisible
        {
            get { return IsZoetisDisplayed && CalfWellnessFilter?.IsFilterActive == true; }
        }

        public SelectMinMaxFilterItem CalfWellnessFilter
        {
            get { return calfWellnessFilter; }
            set
            {
                calfWellnessFilter = value;
                OnPropertyChanged("CalfWellnessFilter");
            }
        }

        public BullTraitMinMax CalfWellnessMinMax
        {
            get { return calfWellnessMinMax; }
            set
            {
                calfWellnessMinMax = value;
                OnPropertyChanged("CalfWellnessMinMax");
            }
        }

        public double CalfWellnessMinSelectedItem
        {
            get { return calfWellnessMinSelectedItem; }
            set
            {
                calfWellnessMinSelectedItem = CalfWellnessFilter?.CheckAndSetFilterReturnSelectedMinValue(value) ?? value;
                OnPropertyChanged("CalfWellnessMinSelectedItem");
                OnPropertyChanged("IsCalfWellnessRemoveVisible");
            }
        }

        public double CalfWellnessMaxSelectedItem
        {
            get { return calfWellnessMaxSelectedItem; }
            set
            {
                calfWellnessMaxSelectedItem = CalfWellnessFilter?.CheckAndSetFilterReturnSelectedMaxValue(value) ?? value;
                OnPropertyChanged("CalfWellnessMaxSelectedItem");
                OnPropertyChanged("IsCalfWellnessRemoveVisible");
            }
        }

        private void PopCalfWellnessFilterValues()
        {
            CalfWellnessMinSelectedItem = CalfWellnessFilter.SelectedMinItem;
            CalfWellnessMaxSelectedItem = CalfWellnessFilter.SelectedMaxItem;
        }

        /// <summary>
        /// Called only for "HO" and "JE". It is keyed on "CalfWellnessTraitIndex" to match the
        /// reset switch and the GetMinMax key.
        /// </summary>
        private void PopCalfWellnessFilter()
        {
            if(!Filter.FilterItems.Contains(Filter.FilterItems.Where(c => c.Name == "CalfWellnessTraitIndex").FirstOrDefault()))
            {
                CalfWellnessFilter.DisplayName = TranslationHelper.Translate("CalfWellnessTraitIndex"); ;
                CalfWellnessFilter.Name = "CalfWellnessTraitIndex";
                // MappingName is "CalfWellnessTrait", which differs from the Name
                // "CalfWellnessTraitIndex".
                CalfWellnessFilter.MappingName = "CalfWellnessTrait";
                CalfWellnessFilter.MinimumDoubleValue = CalfWellnessMinMax.MinValue;
                CalfWellnessFilter.MaximumDoubleValue = CalfWellnessMinMax.MaxValue;
                CalfWellnessFilter.SelectedMinItem = CalfWellnessMinMax.MinValue;
                CalfWellnessFilter.SelectedMaxItem = CalfWellnessMinMax.MaxValue;
                CalfWellnessFilter.FilterOptionGroup = "Production";
                Filter.FilterItems.Add(CalfWellnessFilter);
                OnPropertyChanged("CalfWellnessFilter");
                PopCalfWellnessFilterValues();
            }
            else
            {
                CalfWellnessFilter = Filter.FilterItems.Where(c => c.Name == "CalfWellnessTraitIndex").FirstOrDefault() as SelectMinMaxFilterItem;
                OnPropertyChanged("CalfWellnessFilter");
                PopCalfWellnessFilterValues();
            }
        }

        /// <summary>
        /// Changing this flag also raises change notifications for all three *RemoveVisible
        /// properties, because each getter combines this flag with its item's IsFilterActive.
        /// </summary>
        public bool IsZoetisDisplayed 
        {
            get => isZoetisDisplayed; 
            set 
            { 
                isZoetisDisplayed = value;
                OnPropertyChanged("IsZoetisDisplayed");
                OnPropertyChanged("IsDairyWellnessRemoveVisible");
                OnPropertyChanged("IsWellnessTraitRemoveVisible");
                OnPropertyChanged("IsCalfWellnessRemoveVisible");
            }
        }
        #endregion
    }
}
