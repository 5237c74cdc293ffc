/*
 * Backs a page of min/max range filters for bull conformation traits, giving the view bindable row
 * collections, list heights and commands. The constructor creates the commands and two empty row
 * collections, then calls SetUpRangeSliders. PopMinMaxFilters and PopAdditionalMinMaxFilters later
 * append one MinMaxFilterViewModel per trait for which FilterContainsFilterOption returns true,
 * then size each list from its row count. Each trait keeps a range, a filter item and a selected
 * min and max. Remove All moves every selected pair back to its range bounds and then resets each
 * listed row, while Done and Back both pop the navigation stack.
 */
using Dorrora.DairySireSearch.Models.Filters;
using Skyline.Forms;
using System.Collections.ObjectModel;
using System.Windows.Input;
using Xamarin.Forms;
using Dorrora.DairySireSearch.Models;

namespace Dorrora.DairySireSearch.ViewModels.Filters
{
    public partial class ConformationTraitsFilterViewModel : BasePageViewModel
    {
        /// <summary>
        /// Order matters here. Both collections must exist before either Pop method or Remove All
        /// runs, because those add to or iterate them with no null check. SetUpRangeSliders is
        /// called last, after every command and collection is in place.
        /// </summary>
        public ConformationTraitsFilterViewModel()
        {
            // Starts with the additional-traits section hidden and raises the change notification.
            // OnAdditionalTraitsClicked flips it from here.
            IsAdditionalTraitsVisible = false;

            // OnRemoveAllClicked takes an object, so it fits Command's Action<object> overload and
            // ignores the parameter it receives. OnDoneClicked and OnAdditionalTraitsClicked take
            // nothing and use the parameterless overload.
            OnRemoveAllClickedCommand = new Command(OnRemoveAllClicked);
            OnDoneClickedCommand = new Command(OnDoneClicked);
            OnAdditionalTraitsClickedCommand = new Command(OnAdditionalTraitsClicked);
            // Forwards the bound command parameter unchanged to OnResetSelectMinMaxFilterClicked.
            OnResetSelectMinMaxFilterClickedCommand = new Command((object selectedItem) => OnResetSelectMinMaxFilterClicked(selectedItem));
            // Both lists start empty and only the Pop methods fill them. Adding rows relies on
            // ObservableCollection's own collection-changed events, while replacing a whole list
            // through its setter raises a property change instead.
            MinMaxFilters = new ObservableCollection<MinMaxFilterViewModel>();
            AdditionalMinMaxFilters = new ObservableCollection<MinMaxFilterViewModel>();

            // The lambda discards the command parameter and passes null, which OnBackClicked never
            // reads.
            OnBackClickedCommand = new Command((object selectedItem) => OnBackClicked(null));
            SetUpRangeSliders();
        }

        /// <summary>
        /// This is async void because it runs as a command handler. Nothing awaits it, so an
        /// exception from PopAsync is raised on the synchronization context rather than returned to
        /// the caller.
        /// </summary>
        private async void OnBackClicked(object selectedItem)
        {
            await AppNavigation.PopAsync();
        }

        /// <summary>
        /// Unlike the other commands, this one has a public setter, so it can be replaced after
        /// construction.
        /// </summary>
        public ICommand OnBackClickedCommand { get; set; }

        #region Min/ Max filters

        /// <summary>
        /// Rows for the main trait list, one per trait enabled in the filter.
        /// </summary>
        private ObservableCollection<MinMaxFilterViewModel> minMaxFilters;

        public ObservableCollection<MinMaxFilterViewModel> MinMaxFilters
        {
            get { return minMaxFilters; }
            set
            {
                minMaxFilters = value;
                OnPropertyChanged("MinMaxFilters");
            }
        }

        /// <summary>
        /// 610 is the height used until PopMinMaxFilters recomputes it from the row count.
        /// </summary>
        private double minMaxFilterListHeight = 610;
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
        /// Appends rows in a fixed order: TPI, JPI, PPR, PTI, then the udder and feet-and-leg
        /// composites, mobility, the body-size composite, the type trait and the Jersey udder
        /// index. MinMaxFilters is not cleared first, so a second call adds a second set of rows.
        /// The last constructor argument is 0 for the first four traits, 2 for the next five and 1
        /// for JerseyUdderIndex.
        /// </summary>
        public void PopMinMaxFilters()
        {
            if (this.FilterContainsFilterOption("TPI"))
            {
                // Each row receives the trait's range, its filter item and the selected min and
                // max. The min and max are doubles passed by value, so the row gets the values
                // they hold at this moment. Later assignments to this view model's selected
                // properties do not reach the row through these arguments.
                MinMaxFilters.Add(new MinMaxFilterViewModel(TPIMinMax, TPIFilter, TPIMinSelectedItem, TPIMaxSelectedItem, 0));
            }

            if (this.FilterContainsFilterOption("JPI"))
            {
                MinMaxFilters.Add(new MinMaxFilterViewModel(JPIMinMax, JPIFilter, JPIMinSelectedItem, JPIMaxSelectedItem, 0));
            }

            if (this.FilterContainsFilterOption("PPR"))
            {
                MinMaxFilters.Add(new MinMaxFilterViewModel(PPRMinMax, PPRFilter, PPRMinSelectedItem, PPRMaxSelectedItem, 0));
            }

            if (this.FilterContainsFilterOption("PTI"))
            {
                MinMaxFilters.Add(new MinMaxFilterViewModel(PTIMinMax, PTIFilter, PTIMinSelectedItem, PTIMaxSelectedItem, 0));
            }

            // The option names are plain strings passed to FilterContainsFilterOption and must
            // match its spelling exactly for the row to appear.
            if (this.FilterContainsFilterOption("UdderComposite"))
            {
                MinMaxFilters.Add(new MinMaxFilterViewModel(UdderCompositeMinMax, UdderCompositeFilter, UdderCompositeMinSelectedItem, UdderCompositeMaxSelectedItem, 2));
            }

            if(this.FilterContainsFilterOption("FeetAndLegComposite"))
            {
                MinMaxFilters.Add(new MinMaxFilterViewModel(FeetAndLegCompositeMinMax, FeetAndLegCompositeFilter, FeetAndLegCompositeMinSelectedItem, FeetAndLegCompositeMaxSelectedItem, 2));
            }

            if (this.FilterContainsFilterOption("Mobility"))
            {
                MinMaxFilters.Add(new MinMaxFilterViewModel(MobilityMinMax, MobilityFilter, MobilityMinSelectedItem, MobilityMaxSelectedItem, 2));
            }

            if (this.FilterContainsFilterOption("BodySizeComposite"))
            {
                MinMaxFilters.Add(new MinMaxFilterViewModel(BodySizeCompositeMinMax, BodySizeCompositeFilter, BodySizeCompositeMinSelectedItem, BodySizeCompositeMaxSelectedItem, 2));
            }

            if (this.FilterContainsFilterOption("PredictedTransmittingAbilityType"))
            {
                MinMaxFilters.Add(new MinMaxFilterViewModel(PredictedTransmittingAbilityForTypeMinMax, PredictedTransmittingAbilityForTypeFilter, PredictedTransmittingAbilityForTypeMinSelectedItem, PredictedTransmittingAbilityForTypeMaxSelectedItem, 2));
            }

            if (this.FilterContainsFilterOption("JerseyUdderIndex"))
            {
                MinMaxFilters.Add(new MinMaxFilterViewModel(JerseyUdderIndexMinMax, JerseyUdderIndexFilter, JerseyUdderIndexMinSelectedItem, JerseyUdderIndexMaxSelectedItem, 1));
            }

            // Sets the list height to the row count times the shared row-template height. For
            // example, 4 rows with a template height of 70 give 280, and zero matching traits give
            // 0. The (int) cast unboxes the resource, so it must be stored as a boxed int, and
            // Application.Current must be set.
            MinMaxFilterListHeight = MinMaxFilters.Count * (int)Application.Current.Resources["MinMaxFilterDataTemplateHeight"];
        }

        /// <summary>
        /// Rows for the expandable additional-traits list, shown or hidden by
        /// IsAdditionalTraitsVisible.
        /// </summary>
        private ObservableCollection<MinMaxFilterViewModel> additionalMinMaxFilters;
        public ObservableCollection<MinMaxFilterViewModel> AdditionalMinMaxFilters
        {
            get { return additionalMinMaxFilters; }
            set
            {
                additionalMinMaxFilters = value;
                OnPropertyChanged("AdditionalMinMaxFilters");
            }
        }

        /// <summary>
        /// 1330 stands until PopAdditionalMinMaxFilters recomputes it.
        /// </summary>
        private double additionalMinMaxFilterListHeight = 1330;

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
        /// Follows the same pattern as PopMinMaxFilters for the detailed traits, from Stature
        /// through RearTeatSideView, and every row here gets 2 as its last argument. It also
        /// appends without clearing, so a repeat call duplicates rows.
        /// </summary>
        public void PopAdditionalMinMaxFilters()
        {
            if (this.FilterContainsFilterOption("Stature"))
            {
                AdditionalMinMaxFilters.Add(new MinMaxFilterViewModel(StatureMinMax, StatureFilter, StatureMinSelectedItem, StatureMaxSelectedItem, 2));

            }
            if (this.FilterContainsFilterOption("Strength"))
            {
                AdditionalMinMaxFilters.Add(new MinMaxFilterViewModel(StrengthMinMax, StrengthFilter, StrengthMinSelectedItem, StrengthMaxSelectedItem, 2));
            }

            if (this.FilterContainsFilterOption("BodyDepth"))
            {
                AdditionalMinMaxFilters.Add(new MinMaxFilterViewModel(BodyDepthMinMax, BodyDepthFilter, BodyDepthMinSelectedItem, BodyDepthMaxSelectedItem, 2));
            }


            if (this.FilterContainsFilterOption("DairyForm"))
            {
                AdditionalMinMaxFilters.Add(new MinMaxFilterViewModel(DairyFormMinMax, DairyFormFilter, DairyFormMinSelectedItem, DairyFormMaxSelectedItem, 2));
            }

            if (this.FilterContainsFilterOption("RumpAngle"))
            {
                AdditionalMinMaxFilters.Add(new MinMaxFilterViewModel(RumpAngleMinMax, RumpAngleFilter, RumpAngleMinSelectedItem, RumpAngleMaxSelectedItem, 2));
            }

            if (this.FilterContainsFilterOption("ThurlWidth"))
            {
                AdditionalMinMaxFilters.Add(new MinMaxFilterViewModel(ThurlWidthMinMax, ThurlWidthFilter, ThurlWidthMinSelectedItem, ThurlWidthMaxSelectedItem, 2));
            }

            if (this.FilterContainsFilterOption("RearLegsSideView"))
            {
                AdditionalMinMaxFilters.Add(new MinMaxFilterViewModel(RearLegsSideViewMinMax, RearLegsSideViewFilter, RearLegsSideViewMinSelectedItem, RearLegsSideViewMaxSelectedItem, 2));
            }

            if (this.FilterContainsFilterOption("RearLegsRearView"))
            {
                AdditionalMinMaxFilters.Add(new MinMaxFilterViewModel(RearLegsRearViewMinMax, RearLegsRearViewFilter, RearLegsRearViewMinSelectedItem, RearLegsRearViewMaxSelectedItem, 2));
            }

            if (this.FilterContainsFilterOption("FootAngle"))
            {
                AdditionalMinMaxFilters.Add(new MinMaxFilterViewModel(FootAngleMinMax, FootAngleFilter, FootAngleMinSelectedItem, FootAngleMaxSelectedItem, 2));
            }

            if (this.FilterContainsFilterOption("FeetAndLegsScore"))
            {
                AdditionalMinMaxFilters.Add(new MinMaxFilterViewModel(FeetAndLegsScoreMinMax, FeetAndLegsScoreFilter, FeetAndLegsScoreMinSelectedItem, FeetAndLegsScoreMaxSelectedItem, 2));
            }

            if (this.FilterContainsFilterOption("ForeUdderAttachement"))
            {
                AdditionalMinMaxFilters.Add(new MinMaxFilterViewModel(ForeUdderAttachementMinMax, ForeUdderAttachementFilter, ForeUdderAttachementMinSelectedItem, ForeUdderAttachementMaxSelectedItem, 2));
            }

            if (this.FilterContainsFilterOption("RearUdderHeight"))
            {
                AdditionalMinMaxFilters.Add(new MinMaxFilterViewModel(RearUdderHeightMinMax, RearUdderHeightFilter, RearUdderHeightMinSelectedItem, RearUdderHeightMaxSelectedItem, 2));
            }

            if (this.FilterContainsFilterOption("RearUdderWidth"))
            {
                AdditionalMinMaxFilters.Add(new MinMaxFilterViewModel(RearUdderWidthMinMax, RearUdderWidthFilter, RearUdderWidthMinSelectedItem, RearUdderWidthMaxSelectedItem, 2));
            }

            if (this.FilterContainsFilterOption("UdderCleft"))
            {
                AdditionalMinMaxFilters.Add(new MinMaxFilterViewModel(UdderCleftMinMax, UdderCleftFilter, UdderCleftMinSelectedItem, UdderCleftMaxSelectedItem, 2));
            }

            if (this.FilterContainsFilterOption("UdderDepth"))
            {
                AdditionalMinMaxFilters.Add(new MinMaxFilterViewModel(UdderDepthMinMax, UdderDepthFilter, UdderDepthMinSelectedItem, UdderDepthMaxSelectedItem, 2));
            }

            if (this.FilterContainsFilterOption("FrontTeatPlacement"))
            {
                AdditionalMinMaxFilters.Add(new MinMaxFilterViewModel(FrontTeatPlacementMinMax, FrontTeatPlacementFilter, FrontTeatPlacementMinSelectedItem, FrontTeatPlacementMaxSelectedItem, 2));
            }

            if (this.FilterContainsFilterOption("RearTeatPlacement"))
            {
                AdditionalMinMaxFilters.Add(new MinMaxFilterViewModel(RearTeatPlacementMinMax, RearTeatPlacementFilter, RearTeatPlacementMinSelectedItem, RearTeatPlacementMaxSelectedItem, 2));
            }

            if (this.FilterContainsFilterOption("TeatLength"))
            {
                AdditionalMinMaxFilters.Add(new MinMaxFilterViewModel(TeatLengthMinMax, TeatLengthFilter, TeatLengthMinSelectedItem, TeatLengthMaxSelectedItem, 2));
            }

            if (this.FilterContainsFilterOption("RearTeatRearView"))
            {
                AdditionalMinMaxFilters.Add(new MinMaxFilterViewModel(RearTeatRearViewMinMax, RearTeatRearViewFilter, RearTeatRearViewMinSelectedItem, RearTeatRearViewMaxSelectedItem, 2));
            }

            if (this.FilterContainsFilterOption("RearTeatSideView"))
            {
                AdditionalMinMaxFilters.Add(new MinMaxFilterViewModel(RearTeatSideViewMinMax, RearTeatSideViewFilter, RearTeatSideViewMinSelectedItem, RearTeatSideViewMaxSelectedItem, 2));
            }

            // Uses the same template-height resource, so rows in both lists share one height. For
            // example, 18 rows at 70 give 1260.
            AdditionalMinMaxFilterListHeight = AdditionalMinMaxFilters.Count * (int)Application.Current.Resources["MinMaxFilterDataTemplateHeight"];
        }

        #endregion

        /// <summary>
        /// The setter only stores the value and notifies. It does not rebuild either row list.
        /// </summary>
        Filter filter;
        public Filter Filter
        {
            get { return filter; }
            set
            {
                filter = value;
                OnPropertyChanged("Filter");
            }
        }

        /// <summary>
        /// Backing field for the visibility of the additional-traits section. The constructor sets
        /// it to false.
        /// </summary>
        private bool isAdditionalTraitsVisible;

        public bool IsAdditionalTraitsVisible
        {
            get { return isAdditionalTraitsVisible; }
            set
            {
                isAdditionalTraitsVisible = value;
                OnPropertyChanged("IsAdditionalTraitsVisible");
            }
        }

        public ICommand OnAdditionalTraitsClickedCommand { get; private set; }

        /// <summary>
        /// Each tap flips the section between shown and hidden, with no fixed target state.
        /// </summary>
        private void OnAdditionalTraitsClicked()
        {
            IsAdditionalTraitsVisible = !IsAdditionalTraitsVisible;
        }

        public ICommand OnDoneClickedCommand { get; private set; }

        /// <summary>
        /// Closes the page the same way Back does. Neither handler stores or applies the selections
        /// itself.
        /// </summary>
        private async void OnDoneClicked()
        {
            await AppNavigation.PopAsync();
        }

        public ICommand OnRemoveAllClickedCommand { get; private set; }

        /// <summary>
        /// Resets every trait, including the additional ones and DairyComposite, which neither Pop
        /// method adds as a row. Each selected max moves to its range's MaxValue and each selected
        /// min to its MinValue. For example, a range of -3 to 3 with a selection of 0 to 1 becomes
        /// -3 to 3 again. Max is set before min for every trait except RearLegsRearView, where min
        /// comes first.
        /// </summary>
        void OnRemoveAllClicked(object selectedItem)
        {
            TPIMaxSelectedItem = TPIMinMax.MaxValue;
            TPIMinSelectedItem = TPIMinMax.MinValue;

            JPIMaxSelectedItem = JPIMinMax.MaxValue;
            JPIMinSelectedItem = JPIMinMax.MinValue;

            PPRMaxSelectedItem = PPRMinMax.MaxValue;
            PPRMinSelectedItem = PPRMinMax.MinValue;

            PTIMaxSelectedItem = PTIMinMax.MaxValue;
            PTIMinSelectedItem = PTIMinMax.MinValue;

            UdderCompositeMaxSelectedItem = UdderCompositeMinMax.MaxValue;
            UdderCompositeMinSelectedItem = UdderCompositeMinMax.MinValue;

            FeetAndLegCompositeMaxSelectedItem = FeetAndLegCompositeMinMax.MaxValue;
            FeetAndLegCompositeMinSelectedItem = FeetAndLegCompositeMinMax.MinValue;

            BodySizeCompositeMaxSelectedItem = BodySizeCompositeMinMax.MaxValue;
            BodySizeCompositeMinSelectedItem = BodySizeCompositeMinMax.MinValue;

            PredictedTransmittingAbilityForTypeMaxSelectedItem = PredictedTransmittingAbilityForTypeMinMax.MaxValue;
            PredictedTransmittingAbilityForTypeMinSelectedItem = PredictedTransmittingAbilityForTypeMinMax.MinValue;

            StatureMaxSelectedItem = StatureMinMax.MaxValue;
            StatureMinSelectedItem = StatureMinMax.MinValue;

            StrengthMaxSelectedItem = StrengthMinMax.MaxValue;
            StrengthMinSelectedItem = StrengthMinMax.MinValue;

            BodyDepthMaxSelectedItem = BodyDepthMinMax.MaxValue;
            BodyDepthMinSelectedItem = BodyDepthMinMax.MinValue;

            DairyFormMaxSelectedItem = DairyFormMinMax.MaxValue;
            DairyFormMinSelectedItem = DairyFormMinMax.MinValue;

            RumpAngleMaxSelectedItem = RumpAngleMinMax.MaxValue;
            RumpAngleMinSelectedItem = RumpAngleMinMax.MinValue;

            ThurlWidthMaxSelectedItem = ThurlWidthMinMax.MaxValue;
            ThurlWidthMinSelectedItem = ThurlWidthMinMax.MinValue;

            RearLegsSideViewMaxSelectedItem = RearLegsSideViewMinMax.MaxValue;
            RearLegsSideViewMinSelectedItem = RearLegsSideViewMinMax.MinValue;

            RearLegsRearViewMinSelectedItem = RearLegsRearViewMinMax.MinValue;
            RearLegsRearViewMaxSelectedItem = RearLegsRearViewMinMax.MaxValue;

            FootAngleMaxSelectedItem = FootAngleMinMax.MaxValue;
            FootAngleMinSelectedItem = FootAngleMinMax.MinValue;

            FeetAndLegsScoreMaxSelectedItem = FeetAndLegsScoreMinMax.MaxValue;
            FeetAndLegsScoreMinSelectedItem = FeetAndLegsScoreMinMax.MinValue;

            ForeUdderAttachementMaxSelectedItem = ForeUdderAttachementMinMax.MaxValue;
            ForeUdderAttachementMinSelectedItem = ForeUdderAttachementMinMax.MinValue;

            RearUdderHeightMaxSelectedItem = RearUdderHeightMinMax.MaxValue;
            RearUdderHeightMinSelectedItem = RearUdderHeightMinMax.MinValue;

            RearUdderWidthMaxSelectedItem = RearUdderWidthMinMax.MaxValue;
            RearUdderWidthMinSelectedItem = RearUdderWidthMinMax.MinValue;

            UdderCleftMaxSelectedItem = UdderCleftMinMax.MaxValue;
            UdderCleftMinSelectedItem = UdderCleftMinMax.MinValue;

            UdderDepthMaxSelectedItem = UdderDepthMinMax.MaxValue;
            UdderDepthMinSelectedItem = UdderDepthMinMax.MinValue;

            FrontTeatPlacementMaxSelectedItem = FrontTeatPlacementMinMax.MaxValue;
            FrontTeatPlacementMinSelectedItem = FrontTeatPlacementMinMax.MinValue;

            RearTeatPlacementMaxSelectedItem = RearTeatPlacementMinMax.MaxValue;
            RearTeatPlacementMinSelectedItem = RearTeatPlacementMinMax.MinValue;

            TeatLengthMaxSelectedItem = TeatLengthMinMax.MaxValue;
            TeatLengthMinSelectedItem = TeatLengthMinMax.MinValue;

            RearTeatRearViewMaxSelectedItem = RearTeatRearViewMinMax.MaxValue;
            RearTeatRearViewMinSelectedItem = RearTeatRearViewMinMax.MinValue;

            RearTeatSideViewMaxSelectedItem = RearTeatSideViewMinMax.MaxValue;
            RearTeatSideViewMinSelectedItem = RearTeatSideViewMinMax.MinValue;

            MobilityMaxSelectedItem = MobilityMinMax.MaxValue;
            MobilityMinSelectedItem = MobilityMinMax.MinValue;

            DairyCompositeMaxSelectedItem = DairyCompositeMinMax.MaxValue;
            DairyCompositeMinSelectedItem = DairyCompositeMinMax.MinValue;

            JerseyUdderIndexMaxSelectedItem = JerseyUdderIndexMinMax.MaxValue;
            JerseyUdderIndexMinSelectedItem = JerseyUdderIndexMinMax.MinValue;

            // Rows were built from copied values, so these assignments leave them unchanged. Each
            // row therefore needs its own reset call, made after the properties above are reset.
            ResetMinMaxFiltersInLists();
        }

        /// <summary>
        /// Calls each row's reset with a null argument, first in the main list and then in the
        /// additional list. An empty list does nothing.
        /// </summary>
        private void ResetMinMaxFiltersInLists()
        {
            foreach (var item in MinMaxFilters)
            {
                item.OnResetSelectMinMaxFilterClicked(null);
            }

            foreach (var item in AdditionalMinMaxFilters)
            {
                item.OnResetSelectMinMaxFilterClicked(null);
            }
        }

        /// <summary>
        /// Public getter with a private setter, assigned once in the constructor.
        /// </summary>
        public ICommand OnResetSelectMinMaxFilterClickedCommand { get; private set; }

        #region Trait Fields

        private BreedSelectionItem breedFilterSelection;

        /// <summary>
        /// Each trait keeps four fields: a BullTraitMinMax range, whose MinValue and MaxValue
        /// Remove All restores; a SelectMinMaxFilterItem passed into the row; and the selected min
        /// and max. The selected min and max are doubles that hold 0 until assigned.
        /// </summary>
        private BullTraitMinMax udderCompositeMinMax;
        private SelectMinMaxFilterItem udderCompositeFilter;
        private double udderCompositeMinSelectedItem;
        private double udderCompositeMaxSelectedItem;

        private BullTraitMinMax feetAndLegCompositeMinMax;
        private SelectMinMaxFilterItem feetAndLegCompositeFilter;
        private double feetAndLegCompositeMinSelectedItem;
        private double feetAndLegCompositeMaxSelectedItem;

        private BullTraitMinMax bodySizeCompositeMinMax;
        private SelectMinMaxFilterItem bodySizeCompositeFilter;
        private double bodySizeCompositeMinSelectedItem;
        private double bodySizeCompositeMaxSelectedItem;

        /// <summary>
        /// The JPI, TPI, PPR and PTI fields use the same four-field layout and back the first four
        /// rows of the main list.
        /// </summary>
        private BullTraitMinMax jPIMinMax;
        private SelectMinMaxFilterItem jPIFilter;
        private double jPIMinSelectedItem;
        private double jPIMaxSelectedItem;

        private BullTraitMinMax tPIMinMax;
        private SelectMinMaxFilterItem tPIFilter;
        private double tPIMinSelectedItem;
        private double tPIMaxSelectedItem;

        private BullTraitMinMax pPRMinMax;
        private SelectMinMaxFilterItem pPRFilter;
        private double pPRMinSelectedItem;
        private double pPRMaxSelectedItem;

        private BullTraitMinMax pTIMinMax;
        private SelectMinMaxFilterItem pTIFilter;
        private double pTIMinSelectedItem;
        private double pTIMaxSelectedItem;

        /// <summary>
        /// Backs the main-list row that PopMinMaxFilters adds when the option named
        /// PredictedTransmittingAbilityType is present.
        /// </summary>
        private BullTraitMinMax predictedTransmittingAbilityForTypeMinMax;
        private SelectMinMaxFilterItem predictedTransmittingAbilityForTypeFilter;
        private double predictedTransmittingAbilityForTypeMinSelectedItem;
        private double predictedTransmittingAbilityForTypeMaxSelectedItem;

        /// <summary>
        /// From here through RearTeatSideView, the fields back the rows of the additional list.
        /// </summary>
        private BullTraitMinMax statureMinMax;
        private SelectMinMaxFilterItem statureFilter;
        private double statureMinSelectedItem;
        private double statureMaxSelectedItem;

        private BullTraitMinMax strengthMinMax;
        private SelectMinMaxFilterItem strengthFilter;
        private double strengthMinSelectedItem;
        private double strengthMaxSelectedItem;

        private BullTraitMinMax bodyDepthMinMax;
        private SelectMinMaxFilterItem bodyDepthFilter;
        private double bodyDepthMinSelectedItem;
        private double bodyDepthMaxSelectedItem;

        private BullTraitMinMax dairyFormMinMax;
        private SelectMinMaxFilterItem dairyFormFilter;
        private double dairyFormMinSelectedItem;
        private double dairyFormMaxSelectedItem;

        private BullTraitMinMax rumpAngleMinMax;
        private SelectMinMaxFilterItem rumpAngleFilter;
        private double rumpAngleMinSelectedItem;
        private double rumpAngleMaxSelectedItem;

        private BullTraitMinMax thurlWidthMinMax;
        private SelectMinMaxFilterItem thurlWidthFilter;
        private double thurlWidthMinSelectedItem;
        private double thurlWidthMaxSelectedItem;

        private BullTraitMinMax rearLegsSideViewMinMax;
        private SelectMinMaxFilterItem rearLegsSideViewFilter;
        private double rearLegsSideViewMinSelectedItem;
        private double rearLegsSideViewMaxSelectedItem;

        private BullTraitMinMax rearLegsRearViewMinMax;
        private SelectMinMaxFilterItem rearLegsRearViewFilter;
        private double rearLegsRearViewMinSelectedItem;
        private double rearLegsRearViewMaxSelectedItem;

        private BullTraitMinMax footAngleMinMax;
        private SelectMinMaxFilterItem footAngleFilter;
        private double footAngleMinSelectedItem;
        private double footAngleMaxSelectedItem;

        private BullTraitMinMax feetAndLegsScoreMinMax;
        private SelectMinMaxFilterItem feetAndLegsScoreFilter;
        private double feetAndLegsScoreMinSelectedItem;
        private double feetAndLegsScoreMaxSelectedItem;

        private BullTraitMinMax foreUdderAttachementMinMax;
        private SelectMinMaxFilterItem foreUdderAttachementFilter;
        private double foreUdderAttachementMinSelectedItem;
        private double foreUdderAttachementMaxSelectedItem;

        private BullTraitMinMax rearUdderHeightMinMax;
        private SelectMinMaxFilterItem rearUdderHeightFilter;
        private double rearUdderHeightMinSelectedItem;
        private double rearUdderHeightMaxSelectedItem;

        private BullTraitMinMax rearUdderWidthMinMax;
        private SelectMinMaxFilterItem rearUdderWidthFilter;
        private double rearUdderWidthMinSelectedItem;
        private double rearUdderWidthMaxSelectedItem;

        private BullTraitMinMax udderCleftMinMax;
        private SelectMinMaxFilterItem udderCleftFilter;
        private double udderCleftMinSelectedItem;
        private double udderCleftMaxSelectedItem;

        private BullTraitMinMax udderDepthMinMax;
        private SelectMinMaxFilterItem udderDepthFilter;
        private double udderDepthMinSelectedItem;
        private double udderDepthMaxSelectedItem;

        private BullTraitMinMax frontTeatPlacementMinMax;
        private SelectMinMaxFilterItem frontTeatPlacementFilter;
        private double frontTeatPlacementMinSelectedItem;
        private double frontTeatPlacementMaxSelectedItem;

        private BullTraitMinMax rearTeatPlacementMinMax;
        private SelectMinMaxFilterItem rearTeatPlacementFilter;
        private double rearTeatPlacementMinSelectedItem;
        private double rearTeatPlacementMaxSelectedItem;

        private BullTraitMinMax teatLengthMinMax;
        private SelectMinMaxFilterItem teatLengthFilter;
        private double teatLengthMinSelectedItem;
        private double teatLengthMaxSelectedItem;

        private BullTraitMinMax rearTeatRearViewMinMax;
        private SelectMinMaxFilterItem rearTeatRearViewFilter;
        private double rearTeatRearViewMinSelectedItem;
        private double rearTeatRearViewMaxSelectedItem;

        private BullTraitMinMax rearTeatSideViewMinMax;
        private SelectMinMaxFilterItem rearTeatSideViewFilter;
        private double rearTeatSideViewMinSelectedItem;
        private double rearTeatSideViewMaxSelectedItem;

        /// <summary>
        /// Mobility's row goes into the main list.
        /// </summary>
        private BullTraitMinMax mobilityMinMax;
        private SelectMinMaxFilterItem mobilityFilter;
        private double mobilityMinSelectedItem;
        private double mobilityMaxSelectedItem;

        /// <summary>
        /// DairyComposite is reset by Remove All but has no row in either list.
        /// </summary>
        private BullTraitMinMax dairyCompositeMinMax;
        private SelectMinMaxFilterItem dairyCompositeFilter;
        private double dairyCompositeMinSelectedItem;
        private double dairyCompositeMaxSelectedItem;

        /// <summary>
        /// JerseyUdderIndex is the only trait whose row gets 1 as its last constructor argument.
        /// </summary>
        private BullTraitMinMax jerseyUdderIndexMinMax;
        private SelectMinMaxFilterItem jerseyUdderIndexFilter;
        private double jerseyUdderIndexMinSelectedItem;
        private double jerseyUdderIndexMaxSelectedItem;

        #endregion

        #region Booleans For Select Min Max

        /// <summary>
        /// Visibility flags, one per composite or detailed trait, each starting true. TPI, JPI, PPR
        /// and PTI have none.
        /// </summary>
        private bool isUdderCompositeFilterVisible = true;
        private bool isFeetAndLegCompositeFilterVisible = true;
        private bool isBodySizeCompositeFilterVisible = true;
        private bool isPredictedTransmittingAbilityForTypeFilterVisible = true;
        private bool isStatureFilterVisible = true;
        private bool isStrengthFilterVisible = true;
        private bool isBodyDepthFilterVisible = true;
        private bool isDairyFormFilterVisible = true;
        private bool isRumpAngleFilterVisible = true;
        private bool isThurlWidthFilterVisible = true;
        private bool isRearLegsSideViewFilterVisible = true;
        private bool isRearLegsRearViewFilterVisible = true;
        private bool isFootAngleFilterVisible = true;
        private bool isFeetAndLegsScoreFilterVisible = true;
        private bool isForeUdderAttachementFilterVisible = true;
        private bool isRearUdderHeightFilterVisible = true;
        private bool isRearUdderWidthFilterVisible = true;
        private bool isUdderCleftFilterVisible = true;
        private bool isUdderDepthFilterVisible = true;
        private bool isFrontTeatPlacementFilterVisible = true;
        private bool isRearTeatPlacementFilterVisible = true;
        private bool isTeatLengthFilterVisible = true;
        private bool isRearTeatRearViewFilterVisible = true;
        private bool isRearTeatSideViewFilterVisible = true;
        private bool isMobilityFilterVisible = true;
        private bool isDairyCompositeFilterVisible = true;
        private bool isJerseyUdderIndexFilterVisible = true;

        #endregion
    }
}
