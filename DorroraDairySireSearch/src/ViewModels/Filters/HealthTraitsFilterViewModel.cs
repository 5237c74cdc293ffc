/*
 * Fills three lists of range rows for health-related traits when the page loads with a Filter, and
 * exposes the height each list needs. For every trait in the static tables, PopMinMaxFilters finds
 * its SelectMinMaxFilterItem in Filter.FilterItems, or creates and adds one. It then wraps that
 * item in a MinMaxFilterViewModel row, so edits made on the rows land directly in the shared
 * Filter. Filter must therefore be set before the lists are filled. Back and Done both only pop
 * the page, and Remove all asks every row in the three lists to reset itself.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Dorrora.DairySireSearch.Helpers;
using Dorrora.DairySireSearch.Models.Filters;
using Dorrora.DairySireSearch.Services;
using Skyline.Forms;
using Xamarin.Forms;

namespace Dorrora.DairySireSearch.ViewModels.Filters
{
    /// <summary>
    /// Page model for the health traits filter: one range row per health trait, in three lists
    /// (health traits, additional health traits, CDN functional traits). Each row works on the
    /// trait's SelectMinMaxFilterItem inside the shared Filter, so the selections live there.
    /// </summary>
    public class HealthTraitsFilterViewModel : BasePageViewModel
    {
        /// <summary>
        /// Trait names (as FilterService knows them) and the decimals each is shown with.
        /// </summary>
        private static readonly Tuple<string, int>[] healthTraits =
        {
            Tuple.Create("ProductiveLife", 1), Tuple.Create("SomaticCellScore", 2), Tuple.Create("DaughterPregnancyRate", 1),
            Tuple.Create("HeiferConceptionRate", 1), Tuple.Create("CowConceptionRate", 1), Tuple.Create("SireConceptionRate", 1),
            Tuple.Create("CowLivability", 1), Tuple.Create("HeiferLivability", 1), Tuple.Create("ExpectedFutureInbreeding", 1)
        };
        /// <summary>
        /// Second list. Zero decimals means these traits show as whole numbers.
        /// </summary>
        private static readonly Tuple<string, int>[] additionalHealthTraits =
        {
            Tuple.Create("PregCheck", 0), Tuple.Create("PregCheckPlus", 0), Tuple.Create("PregCheckPlusTwoValue", 0), Tuple.Create("DigitalDermatitis", 0)
        };
        /// <summary>
        /// Third list, also shown with zero decimals.
        /// </summary>
        private static readonly Tuple<string, int>[] cdnTraits =
        {
            Tuple.Create("MastitisResistance", 0), Tuple.Create("BodyConditionScore", 0), Tuple.Create("MilkingTemperament", 0), Tuple.Create("MilkingSpeed", 0)
        };

        /// <summary>
        /// The Filter handed in by the opening page. The rows change its items in place, so that
        /// page sees the edits without any copy back.
        /// </summary>
        private Filter filter;
        /// <summary>
        /// Each height is set once per load from the row count and bound by the view to size its
        /// list.
        /// </summary>
        private double minMaxFilterListHeight;
        private double additionalMinMaxFilterListHeight;
        private double cDNMinMaxFilterListHeight;

        public HealthTraitsFilterViewModel()
        {
            // The command's parameter is ignored; OnBackClicked always gets null.
            OnBackClickedCommand = new Command((selectedItem) => OnBackClicked(null));
            OnRemoveAllClickedCommand = new Command(OnRemoveAllClicked);
            OnDoneClickedCommand = new Command(OnDoneClicked);
            // The three collections are created only here, and PopMinMaxFilters only appends to
            // them.
            MinMaxFilters = new ObservableCollection<MinMaxFilterViewModel>();
            AdditionalMinMaxFilters = new ObservableCollection<MinMaxFilterViewModel>();
            CDNMinMaxFilters = new ObservableCollection<MinMaxFilterViewModel>();
        }

        public ICommand OnBackClickedCommand { get; set; }
        public ICommand OnRemoveAllClickedCommand { get; private set; }
        public ICommand OnDoneClickedCommand { get; private set; }

        public ObservableCollection<MinMaxFilterViewModel> MinMaxFilters { get; private set; }
        public ObservableCollection<MinMaxFilterViewModel> AdditionalMinMaxFilters { get; private set; }
        public ObservableCollection<MinMaxFilterViewModel> CDNMinMaxFilters { get; private set; }

        public double MinMaxFilterListHeight
        {
            get { return minMaxFilterListHeight; }
            set
            {
                minMaxFilterListHeight = value;
                OnPropertyChanged(nameof(MinMaxFilterListHeight));
            }
        }

        public double AdditionalMinMaxFilterListHeight
        {
            get { return additionalMinMaxFilterListHeight; }
            set
            {
                additionalMinMaxFilterListHeight = value;
                OnPropertyChanged(nameof(AdditionalMinMaxFilterListHeight));
            }
        }

        public double CDNMinMaxFilterListHeight
        {
            get { return cDNMinMaxFilterListHeight; }
            set
            {
                cDNMinMaxFilterListHeight = value;
                OnPropertyChanged(nameof(CDNMinMaxFilterListHeight));
            }
        }

        public Filter Filter
        {
            get { return filter; }
            set
            {
                filter = value;
                OnPropertyChanged(nameof(Filter));
            }
        }

        public override async Task OnPageLoadedAsync(Type previousPage, object viewParameter)
        {
            // With any other parameter, including null, Filter stays unset, the lists stay empty
            // and only the base load runs.
            if (viewParameter is Filter)
            {
                // Filter is set first because the three calls below read from and add to
                // Filter.FilterItems.
                Filter = viewParameter as Filter;
                // For example, the nine health traits with a template height of 60 give 9 * 60 =
                // 540.
                MinMaxFilterListHeight = PopMinMaxFilters(healthTraits, MinMaxFilters);
                AdditionalMinMaxFilterListHeight = PopMinMaxFilters(additionalHealthTraits, AdditionalMinMaxFilters);
                CDNMinMaxFilterListHeight = PopMinMaxFilters(cdnTraits, CDNMinMaxFilters);
            }

            await base.OnPageLoadedAsync(previousPage, viewParameter);
        }

        /// <summary>
        /// Builds one row per trait. A trait already in Filter keeps its item and selection; a
        /// missing one gets a new item spanning the trait's full range, added to Filter. Returns
        /// the height the rows need.
        /// </summary>
        private double PopMinMaxFilters(Tuple<string, int>[] traits, ObservableCollection<MinMaxFilterViewModel> rows)
        {
            foreach (var trait in traits)
            {
                // The trait's full range serves as the bounds of a new item and is also given to
                // the row.
                var minMax = FilterService.GetMinMax(trait.Item1);
                // Only the first item with this name counts. If that item is not a
                // SelectMinMaxFilterItem, the `as` cast yields null and the code takes the
                // creating branch.
                var item = Filter.FilterItems.FirstOrDefault(c => c.Name == trait.Item1) as SelectMinMaxFilterItem;
                if (item == null)
                {
                    // A new item starts with its selection covering the whole range, so it narrows
                    // nothing until the user moves it.
                    item = new SelectMinMaxFilterItem
                    {
                        Name = trait.Item1,
                        MappingName = trait.Item1,
                        DisplayName = TranslationHelper.Translate(trait.Item1),
                        FilterOptionGroup = "Health",
                        MinimumDoubleValue = minMax.MinValue,
                        MaximumDoubleValue = minMax.MaxValue,
                        SelectedMinItem = minMax.MinValue,
                        SelectedMaxItem = minMax.MaxValue
                    };
                    // Adding the item to Filter keeps the row's later changes after this page is
                    // popped.
                    Filter.FilterItems.Add(item);
                }
                // The row starts from the item's current selection, so a range chosen on an
                // earlier visit shows again.
                rows.Add(new MinMaxFilterViewModel(minMax, item, item.SelectedMinItem, item.SelectedMaxItem, trait.Item2));
            }
            // The resource must be stored as an int, since unboxing any other type throws. The
            // result is the number of rows in the list times the template height.
            return rows.Count * (int)Application.Current.Resources["MinMaxFilterDataTemplateHeight"];
        }

        private async void OnBackClicked(object selectedItem)
        {
            // Nothing needs saving, because the rows have already changed the items in Filter.
            await AppNavigation.PopAsync();
        }

        private async void OnDoneClicked()
        {
            await AppNavigation.PopAsync();
        }

        private void OnRemoveAllClicked(object selectedItem)
        {
            // Concat walks the three lists in order, so every row of each list is reset.
            foreach (var row in MinMaxFilters.Concat(AdditionalMinMaxFilters).Concat(CDNMinMaxFilters))
            {
                row.OnResetSelectMinMaxFilterClicked(null);
            }
        }
    }
}
