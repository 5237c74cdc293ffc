/*
 * Backs the calving-traits filter page. It holds five range-slider traits: sire and daughter
 * calving ease, sire and daughter stillbirth, and early first calving. Each trait has
 * service-supplied bounds, a SelectMinMaxFilterItem and a selected min and max. The constructor
 * loads bounds and full-range selections. When the page loads with a Filter, the breed is read
 * from its "Breed" item, the traits that breed allows are added to or taken from
 * Filter.FilterItems, and one MinMaxFilterViewModel row is built per trait present. Every set of a
 * selected value is routed through that trait's filter item.
 */
using Xamarin.Forms;
using System.Threading.Tasks;
using System.Collections.ObjectModel;
using System;
using System.Linq;
using System.Windows.Input;
using Skyline.Forms;
using Dorrora.DairySireSearch.Models.Filters;
using Dorrora.DairySireSearch.Services;
using Dorrora.DairySireSearch.Models;
using Dorrora.DairySireSearch.Helpers;

namespace Dorrora.DairySireSearch.ViewModels.Filters
{
    /// <summary>
    /// Trait state lives in five parallel groups of fields and properties. Each group is keyed by
    /// one string name shared by FilterService.GetMinMax, TranslationHelper, Filter.FilterItems,
    /// PopMinMaxFilters and the reset switch, so renaming or adding a trait means changing every
    /// one of those places together.
    /// </summary>
    public class CalvingTraitsFilterViewModel : BasePageViewModel
    {
        #region Fields

        #region MinMaxFilters
        /// <summary>
        /// Rows bound by the list, one per trait found in Filter; filled by PopMinMaxFilters, never
        /// cleared in this class.
        /// </summary>
        private ObservableCollection<MinMaxFilterViewModel> minMaxFilters;
        /// <summary>
        /// Height given to the row list, recomputed from the row count whenever PopMinMaxFilters
        /// runs.
        /// </summary>
        private double minMaxFilterListHeight;
        #endregion

        /// <summary>
        /// Breed taken from the filter's "Breed" item; its Breed.Code decides which traits
        /// PopFilters adds to Filter.
        /// </summary>
        private BreedSelectionItem breedFilterSelection;
        /// <summary>
        /// Filter passed in as the page parameter; trait items are added to and read from its
        /// FilterItems.
        /// </summary>
        private Filter filter;
        #endregion

        #region SireCalvingEase private fields
        /// <summary>
        /// Trait bounds from FilterService, used as the limits and default selection of a new
        /// filter item and as the values every reset returns to.
        /// </summary>
        private BullTraitMinMax sireCalvingEaseMinMax;
        /// <summary>
        /// Created empty in SetUpRangeSliders, then either filled and added to Filter or replaced
        /// by the item Filter already holds under the same name.
        /// </summary>
        private SelectMinMaxFilterItem sireCalvingEaseFilter;
        /// <summary>
        /// Current lower and upper selection; start at the service bounds and afterwards are set
        /// through the properties.
        /// </summary>
        private double sireCalvingEaseMinSelectedItem;
        private double sireCalvingEaseMaxSelectedItem;
        #endregion

        #region DaughterCalvingEase private fields
        /// <summary>
        /// Same four-field layout as the sire calving ease group, repeated below for each remaining
        /// trait.
        /// </summary>
        private BullTraitMinMax daughterCalvingEaseMinMax;
        private SelectMinMaxFilterItem daughterCalvingEaseFilter;
        private double daughterCalvingEaseMinSelectedItem;
        private double daughterCalvingEaseMaxSelectedItem;
        #endregion

        #region SireStillbirth private fields
        private BullTraitMinMax sireStillbirthMinMax;
        private SelectMinMaxFilterItem sireStillbirthFilter;
        private double sireStillbirthMinSelectedItem;
        private double sireStillbirthMaxSelectedItem;
        #endregion

        #region DaughterStillbirth private fields
        private BullTraitMinMax daughterStillbirthMinMax;
        private SelectMinMaxFilterItem daughterStillbirthFilter;
        private double daughterStillbirthMinSelectedItem;
        private double daughterStillbirthMaxSelectedItem;
        #endregion

        #region EarlyFirstCalving private fields
        private BullTraitMinMax earlyFirstCalvingMinMax;
        private SelectMinMaxFilterItem earlyFirstCalvingFilter;
        private double earlyFirstCalvingMinSelectedItem;
        private double earlyFirstCalvingMaxSelectedItem;
        #endregion

        #region Commands
        /// <summary>
        /// The reset command expects the row's SelectMinMaxFilterItem as its parameter; the other
        /// two ignore theirs.
        /// </summary>
        public ICommand OnRemoveAllClickedCommand { get; private set; }
        public ICommand OnResetSelectMinMaxFilterClickedCommand { get; private set; }
        public ICommand OnDoneClickedCommand { get; private set; }


        /// <summary>
        /// Bounds and full-range selections are loaded before MinMaxFilters exists; rows are added
        /// only later, after a Filter arrives in OnPageLoadedAsync.
        /// </summary>
        public CalvingTraitsFilterViewModel()
        {
            OnRemoveAllClickedCommand = new Command(OnRemoveAllClicked);
            OnDoneClickedCommand = new Command(OnDoneClicked);
            // The lambda forwards the command parameter unchanged, so the binding must pass the
            // SelectMinMaxFilterItem of the row being reset.
            OnResetSelectMinMaxFilterClickedCommand = new Command((selectedItem) => OnResetSelectMinMaxFilterClicked(selectedItem));
            SetUpRangeSliders();
            MinMaxFilters = new ObservableCollection<MinMaxFilterViewModel>();
            // The parameter is dropped and null passed on; back only pops the page.
            OnBackClickedCommand = new Command((selectedItem) => OnBackClicked(null));
        }

        /// <summary>
        /// async void so a Command can start it; the command returns before the pop finishes.
        /// </summary>
        private async void OnBackClicked(object selectedItem)
        {
            await AppNavigation.PopAsync();
        }

        public ICommand OnBackClickedCommand { get; set; }

        #endregion

        #region MinMaxFilter public methods

        public ObservableCollection<MinMaxFilterViewModel> MinMaxFilters
        {
            get
            {
                return minMaxFilters;
            }
            set
            {
                minMaxFilters = value;
                OnPropertyChanged(nameof(MinMaxFilters));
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
                OnPropertyChanged(nameof(MinMaxFilterListHeight));
            }
        }
        /// <summary>
        /// Appends a row for each trait whose name appears in Filter.FilterItems, in the fixed
        /// order below, passing bounds, filter item, current selection and 1 as the last argument.
        /// Rows follow Filter's contents rather than the breed, so a filter that already carries a
        /// trait gets its row even when PopFilters did not add it. Rows are added to whatever
        /// MinMaxFilters already holds.
        /// </summary>
        public void PopMinMaxFilters()
        {
            if (FilterContainsFilterOption("SireCalvingEase"))
            {
                MinMaxFilters.Add(new MinMaxFilterViewModel(SireCalvingEaseMinMax, SireCalvingEaseFilter, SireCalvingEaseMinSelectedItem, SireCalvingEaseMaxSelectedItem, 1));
            }
            if (FilterContainsFilterOption("DaughterCalvingEase"))
            {
                MinMaxFilters.Add(new MinMaxFilterViewModel(DaughterCalvingEaseMinMax, DaughterCalvingEaseFilter, DaughterCalvingEaseMinSelectedItem, DaughterCalvingEaseMaxSelectedItem, 1));
            }
            if (FilterContainsFilterOption("SireStillbirth"))
            {
                MinMaxFilters.Add(new MinMaxFilterViewModel(SireStillbirthMinMax, SireStillbirthFilter, SireStillbirthMinSelectedItem, SireStillbirthMaxSelectedItem, 1));
            }
            if (FilterContainsFilterOption("DaughterStillbirth"))
            {
                MinMaxFilters.Add(new MinMaxFilterViewModel(DaughterStillbirthMinMax, DaughterStillbirthFilter, DaughterStillbirthMinSelectedItem, DaughterStillbirthMaxSelectedItem, 1));
            }
            if (FilterContainsFilterOption("EarlyFirstCalving"))
            {
                MinMaxFilters.Add(new MinMaxFilterViewModel(EarlyFirstCalvingMinMax, EarlyFirstCalvingFilter, EarlyFirstCalvingMinSelectedItem, EarlyFirstCalvingMaxSelectedItem, 1));
            }

            // Height is rows times the template height resource: for example three rows and a
            // resource of 60 give 180. The resource must be a boxed int, since the unboxing cast
            // to int throws for any other type.
            MinMaxFilterListHeight = MinMaxFilters.Count * (int)Application.Current.Resources["MinMaxFilterDataTemplateHeight"];
        }

        public BreedSelectionItem BreedFilterSelection
        {
            get
            {
                return breedFilterSelection;
            }
            set
            {
                breedFilterSelection = value;
                OnPropertyChanged(nameof(BreedFilterSelection));
            }
        }
        /// <summary>
        /// True when FilterItems holds an item whose Name matches exactly (case-sensitive): the
        /// first match is found, then looked up again with Contains.
        /// </summary>
        public bool FilterContainsFilterOption(string filterOptionName)
        {
            return Filter.FilterItems
                         .Contains(Filter.FilterItems.Where(c => c.Name == filterOptionName)
                         .FirstOrDefault());
        }
        /// <summary>
        /// Does nothing when Filter has no "Breed" item, leaving BreedFilterSelection as it was,
        /// which is null on first load.
        /// </summary>
        public void FindAndSetBreedFilterSelection()
        {
            if (FilterContainsFilterOption("Breed"))
            {
                // The Breed item must be a SelectOneFilterItem; as yields null for any other type.
                SelectOneFilterItem filterSelectOne = Filter.FilterItems
                                             .Where(c => c.Name == "Breed")
                                             .FirstOrDefault() as SelectOneFilterItem;
                // When the selected item is not a BreedSelectionItem, as yields null and the breed
                // is rebuilt from the item's display text instead.
                BreedFilterSelection = filterSelectOne.SelectedItem as BreedSelectionItem;
                if (BreedFilterSelection == null)
                {
                    BreedFilterSelection = GetBreedFromSavedFilter();
                }
            }
        }
        /// <summary>
        /// Rebuilds a BreedSelectionItem from the Breed item's selected display text by mapping
        /// known breed names to two-letter codes. For example "BrownSwiss" gives Code "BS" and
        /// DisplayText "BrownSwiss". Text outside the list gives an empty code, which matches none
        /// of the checks in PopFilters, so only early first calving is added.
        /// </summary>
        private BreedSelectionItem GetBreedFromSavedFilter()
        {
            // Reads SelectedItem.DisplayText, so the Breed item must have a selected item.
            var breedString = (Filter.FilterItems
                                 .Where(c => c.Name == "Breed")
                                 .FirstOrDefault() as SelectOneFilterItem).SelectedItem.DisplayText;

            // Comparison is exact and case-sensitive: "brownswiss" or "Brown Swiss" fall through
            // to the empty code.
            string breedCode = breedString == "Holstein" ? "HO"
                                 : breedString == "Jersey" ? "JE"
                                 : breedString == "Ayrshire" ? "AY"
                                 : breedString == "BrownSwiss" ? "BS"
                                 : breedString == "Guernsey" ? "GU"
                                 : breedString == "MilkingShorthorn" ? "MS"
                                 : breedString == "Mixed" ? "XD"
                                 : string.Empty;
            BreedSelectionItem breedFilterSelection = new BreedSelectionItem();
            breedFilterSelection.Breed = new Breed() { Code = breedCode };
            breedFilterSelection.DisplayText = breedString;
            return breedFilterSelection;
        }
        #endregion

        public Filter Filter
        {
            get
            {
                return filter;
            }
            set
            {
                filter = value;
                OnPropertyChanged(nameof(Filter));
            }
        }

        /// <summary>
        /// Done only pops the page; nothing here copies the selections into Filter at this point.
        /// </summary>
        private async void OnDoneClicked()
        {
            await AppNavigation.PopAsync();
        }
        /// <summary>
        /// Resets every trait's selection to its service bounds, including traits with no row and
        /// traits outside the current breed. It then asks each row view model to reset itself with
        /// a null parameter. Each assignment goes through its property setter, so the value passes
        /// through the trait's filter item and a change notification is raised.
        /// </summary>
        private void OnRemoveAllClicked(object selectedItem)
        {
            SireCalvingEaseMinSelectedItem = SireCalvingEaseMinMax.MinValue;
            SireCalvingEaseMaxSelectedItem = SireCalvingEaseMinMax.MaxValue;
            DaughterCalvingEaseMinSelectedItem = DaughterCalvingEaseMinMax.MinValue;
            DaughterCalvingEaseMaxSelectedItem = DaughterCalvingEaseMinMax.MaxValue;
            SireStillbirthMinSelectedItem = SireStillbirthMinMax.MinValue;
            SireStillbirthMaxSelectedItem = SireStillbirthMinMax.MaxValue;
            DaughterStillbirthMinSelectedItem = DaughterStillbirthMinMax.MinValue;
            DaughterStillbirthMaxSelectedItem = DaughterStillbirthMinMax.MaxValue;
            EarlyFirstCalvingMinSelectedItem = EarlyFirstCalvingMinMax.MinValue;
            EarlyFirstCalvingMaxSelectedItem = EarlyFirstCalvingMinMax.MaxValue;

            // The loop variable shadows the filter field inside this loop only.
            foreach(var filter in MinMaxFilters)
            {
                filter.OnResetSelectMinMaxFilterClicked(null);
            }
        }
        /// <summary>
        /// Resets only the trait whose name matches the given item; a name outside the five cases
        /// changes nothing. The parameter must be a SelectMinMaxFilterItem, because its Name is
        /// read with no null check.
        /// </summary>
        private void OnResetSelectMinMaxFilterClicked(object selectedItem)
        {
            var filter = selectedItem as SelectMinMaxFilterItem;
            switch (filter.Name)
            {
                case "SireCalvingEase":
                    SireCalvingEaseMinSelectedItem = SireCalvingEaseMinMax.MinValue;
                    SireCalvingEaseMaxSelectedItem = SireCalvingEaseMinMax.MaxValue;
                    break;

                case "DaughterCalvingEase":
                    DaughterCalvingEaseMinSelectedItem = DaughterCalvingEaseMinMax.MinValue;
                    DaughterCalvingEaseMaxSelectedItem = DaughterCalvingEaseMinMax.MaxValue;
                    break;

                case "SireStillbirth":
                    SireStillbirthMinSelectedItem = SireStillbirthMinMax.MinValue;
                    SireStillbirthMaxSelectedItem = SireStillbirthMinMax.MaxValue;
                    break;

                case "DaughterStillbirth":
                    DaughterStillbirthMinSelectedItem = DaughterStillbirthMinMax.MinValue;
                    DaughterStillbirthMaxSelectedItem = DaughterStillbirthMinMax.MaxValue;
                    break;
                case "EarlyFirstCalving":
                    EarlyFirstCalvingMinSelectedItem = EarlyFirstCalvingMinMax.MinValue;
                    EarlyFirstCalvingMaxSelectedItem = EarlyFirstCalvingMinMax.MaxValue;
                    break;                    
            }
        }
        


        /// <summary>
        /// A null parameter clears Filter; a Filter parameter is stored and used to rebuild state.
        /// Breed lookup must run before PopFilters, which reads BreedFilterSelection.Breed.Code.
        /// Any other parameter type leaves everything unchanged. The base call comes last in every
        /// case.
        /// </summary>
        public override async Task OnPageLoadedAsync
                                    (Type previousPage, object viewParameter)
        {
            if (viewParameter == null)
            {
                Filter = null;
            }
            else if (viewParameter is Filter)
            {
                Filter = viewParameter as Filter;
                FindAndSetBreedFilterSelection();
                PopFilters();
            }

            await base.OnPageLoadedAsync(previousPage, viewParameter);
        }

        /// <summary>
        /// On return from another page only Filter is replaced and announced; trait items,
        /// selections and rows are not rebuilt from the new Filter.
        /// </summary>
        public override async Task OnPageReturned
                                      (Type previousPage, object viewParameter)
        {
            if (viewParameter is Filter)
            {
                Filter = viewParameter as Filter;
                OnPropertyChanged(nameof(Filter));
            }

            await base.OnPageReturned(previousPage, viewParameter);
        }

        /// <summary>
        /// Adds or adopts trait items by breed code: "HO" gets all five traits, "BS" gets both
        /// calving ease traits plus early first calving, and any other code gets early first
        /// calving alone. BreedFilterSelection must already be set, which happens only when Filter
        /// has a "Breed" item. Items must be in Filter before PopMinMaxFilters runs, since it
        /// builds rows only for names it finds there.
        /// </summary>
        public void PopFilters()
        {
            if (BreedFilterSelection.Breed.Code == "HO"
              || BreedFilterSelection.Breed.Code == "BS")
            {
                PopSireCalvingEaseFilter();
                PopDaughterCalvingEaseFilter();
            }

            if (BreedFilterSelection.Breed.Code == "HO")
            {
                PopSireStillbirthFilter();
                PopDaughterStillbirthFilter();
            }
            PopEarlyFirstCalvingFilter();

            PopMinMaxFilters();
        }

        /// <summary>
        /// Creates a fresh, empty filter item per trait and loads its bounds by name from
        /// FilterService, with the selection at the full range. The first four traits write backing
        /// fields directly, so no notification is raised and the item's check is not applied. Early
        /// first calving goes through its properties, so its values pass through the new,
        /// still-unnamed item.
        /// </summary>
        public void SetUpRangeSliders()
        {
            SireCalvingEaseFilter = new SelectMinMaxFilterItem();
            SireCalvingEaseMinMax = FilterService.GetMinMax("SireCalvingEase");
            sireCalvingEaseMinSelectedItem = SireCalvingEaseMinMax.MinValue;
            sireCalvingEaseMaxSelectedItem = SireCalvingEaseMinMax.MaxValue;


            DaughterCalvingEaseFilter = new SelectMinMaxFilterItem();
            DaughterCalvingEaseMinMax = FilterService.GetMinMax("DaughterCalvingEase");
            daughterCalvingEaseMinSelectedItem = DaughterCalvingEaseMinMax.MinValue;
            daughterCalvingEaseMaxSelectedItem = DaughterCalvingEaseMinMax.MaxValue;


            SireStillbirthFilter = new SelectMinMaxFilterItem();
            SireStillbirthMinMax = FilterService.GetMinMax("SireStillbirth");
            sireStillbirthMinSelectedItem = SireStillbirthMinMax.MinValue;
            sireStillbirthMaxSelectedItem = SireStillbirthMinMax.MaxValue;


            DaughterStillbirthFilter = new SelectMinMaxFilterItem();
            DaughterStillbirthMinMax = FilterService.GetMinMax("DaughterStillbirth");
            daughterStillbirthMinSelectedItem = DaughterStillbirthMinMax.MinValue;
            daughterStillbirthMaxSelectedItem = DaughterStillbirthMinMax.MaxValue;


            EarlyFirstCalvingFilter = new SelectMinMaxFilterItem();
            EarlyFirstCalvingMinMax = FilterService.GetMinMax("EarlyFirstCalving");
            EarlyFirstCalvingMinSelectedItem = EarlyFirstCalvingMinMax.MinValue;
            EarlyFirstCalvingMaxSelectedItem = EarlyFirstCalvingMinMax.MaxValue;
        }

        #region SireCalvingEase properties and methods

        public BullTraitMinMax SireCalvingEaseMinMax
        {
            get
            {
                return sireCalvingEaseMinMax;
            }
            set
            {
                sireCalvingEaseMinMax = value;
                OnPropertyChanged(nameof(SireCalvingEaseMinMax));
            }
        }

        public SelectMinMaxFilterItem SireCalvingEaseFilter
        {
            get
            {
                return sireCalvingEaseFilter;
            }
            set
            {
                sireCalvingEaseFilter = value;
                OnPropertyChanged(nameof(SireCalvingEaseFilter));
            }
        }

        public double SireCalvingEaseMinSelectedItem
        {
            get
            {
                return sireCalvingEaseMinSelectedItem;
            }

            set
            {
                // The stored value is whatever the filter item returns for value, which may differ
                // from the value asked for. When SireCalvingEaseFilter is null, ?. and ?? keep
                // value unchanged. The notification then reports the stored value either way.
                sireCalvingEaseMinSelectedItem = SireCalvingEaseFilter?.CheckAndSetFilterReturnSelectedMinValue(value) ?? value;
                OnPropertyChanged(nameof(SireCalvingEaseMinSelectedItem));
            }
        }

        public double SireCalvingEaseMaxSelectedItem
        {
            get
            {
                return sireCalvingEaseMaxSelectedItem;
            }

            set
            {
                // Same routing for the upper end, through the max variant of the item's method.
                sireCalvingEaseMaxSelectedItem = SireCalvingEaseFilter?.CheckAndSetFilterReturnSelectedMaxValue(value) ?? value;
                OnPropertyChanged(nameof(SireCalvingEaseMaxSelectedItem));
            }
        }

        /// <summary>
        /// When Filter has no "SireCalvingEase" item, the item from SetUpRangeSliders is named,
        /// given the service bounds as limits and full-range selection, grouped under "Calving" and
        /// added to Filter. Otherwise the item already in Filter replaces it. Either way, the view
        /// model's selection is then copied from that item.
        /// </summary>
        public void PopSireCalvingEaseFilter()
        {
            if (!Filter.FilterItems
                       .Contains(Filter.FilterItems.Where(c => c.Name == "SireCalvingEase")
                       .FirstOrDefault()))
            {
                SireCalvingEaseFilter.DisplayName = TranslationHelper.Translate("SireCalvingEase");
                SireCalvingEaseFilter.Name = "SireCalvingEase";
                SireCalvingEaseFilter.MappingName = "SireCalvingEase";
                SireCalvingEaseFilter.MinimumDoubleValue = SireCalvingEaseMinMax.MinValue;
                SireCalvingEaseFilter.MaximumDoubleValue = SireCalvingEaseMinMax.MaxValue;
                SireCalvingEaseFilter.SelectedMinItem = SireCalvingEaseMinMax.MinValue;
                SireCalvingEaseFilter.SelectedMaxItem = SireCalvingEaseMinMax.MaxValue;
                SireCalvingEaseFilter.FilterOptionGroup = "Calving";
                // The item object itself is added, so later changes to it are seen through
                // Filter.FilterItems as well.
                Filter.FilterItems.Add(SireCalvingEaseFilter);
                OnPropertyChanged(nameof(SireCalvingEaseFilter));

                PopSireCalvingEaseFilterValues();
            }
            else
            {
                // The existing item replaces the one made in SetUpRangeSliders, so subsequent
                // setter calls route through the filter's own item.
                SireCalvingEaseFilter = Filter.FilterItems.Where(c => c.Name == "SireCalvingEase").FirstOrDefault() as SelectMinMaxFilterItem;
                OnPropertyChanged(nameof(SireCalvingEaseFilter));

                PopSireCalvingEaseFilterValues();
            }
        }


        /// <summary>
        /// Copies the item's selection into the view model through the setters.
        /// SireCalvingEaseFilter must point at the right item first, since each setter routes the
        /// value through it.
        /// </summary>
        private void PopSireCalvingEaseFilterValues()
        {
            SireCalvingEaseMinSelectedItem = SireCalvingEaseFilter.SelectedMinItem;
            SireCalvingEaseMaxSelectedItem = SireCalvingEaseFilter.SelectedMaxItem;
        }
        #endregion

        #region DaughterCalvingEase properties and methods

        public BullTraitMinMax DaughterCalvingEaseMinMax
        {
            get
            {
                return daughterCalvingEaseMinMax;
            }
            set
            {
                daughterCalvingEaseMinMax = value;
                OnPropertyChanged(nameof(DaughterCalvingEaseMinMax));
            }
        }
        public SelectMinMaxFilterItem DaughterCalvingEaseFilter
        {
            get
            {
                return daughterCalvingEaseFilter;
            }
            set
            {
                daughterCalvingEaseFilter = value;
                OnPropertyChanged(nameof(DaughterCalvingEaseFilter));
            }
        }

        public double DaughterCalvingEaseMinSelectedItem
        {
            get
            {
                return daughterCalvingEaseMinSelectedItem;
            }

            set
            {
                // Same filter-item routing as SireCalvingEaseMinSelectedItem: a null item keeps
                // value as is.
                daughterCalvingEaseMinSelectedItem = DaughterCalvingEaseFilter?.CheckAndSetFilterReturnSelectedMinValue(value) ?? value;
                OnPropertyChanged(nameof(DaughterCalvingEaseMinSelectedItem));
            }
        }

        public double DaughterCalvingEaseMaxSelectedItem
        {
            get
            {
                return daughterCalvingEaseMaxSelectedItem;
            }

            set
            {
                daughterCalvingEaseMaxSelectedItem = DaughterCalvingEaseFilter?.CheckAndSetFilterReturnSelectedMaxValue(value) ?? value;
                OnPropertyChanged(nameof(DaughterCalvingEaseMaxSelectedItem));
            }
        }

        /// <summary>
        /// Same add-or-adopt steps as PopSireCalvingEaseFilter, for "DaughterCalvingEase";
        /// PopFilters calls it only for codes "HO" and "BS".
        /// </summary>
        public void PopDaughterCalvingEaseFilter()
        {
            if (!Filter.FilterItems
                       .Contains(Filter.FilterItems.Where
                                                      (c => c.Name == "DaughterCalvingEase")
                                                              .FirstOrDefault()))
            {
                DaughterCalvingEaseFilter.DisplayName = TranslationHelper.Translate("DaughterCalvingEase");
                DaughterCalvingEaseFilter.Name = "DaughterCalvingEase";
                DaughterCalvingEaseFilter.MappingName = "DaughterCalvingEase";
                DaughterCalvingEaseFilter.MinimumDoubleValue = DaughterCalvingEaseMinMax.MinValue;
                DaughterCalvingEaseFilter.MaximumDoubleValue = DaughterCalvingEaseMinMax.MaxValue;
                DaughterCalvingEaseFilter.SelectedMinItem = DaughterCalvingEaseMinMax.MinValue;
                DaughterCalvingEaseFilter.SelectedMaxItem = DaughterCalvingEaseMinMax.MaxValue;
                DaughterCalvingEaseFilter.FilterOptionGroup = "Calving";
                Filter.FilterItems.Add(DaughterCalvingEaseFilter);
                OnPropertyChanged(nameof(DaughterCalvingEaseFilter));
                PopDaughterCalvingEaseFilterValues();
            }
            else
            {
                DaughterCalvingEaseFilter = Filter.FilterItems
                                       .Where(c => c.Name == "DaughterCalvingEase")
                                       .FirstOrDefault() as SelectMinMaxFilterItem;

                OnPropertyChanged(nameof(DaughterCalvingEaseFilter));

                PopDaughterCalvingEaseFilterValues();
            }
        }
        /// <summary>
        /// Must run after DaughterCalvingEaseFilter is assigned, because the setters route the
        /// copied values through it.
        /// </summary>
        private void PopDaughterCalvingEaseFilterValues()
        {
            DaughterCalvingEaseMinSelectedItem = DaughterCalvingEaseFilter.SelectedMinItem;
            DaughterCalvingEaseMaxSelectedItem = DaughterCalvingEaseFilter.SelectedMaxItem;
        }
        #endregion

        #region SireStillbirth properties and methods

        public BullTraitMinMax SireStillbirthMinMax
        {
            get
            {
                return sireStillbirthMinMax;
            }
            set
            {
                sireStillbirthMinMax = value;
                OnPropertyChanged(nameof(SireStillbirthMinMax));
            }
        }

        public SelectMinMaxFilterItem SireStillbirthFilter
        {
            get
            {
                return sireStillbirthFilter;
            }
            set
            {
                sireStillbirthFilter = value;
                OnPropertyChanged(nameof(SireStillbirthFilter));
            }
        }

        public double SireStillbirthMinSelectedItem
        {
            get
            {
                return sireStillbirthMinSelectedItem;
            }

            set
            {
                // Same filter-item routing as the other traits, applied to the sire stillbirth
                // lower value.
                sireStillbirthMinSelectedItem = SireStillbirthFilter?.CheckAndSetFilterReturnSelectedMinValue(value) ?? value;
                OnPropertyChanged(nameof(SireStillbirthMinSelectedItem));
            }
        }

        public double SireStillbirthMaxSelectedItem
        {
            get
            {
                return sireStillbirthMaxSelectedItem;
            }

            set
            {
                sireStillbirthMaxSelectedItem = SireStillbirthFilter?.CheckAndSetFilterReturnSelectedMaxValue(value) ?? value;
                OnPropertyChanged(nameof(SireStillbirthMaxSelectedItem));
            }
        }

        /// <summary>
        /// Same add-or-adopt steps for "SireStillbirth"; PopFilters calls it only for code "HO".
        /// </summary>
        public void PopSireStillbirthFilter()
        {
            if (!Filter.FilterItems
                       .Contains(Filter.FilterItems.Where
                                                      (c => c.Name == "SireStillbirth")
                                                              .FirstOrDefault()))
            {
                SireStillbirthFilter.DisplayName = TranslationHelper.Translate("SireStillbirth");
                SireStillbirthFilter.Name = "SireStillbirth";
                SireStillbirthFilter.MappingName = "SireStillbirth";
                SireStillbirthFilter.MinimumDoubleValue = SireStillbirthMinMax.MinValue;
                SireStillbirthFilter.MaximumDoubleValue = SireStillbirthMinMax.MaxValue;
                SireStillbirthFilter.SelectedMinItem = SireStillbirthMinMax.MinValue;
                SireStillbirthFilter.SelectedMaxItem = SireStillbirthMinMax.MaxValue;
                SireStillbirthFilter.FilterOptionGroup = "Calving";
                Filter.FilterItems.Add(SireStillbirthFilter);
                OnPropertyChanged(nameof(SireStillbirthFilter));
                PopSireStillbirthFilterValues();
            }
            else
            {
                SireStillbirthFilter = Filter.FilterItems
                                 .Where
                                  (c => c.Name == "SireStillbirth")
                                  .FirstOrDefault() as SelectMinMaxFilterItem;

                OnPropertyChanged(nameof(SireStillbirthFilter));

                PopSireStillbirthFilterValues();
            }
        }
        /// <summary>
        /// Copies the adopted or new item's selection back through the setters, after
        /// SireStillbirthFilter is assigned.
        /// </summary>
        private void PopSireStillbirthFilterValues()
        {
            SireStillbirthMinSelectedItem = SireStillbirthFilter.SelectedMinItem;
            SireStillbirthMaxSelectedItem = SireStillbirthFilter.SelectedMaxItem;
        }
        #endregion

        #region DaughterStillbirth properties and methods

        public BullTraitMinMax DaughterStillbirthMinMax
        {
            get
            {
                return daughterStillbirthMinMax;
            }
            set
            {
                daughterStillbirthMinMax = value;
                OnPropertyChanged(nameof(DaughterStillbirthMinMax));
            }
        }
        public SelectMinMaxFilterItem DaughterStillbirthFilter
        {
            get
            {
                return daughterStillbirthFilter;
            }
            set
            {
                daughterStillbirthFilter = value;
                OnPropertyChanged(nameof(DaughterStillbirthFilter));
            }
        }

        public double DaughterStillbirthMinSelectedItem
        {
            get
            {
                return daughterStillbirthMinSelectedItem;
            }

            set
            {
                // Same filter-item routing, applied to the daughter stillbirth lower value.
                daughterStillbirthMinSelectedItem = DaughterStillbirthFilter?.CheckAndSetFilterReturnSelectedMinValue(value) ?? value;
                OnPropertyChanged(nameof(DaughterStillbirthMinSelectedItem));
            }
        }

        public double DaughterStillbirthMaxSelectedItem
        {
            get
            {
                return daughterStillbirthMaxSelectedItem;
            }

            set
            {
                daughterStillbirthMaxSelectedItem = DaughterStillbirthFilter?.CheckAndSetFilterReturnSelectedMaxValue(value) ?? value;
                OnPropertyChanged(nameof(DaughterStillbirthMaxSelectedItem));
            }
        }

        /// <summary>
        /// Same add-or-adopt steps for "DaughterStillbirth"; PopFilters calls it only for code
        /// "HO".
        /// </summary>
        public void PopDaughterStillbirthFilter()
        {
            if (!Filter.FilterItems
                       .Contains(Filter.FilterItems.Where
                                                      (c => c.Name == "DaughterStillbirth")
                                                              .FirstOrDefault()))
            {
                DaughterStillbirthFilter.DisplayName = TranslationHelper.Translate("DaughterStillbirth");
                DaughterStillbirthFilter.Name = "DaughterStillbirth";
                DaughterStillbirthFilter.MappingName = "DaughterStillbirth";
                DaughterStillbirthFilter.MinimumDoubleValue = DaughterStillbirthMinMax.MinValue;
                DaughterStillbirthFilter.MaximumDoubleValue = DaughterStillbirthMinMax.MaxValue;
                DaughterStillbirthFilter.SelectedMinItem = DaughterStillbirthMinMax.MinValue;
                DaughterStillbirthFilter.SelectedMaxItem = DaughterStillbirthMinMax.MaxValue;
                DaughterStillbirthFilter.FilterOptionGroup = "Calving";
                Filter.FilterItems.Add(DaughterStillbirthFilter);
                OnPropertyChanged(nameof(DaughterStillbirthFilter));
                PopDaughterStillbirthFilterValues();
            }
            else
            {
                DaughterStillbirthFilter = Filter.FilterItems
                                       .Where(c => c.Name == "DaughterStillbirth")
                                       .FirstOrDefault() as SelectMinMaxFilterItem;

                OnPropertyChanged(nameof(DaughterStillbirthFilter));

                PopDaughterStillbirthFilterValues();
            }
        }
        /// <summary>
        /// Must run after DaughterStillbirthFilter is assigned, because the setters route the
        /// copied values through it.
        /// </summary>
        private void PopDaughterStillbirthFilterValues()
        {
            DaughterStillbirthMinSelectedItem = DaughterStillbirthFilter.SelectedMinItem;
            DaughterStillbirthMaxSelectedItem = DaughterStillbirthFilter.SelectedMaxItem;
        }
        #endregion

        #region EarlyFirstCalving properties and methods

        public BullTraitMinMax EarlyFirstCalvingMinMax
        {
            get
            {
                return earlyFirstCalvingMinMax;
            }
            set
            {
                earlyFirstCalvingMinMax = value;
                OnPropertyChanged(nameof(EarlyFirstCalvingMinMax));
            }
        }
        public SelectMinMaxFilterItem EarlyFirstCalvingFilter
        {
            get
            {
                return earlyFirstCalvingFilter;
            }
            set
            {
                earlyFirstCalvingFilter = value;
                OnPropertyChanged(nameof(EarlyFirstCalvingFilter));
            }
        }

        public double EarlyFirstCalvingMinSelectedItem
        {
            get
            {
                return earlyFirstCalvingMinSelectedItem;
            }

            set
            {
                // Same filter-item routing; this is the one trait whose setters also run during
                // SetUpRangeSliders.
                earlyFirstCalvingMinSelectedItem = EarlyFirstCalvingFilter?.CheckAndSetFilterReturnSelectedMinValue(value) ?? value;
                OnPropertyChanged(nameof(EarlyFirstCalvingMinSelectedItem));
            }
        }

        public double EarlyFirstCalvingMaxSelectedItem
        {
            get
            {
                return earlyFirstCalvingMaxSelectedItem;
            }

            set
            {
                earlyFirstCalvingMaxSelectedItem = EarlyFirstCalvingFilter?.CheckAndSetFilterReturnSelectedMaxValue(value) ?? value;
                OnPropertyChanged(nameof(EarlyFirstCalvingMaxSelectedItem));
            }
        }

        /// <summary>
        /// Same add-or-adopt steps for "EarlyFirstCalving"; PopFilters calls it for every breed
        /// code, including an empty one.
        /// </summary>
        public void PopEarlyFirstCalvingFilter()
        {
            if (!Filter.FilterItems
                       .Contains(Filter.FilterItems.Where
                                                      (c => c.Name == "EarlyFirstCalving")
                                                              .FirstOrDefault()))
            {
                EarlyFirstCalvingFilter.DisplayName = TranslationHelper.Translate("EarlyFirstCalving");
                EarlyFirstCalvingFilter.Name = "EarlyFirstCalving";
                EarlyFirstCalvingFilter.MappingName = "EarlyFirstCalving";
                EarlyFirstCalvingFilter.MinimumDoubleValue = EarlyFirstCalvingMinMax.MinValue;
                EarlyFirstCalvingFilter.MaximumDoubleValue = EarlyFirstCalvingMinMax.MaxValue;
                EarlyFirstCalvingFilter.SelectedMinItem = EarlyFirstCalvingMinMax.MinValue;
                EarlyFirstCalvingFilter.SelectedMaxItem = EarlyFirstCalvingMinMax.MaxValue;
                EarlyFirstCalvingFilter.FilterOptionGroup = "Calving";
                Filter.FilterItems.Add(EarlyFirstCalvingFilter);
                OnPropertyChanged(nameof(EarlyFirstCalvingFilter));
                PopEarlyFirstCalvingFilterValues();
            }
            else
            {
                EarlyFirstCalvingFilter = Filter.FilterItems
                                           .Where(c => c.Name == "EarlyFirstCalving")
                                           .FirstOrDefault() as SelectMinMaxFilterItem;

                OnPropertyChanged(nameof(EarlyFirstCalvingFilter));

                PopEarlyFirstCalvingFilterValues();
            }
        }
        /// <summary>
        /// Copies the item's selection back through the setters, after EarlyFirstCalvingFilter is
        /// assigned.
        /// </summary>
        private void PopEarlyFirstCalvingFilterValues()
        {
            EarlyFirstCalvingMinSelectedItem = EarlyFirstCalvingFilter.SelectedMinItem;
            EarlyFirstCalvingMaxSelectedItem = EarlyFirstCalvingFilter.SelectedMaxItem;
        }
        #endregion
    }
}
