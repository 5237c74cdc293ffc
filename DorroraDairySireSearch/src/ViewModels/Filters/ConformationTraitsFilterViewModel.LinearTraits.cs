/*
 * Keeps, for each linear trait, a range item in the shared Filter.FilterItems list plus the two
 * selected ends the range control binds to. Each Pop method looks the item up by Name. When none
 * exists, it fills the trait's own SelectMinMaxFilterItem from the trait's BullTraitMinMax,
 * selects the whole range and appends it; otherwise it takes over the stored item, so earlier
 * choices survive. Either way it then pushes the item's selected ends through the MinSelectedItem
 * and MaxSelectedItem setters, which pass the values through the item's check calls. The MinMax
 * and Filter properties must be set before a Pop call.
 */
using System.Linq;
using Dorrora.DairySireSearch.Helpers;
using Dorrora.DairySireSearch.Models;
using Dorrora.DairySireSearch.Models.Filters;
using Skyline.Forms;

namespace Dorrora.DairySireSearch.ViewModels.Filters
{
    /// <summary>
    /// The linear type traits from rump angle to teat length, which none of the other pieces
    /// carries: the same add-or-adopt filter item and checked selected ends as Stature and the
    /// other traits. Rear teat rear view has its Pop method in ConformationTraitsFilterViewModel.UdderAndMobility.cs.
    /// </summary>
    public partial class ConformationTraitsFilterViewModel : BasePageViewModel
    {
        #region Rump Angle
        /// <summary>
        /// Upper end of the rump angle range as bound to the control; what is stored is whatever
        /// RumpAngleFilter's max check returns for the incoming value.
        /// </summary>
        public double RumpAngleMaxSelectedItem
        {
            get => rumpAngleMaxSelectedItem;
            set
            {
                // When RumpAngleFilter is null, the ?. call yields null and ?? keeps the value as
                // given, so before the filter exists setting 2.5 stores 2.5.
                rumpAngleMaxSelectedItem = RumpAngleFilter?.CheckAndSetFilterReturnSelectedMaxValue(value) ?? value;
                OnPropertyChanged(nameof(RumpAngleMaxSelectedItem));
            }
        }

        /// <summary>
        /// On a list without a "RumpAngle" item, the first call fills RumpAngleFilter and appends
        /// it; any later call takes the stored item back. Both paths end by copying its selected
        /// ends into the bound properties.
        /// </summary>
        public void PopRumpAngleFilter()
        {
            // True only when no item is named "RumpAngle": FirstOrDefault then yields null, and
            // Contains(null) is false unless the list holds a null entry. With two items of that
            // name, only the first is ever looked at.
            if (!Filter.FilterItems.Contains(Filter.FilterItems.Where(c => c.Name == "RumpAngle").FirstOrDefault()))
            {
                // The add branch fills RumpAngleFilter in place, so it and RumpAngleMinMax must
                // already be non-null, or these reads throw.
                RumpAngleFilter.DisplayName = TranslationHelper.Translate("RumpAngle");
                RumpAngleFilter.Name = "RumpAngle";
                RumpAngleFilter.MappingName = "RumpAngle";
                // Bounds and starting selection both come from RumpAngleMinMax, so a new item
                // starts with the whole range chosen: MinValue -2 and MaxValue 2 give bounds of -2
                // to 2 and a selection of -2 to 2.
                RumpAngleFilter.MinimumDoubleValue = RumpAngleMinMax.MinValue;
                RumpAngleFilter.MaximumDoubleValue = RumpAngleMinMax.MaxValue;
                RumpAngleFilter.SelectedMinItem = RumpAngleMinMax.MinValue;
                RumpAngleFilter.SelectedMaxItem = RumpAngleMinMax.MaxValue;
                RumpAngleFilter.FilterOptionGroup = "Conformation";
                Filter.FilterItems.Add(RumpAngleFilter);
                // The property was not reassigned in this branch, so this call is what tells
                // bindings that the item's contents changed.
                OnPropertyChanged(nameof(RumpAngleFilter));

                // Runs after the filter is in place, so the selected-item setters call its checks
                // instead of storing raw values.
                PopRumpAngleFilterValues();
            }
            else
            {
                // Adopting keeps the ends chosen on earlier visits instead of resetting them to
                // the full range. The stored item must be a SelectMinMaxFilterItem; otherwise the
                // as-cast gives null and PopRumpAngleFilterValues throws on it.
                RumpAngleFilter = Filter.FilterItems.Where(c => c.Name == "RumpAngle").FirstOrDefault() as SelectMinMaxFilterItem;
                OnPropertyChanged(nameof(RumpAngleFilter));

                PopRumpAngleFilterValues();
            }
        }

        /// <summary>
        /// Min is copied before max, and both come from the filter item, not from any MinMax range.
        /// </summary>
        private void PopRumpAngleFilterValues()
        {
            RumpAngleMinSelectedItem = RumpAngleFilter.SelectedMinItem;
            RumpAngleMaxSelectedItem = RumpAngleFilter.SelectedMaxItem;
        }
        #endregion

        #region ThurlWidth
        /// <summary>
        /// Read only by the add branch of PopThurlWidthFilter; once the item is in the list, later
        /// changes here do not reach it.
        /// </summary>
        public BullTraitMinMax ThurlWidthMinMax
        {
            get => thurlWidthMinMax;
            set
            {
                thurlWidthMinMax = value;
                OnPropertyChanged(nameof(ThurlWidthMinMax));
            }
        }

        /// <summary>
        /// After an adopt this refers to the same object as the list entry, so changes made through
        /// it change the shared filter directly.
        /// </summary>
        public SelectMinMaxFilterItem ThurlWidthFilter
        {
            get => thurlWidthFilter;
            set
            {
                thurlWidthFilter = value;
                OnPropertyChanged(nameof(ThurlWidthFilter));
            }
        }

        public double ThurlWidthMinSelectedItem
        {
            get => thurlWidthMinSelectedItem;
            set
            {
                // ThurlWidthFilter's min check decides what is stored; with no filter assigned
                // yet, the value goes in unchanged.
                thurlWidthMinSelectedItem = ThurlWidthFilter?.CheckAndSetFilterReturnSelectedMinValue(value) ?? value;
                OnPropertyChanged(nameof(ThurlWidthMinSelectedItem));
            }
        }

        public double ThurlWidthMaxSelectedItem
        {
            get => thurlWidthMaxSelectedItem;
            set
            {
                thurlWidthMaxSelectedItem = ThurlWidthFilter?.CheckAndSetFilterReturnSelectedMaxValue(value) ?? value;
                OnPropertyChanged(nameof(ThurlWidthMaxSelectedItem));
            }
        }

        public void PopThurlWidthFilter()
        {
            // A second call finds the item the first call appended and takes the adopt branch, so
            // one list gets this item only once while Name stays "ThurlWidth".
            if (!Filter.FilterItems.Contains(Filter.FilterItems.Where(c => c.Name == "ThurlWidth").FirstOrDefault()))
            {
                ThurlWidthFilter.DisplayName = TranslationHelper.Translate("ThurlWidth");
                ThurlWidthFilter.Name = "ThurlWidth";
                ThurlWidthFilter.MappingName = "ThurlWidth";
                ThurlWidthFilter.MinimumDoubleValue = ThurlWidthMinMax.MinValue;
                ThurlWidthFilter.MaximumDoubleValue = ThurlWidthMinMax.MaxValue;
                ThurlWidthFilter.SelectedMinItem = ThurlWidthMinMax.MinValue;
                ThurlWidthFilter.SelectedMaxItem = ThurlWidthMinMax.MaxValue;
                ThurlWidthFilter.FilterOptionGroup = "Conformation";
                // From here the item is part of Filter.FilterItems, the list that every Pop lookup
                // searches.
                Filter.FilterItems.Add(ThurlWidthFilter);
                OnPropertyChanged(nameof(ThurlWidthFilter));

                PopThurlWidthFilterValues();
            }
            else
            {
                ThurlWidthFilter = Filter.FilterItems.Where(c => c.Name == "ThurlWidth").FirstOrDefault() as SelectMinMaxFilterItem;
                OnPropertyChanged(nameof(ThurlWidthFilter));

                PopThurlWidthFilterValues();
            }
        }

        /// <summary>
        /// Copies the item's ends into the bound properties through their setters, whichever branch
        /// ran.
        /// </summary>
        private void PopThurlWidthFilterValues()
        {
            ThurlWidthMinSelectedItem = ThurlWidthFilter.SelectedMinItem;
            ThurlWidthMaxSelectedItem = ThurlWidthFilter.SelectedMaxItem;
        }
        #endregion

        #region RearLegsSideView
        /// <summary>
        /// Supplies the starting bounds for the rear legs side view item; it must be set before the
        /// first PopRearLegsSideViewFilter call on a list that lacks that item.
        /// </summary>
        public BullTraitMinMax RearLegsSideViewMinMax
        {
            get => rearLegsSideViewMinMax;
            set
            {
                rearLegsSideViewMinMax = value;
                OnPropertyChanged(nameof(RearLegsSideViewMinMax));
            }
        }

        public SelectMinMaxFilterItem RearLegsSideViewFilter
        {
            get => rearLegsSideViewFilter;
            set
            {
                rearLegsSideViewFilter = value;
                OnPropertyChanged(nameof(RearLegsSideViewFilter));
            }
        }

        /// <summary>
        /// Lower end bound to the control; RearLegsSideViewFilter's min check gets the value first,
        /// and a null filter leaves it as given.
        /// </summary>
        public double RearLegsSideViewMinSelectedItem
        {
            get => rearLegsSideViewMinSelectedItem;
            set
            {
                rearLegsSideViewMinSelectedItem = RearLegsSideViewFilter?.CheckAndSetFilterReturnSelectedMinValue(value) ?? value;
                OnPropertyChanged(nameof(RearLegsSideViewMinSelectedItem));
            }
        }

        public double RearLegsSideViewMaxSelectedItem
        {
            get => rearLegsSideViewMaxSelectedItem;
            set
            {
                rearLegsSideViewMaxSelectedItem = RearLegsSideViewFilter?.CheckAndSetFilterReturnSelectedMaxValue(value) ?? value;
                OnPropertyChanged(nameof(RearLegsSideViewMaxSelectedItem));
            }
        }

        public void PopRearLegsSideViewFilter()
        {
            // The lookup uses the literal name, which must match the Name written below.
            if (!Filter.FilterItems.Contains(Filter.FilterItems.Where(c => c.Name == "RearLegsSideView").FirstOrDefault()))
            {
                RearLegsSideViewFilter.DisplayName = TranslationHelper.Translate("RearLegsSideView");
                // If Name and the lookup string differed, the item would never be found and each
                // call would append another copy.
                RearLegsSideViewFilter.Name = "RearLegsSideView";
                RearLegsSideViewFilter.MappingName = "RearLegsSideView";
                RearLegsSideViewFilter.MinimumDoubleValue = RearLegsSideViewMinMax.MinValue;
                RearLegsSideViewFilter.MaximumDoubleValue = RearLegsSideViewMinMax.MaxValue;
                RearLegsSideViewFilter.SelectedMinItem = RearLegsSideViewMinMax.MinValue;
                RearLegsSideViewFilter.SelectedMaxItem = RearLegsSideViewMinMax.MaxValue;
                RearLegsSideViewFilter.FilterOptionGroup = "Conformation";
                Filter.FilterItems.Add(RearLegsSideViewFilter);
                // Notifies explicitly because only the item's fields changed, not the property's
                // reference.
                OnPropertyChanged(nameof(RearLegsSideViewFilter));

                PopRearLegsSideViewFilterValues();
            }
            else
            {
                // If the list entry with this name is some other filter item type, the as-cast
                // stores null and the values step then throws.
                RearLegsSideViewFilter = Filter.FilterItems.Where(c => c.Name == "RearLegsSideView").FirstOrDefault() as SelectMinMaxFilterItem;
                OnPropertyChanged(nameof(RearLegsSideViewFilter));

                PopRearLegsSideViewFilterValues();
            }
        }

        private void PopRearLegsSideViewFilterValues()
        {
            RearLegsSideViewMinSelectedItem = RearLegsSideViewFilter.SelectedMinItem;
            RearLegsSideViewMaxSelectedItem = RearLegsSideViewFilter.SelectedMaxItem;
        }
        #endregion

        #region RearLegsRearView
        /// <summary>
        /// Minimum and maximum for the rear legs rear view range; the add branch copies both into
        /// the item's bounds and its selection.
        /// </summary>
        public BullTraitMinMax RearLegsRearViewMinMax
        {
            get => rearLegsRearViewMinMax;
            set
            {
                rearLegsRearViewMinMax = value;
                OnPropertyChanged(nameof(RearLegsRearViewMinMax));
            }
        }

        /// <summary>
        /// Must hold a non-null item before the add branch runs, since that branch only sets fields
        /// on it; the adopt branch replaces it with the list's item.
        /// </summary>
        public SelectMinMaxFilterItem RearLegsRearViewFilter
        {
            get => rearLegsRearViewFilter;
            set
            {
                rearLegsRearViewFilter = value;
                OnPropertyChanged(nameof(RearLegsRearViewFilter));
            }
        }

        public double RearLegsRearViewMinSelectedItem
        {
            get => rearLegsRearViewMinSelectedItem;
            set
            {
                rearLegsRearViewMinSelectedItem = RearLegsRearViewFilter?.CheckAndSetFilterReturnSelectedMinValue(value) ?? value;
                OnPropertyChanged(nameof(RearLegsRearViewMinSelectedItem));
            }
        }

        public double RearLegsRearViewMaxSelectedItem
        {
            get => rearLegsRearViewMaxSelectedItem;
            set
            {
                // Stores the result of the max check on RearLegsRearViewFilter, or the raw value
                // when that filter is null.
                rearLegsRearViewMaxSelectedItem = RearLegsRearViewFilter?.CheckAndSetFilterReturnSelectedMaxValue(value) ?? value;
                OnPropertyChanged(nameof(RearLegsRearViewMaxSelectedItem));
            }
        }

        /// <summary>
        /// With RearLegsRearViewMinMax at -1 to 4 and no item yet, the item gets bounds and a
        /// selection of -1 to 4 and is appended, and the bound ends become whatever the checks
        /// return for -1 and 4.
        /// </summary>
        public void PopRearLegsRearViewFilter()
        {
            if (!Filter.FilterItems.Contains(Filter.FilterItems.Where(c => c.Name == "RearLegsRearView").FirstOrDefault()))
            {
                RearLegsRearViewFilter.DisplayName = TranslationHelper.Translate("RearLegsRearView");
                RearLegsRearViewFilter.Name = "RearLegsRearView";
                RearLegsRearViewFilter.MappingName = "RearLegsRearView";
                RearLegsRearViewFilter.MinimumDoubleValue = RearLegsRearViewMinMax.MinValue;
                RearLegsRearViewFilter.MaximumDoubleValue = RearLegsRearViewMinMax.MaxValue;
                RearLegsRearViewFilter.SelectedMinItem = RearLegsRearViewMinMax.MinValue;
                RearLegsRearViewFilter.SelectedMaxItem = RearLegsRearViewMinMax.MaxValue;
                RearLegsRearViewFilter.FilterOptionGroup = "Conformation";
                Filter.FilterItems.Add(RearLegsRearViewFilter);
                OnPropertyChanged(nameof(RearLegsRearViewFilter));

                PopRearLegsRearViewFilterValues();
            }
            else
            {
                // RearLegsRearViewMinMax is not read here, so the stored bounds and selection stay
                // as they were.
                RearLegsRearViewFilter = Filter.FilterItems.Where(c => c.Name == "RearLegsRearView").FirstOrDefault() as SelectMinMaxFilterItem;
                OnPropertyChanged(nameof(RearLegsRearViewFilter));

                PopRearLegsRearViewFilterValues();
            }
        }

        private void PopRearLegsRearViewFilterValues()
        {
            RearLegsRearViewMinSelectedItem = RearLegsRearViewFilter.SelectedMinItem;
            RearLegsRearViewMaxSelectedItem = RearLegsRearViewFilter.SelectedMaxItem;
        }
        #endregion

        #region FootAngle
        /// <summary>
        /// Bounds source for the foot angle item, used only while the item is new to the list.
        /// </summary>
        public BullTraitMinMax FootAngleMinMax
        {
            get => footAngleMinMax;
            set
            {
                footAngleMinMax = value;
                OnPropertyChanged(nameof(FootAngleMinMax));
            }
        }

        /// <summary>
        /// After the list is cleared, this property still refers to the old item, so the next
        /// PopFootAngleFilter call refills that same object, resets its selection to the full range
        /// and appends it again.
        /// </summary>
        public SelectMinMaxFilterItem FootAngleFilter
        {
            get => footAngleFilter;
            set
            {
                footAngleFilter = value;
                OnPropertyChanged(nameof(FootAngleFilter));
            }
        }

        public double FootAngleMinSelectedItem
        {
            get => footAngleMinSelectedItem;
            set
            {
                // The stored value is the result of FootAngleFilter's min check on the incoming
                // value.
                footAngleMinSelectedItem = FootAngleFilter?.CheckAndSetFilterReturnSelectedMinValue(value) ?? value;
                OnPropertyChanged(nameof(FootAngleMinSelectedItem));
            }
        }

        public double FootAngleMaxSelectedItem
        {
            get => footAngleMaxSelectedItem;
            set
            {
                footAngleMaxSelectedItem = FootAngleFilter?.CheckAndSetFilterReturnSelectedMaxValue(value) ?? value;
                OnPropertyChanged(nameof(FootAngleMaxSelectedItem));
            }
        }

        public void PopFootAngleFilter()
        {
            if (!Filter.FilterItems.Contains(Filter.FilterItems.Where(c => c.Name == "FootAngle").FirstOrDefault()))
            {
                FootAngleFilter.DisplayName = TranslationHelper.Translate("FootAngle");
                FootAngleFilter.Name = "FootAngle";
                FootAngleFilter.MappingName = "FootAngle";
                FootAngleFilter.MinimumDoubleValue = FootAngleMinMax.MinValue;
                FootAngleFilter.MaximumDoubleValue = FootAngleMinMax.MaxValue;
                // The selection is reset to the full range here, so this branch drops any ends
                // chosen on the same object while it was last in the list.
                FootAngleFilter.SelectedMinItem = FootAngleMinMax.MinValue;
                FootAngleFilter.SelectedMaxItem = FootAngleMinMax.MaxValue;
                FootAngleFilter.FilterOptionGroup = "Conformation";
                Filter.FilterItems.Add(FootAngleFilter);
                OnPropertyChanged(nameof(FootAngleFilter));

                PopFootAngleFilterValues();
            }
            else
            {
                // With duplicates, the first entry named "FootAngle" wins.
                FootAngleFilter = Filter.FilterItems.Where(c => c.Name == "FootAngle").FirstOrDefault() as SelectMinMaxFilterItem;
                OnPropertyChanged(nameof(FootAngleFilter));

                PopFootAngleFilterValues();
            }
        }

        private void PopFootAngleFilterValues()
        {
            FootAngleMinSelectedItem = FootAngleFilter.SelectedMinItem;
            FootAngleMaxSelectedItem = FootAngleFilter.SelectedMaxItem;
        }
        #endregion

        #region FeetAndLegsScore
        /// <summary>
        /// Only stored and announced; PopFeetAndLegsScoreFilter does not read it, so the item is
        /// added or adopted whether or not the range is shown.
        /// </summary>
        public bool IsFeetAndLegsScoreFilterVisible
        {
            get => isFeetAndLegsScoreFilterVisible;
            set
            {
                isFeetAndLegsScoreFilterVisible = value;
                OnPropertyChanged(nameof(IsFeetAndLegsScoreFilterVisible));
            }
        }

        public BullTraitMinMax FeetAndLegsScoreMinMax
        {
            get => feetAndLegsScoreMinMax;
            set
            {
                feetAndLegsScoreMinMax = value;
                OnPropertyChanged(nameof(FeetAndLegsScoreMinMax));
            }
        }

        public SelectMinMaxFilterItem FeetAndLegsScoreFilter
        {
            get => feetAndLegsScoreFilter;
            set
            {
                feetAndLegsScoreFilter = value;
                OnPropertyChanged(nameof(FeetAndLegsScoreFilter));
            }
        }

        public double FeetAndLegsScoreMinSelectedItem
        {
            get => feetAndLegsScoreMinSelectedItem;
            set
            {
                // The value passes through FeetAndLegsScoreFilter's min check when that filter
                // exists; otherwise it is stored raw.
                feetAndLegsScoreMinSelectedItem = FeetAndLegsScoreFilter?.CheckAndSetFilterReturnSelectedMinValue(value) ?? value;
                OnPropertyChanged(nameof(FeetAndLegsScoreMinSelectedItem));
            }
        }

        public double FeetAndLegsScoreMaxSelectedItem
        {
            get => feetAndLegsScoreMaxSelectedItem;
            set
            {
                feetAndLegsScoreMaxSelectedItem = FeetAndLegsScoreFilter?.CheckAndSetFilterReturnSelectedMaxValue(value) ?? value;
                OnPropertyChanged(nameof(FeetAndLegsScoreMaxSelectedItem));
            }
        }

        public void PopFeetAndLegsScoreFilter()
        {
            // No item named "FeetAndLegsScore" means the add branch; an existing one means adopt.
            if (!Filter.FilterItems.Contains(Filter.FilterItems.Where(c => c.Name == "FeetAndLegsScore").FirstOrDefault()))
            {
                FeetAndLegsScoreFilter.DisplayName = TranslationHelper.Translate("FeetAndLegsScore");
                FeetAndLegsScoreFilter.Name = "FeetAndLegsScore";
                FeetAndLegsScoreFilter.MappingName = "FeetAndLegsScore";
                FeetAndLegsScoreFilter.MinimumDoubleValue = FeetAndLegsScoreMinMax.MinValue;
                FeetAndLegsScoreFilter.MaximumDoubleValue = FeetAndLegsScoreMinMax.MaxValue;
                FeetAndLegsScoreFilter.SelectedMinItem = FeetAndLegsScoreMinMax.MinValue;
                FeetAndLegsScoreFilter.SelectedMaxItem = FeetAndLegsScoreMinMax.MaxValue;
                // Every trait in this file uses the same group string.
                FeetAndLegsScoreFilter.FilterOptionGroup = "Conformation";
                Filter.FilterItems.Add(FeetAndLegsScoreFilter);
                OnPropertyChanged(nameof(FeetAndLegsScoreFilter));

                PopFeetAndLegsScoreFilterValues();
            }
            else
            {
                FeetAndLegsScoreFilter = Filter.FilterItems.Where(c => c.Name == "FeetAndLegsScore").FirstOrDefault() as SelectMinMaxFilterItem;
                OnPropertyChanged(nameof(FeetAndLegsScoreFilter));

                // Runs in both branches, so the bound ends are refreshed from the item after
                // either one.
                PopFeetAndLegsScoreFilterValues();
            }
        }

        private void PopFeetAndLegsScoreFilterValues()
        {
            FeetAndLegsScoreMinSelectedItem = FeetAndLegsScoreFilter.SelectedMinItem;
            FeetAndLegsScoreMaxSelectedItem = FeetAndLegsScoreFilter.SelectedMaxItem;
        }
        #endregion

        #region ForeUdderAttachement
        /// <summary>
        /// The string "ForeUdderAttachement" serves as the lookup key, Name, MappingName and
        /// translation key; the lookup key and Name must stay equal, or each call appends another
        /// item.
        /// </summary>
        public BullTraitMinMax ForeUdderAttachementMinMax
        {
            get => foreUdderAttachementMinMax;
            set
            {
                foreUdderAttachementMinMax = value;
                OnPropertyChanged(nameof(ForeUdderAttachementMinMax));
            }
        }

        public SelectMinMaxFilterItem ForeUdderAttachementFilter
        {
            get => foreUdderAttachementFilter;
            set
            {
                foreUdderAttachementFilter = value;
                OnPropertyChanged(nameof(ForeUdderAttachementFilter));
            }
        }

        public double ForeUdderAttachementMinSelectedItem
        {
            get => foreUdderAttachementMinSelectedItem;
            set
            {
                // Min check on ForeUdderAttachementFilter, falling back to the raw value while
                // that filter is null.
                foreUdderAttachementMinSelectedItem = ForeUdderAttachementFilter?.CheckAndSetFilterReturnSelectedMinValue(value) ?? value;
                OnPropertyChanged(nameof(ForeUdderAttachementMinSelectedItem));
            }
        }

        public double ForeUdderAttachementMaxSelectedItem
        {
            get => foreUdderAttachementMaxSelectedItem;
            set
            {
                foreUdderAttachementMaxSelectedItem = ForeUdderAttachementFilter?.CheckAndSetFilterReturnSelectedMaxValue(value) ?? value;
                OnPropertyChanged(nameof(ForeUdderAttachementMaxSelectedItem));
            }
        }

        public void PopForeUdderAttachementFilter()
        {
            if (!Filter.FilterItems.Contains(Filter.FilterItems.Where(c => c.Name == "ForeUdderAttachement").FirstOrDefault()))
            {
                ForeUdderAttachementFilter.DisplayName = TranslationHelper.Translate("ForeUdderAttachement");
                ForeUdderAttachementFilter.Name = "ForeUdderAttachement";
                ForeUdderAttachementFilter.MappingName = "ForeUdderAttachement";
                ForeUdderAttachementFilter.MinimumDoubleValue = ForeUdderAttachementMinMax.MinValue;
                ForeUdderAttachementFilter.MaximumDoubleValue = ForeUdderAttachementMinMax.MaxValue;
                ForeUdderAttachementFilter.SelectedMinItem = ForeUdderAttachementMinMax.MinValue;
                ForeUdderAttachementFilter.SelectedMaxItem = ForeUdderAttachementMinMax.MaxValue;
                ForeUdderAttachementFilter.FilterOptionGroup = "Conformation";
                Filter.FilterItems.Add(ForeUdderAttachementFilter);
                OnPropertyChanged(nameof(ForeUdderAttachementFilter));

                PopForeUdderAttachementFilterValues();
            }
            else
            {
                // Adopting replaces the property's reference, so its setter raises the change
                // notification, and the next line raises it once more.
                ForeUdderAttachementFilter = Filter.FilterItems.Where(c => c.Name == "ForeUdderAttachement").FirstOrDefault() as SelectMinMaxFilterItem;
                OnPropertyChanged(nameof(ForeUdderAttachementFilter));

                PopForeUdderAttachementFilterValues();
            }
        }

        /// <summary>
        /// Min is set before max, and both come from the item, never from
        /// ForeUdderAttachementMinMax.
        /// </summary>
        private void PopForeUdderAttachementFilterValues()
        {
            ForeUdderAttachementMinSelectedItem = ForeUdderAttachementFilter.SelectedMinItem;
            ForeUdderAttachementMaxSelectedItem = ForeUdderAttachementFilter.SelectedMaxItem;
        }
        #endregion

        #region RearUdderHeight
        /// <summary>
        /// Range for rear udder height: MinValue 0 and MaxValue 5 make a new item span 0 to 5 with
        /// all of it selected.
        /// </summary>
        public BullTraitMinMax RearUdderHeightMinMax
        {
            get => rearUdderHeightMinMax;
            set
            {
                rearUdderHeightMinMax = value;
                OnPropertyChanged(nameof(RearUdderHeightMinMax));
            }
        }

        /// <summary>
        /// Holds the rear udder height item, whether newly filled or adopted from the list.
        /// </summary>
        public SelectMinMaxFilterItem RearUdderHeightFilter
        {
            get => rearUdderHeightFilter;
            set
            {
                rearUdderHeightFilter = value;
                OnPropertyChanged(nameof(RearUdderHeightFilter));
            }
        }

        public double RearUdderHeightMinSelectedItem
        {
            get => rearUdderHeightMinSelectedItem;
            set
            {
                rearUdderHeightMinSelectedItem = RearUdderHeightFilter?.CheckAndSetFilterReturnSelectedMinValue(value) ?? value;
                OnPropertyChanged(nameof(RearUdderHeightMinSelectedItem));
            }
        }

        public double RearUdderHeightMaxSelectedItem
        {
            get => rearUdderHeightMaxSelectedItem;
            set
            {
                // The max end is stored as RearUdderHeightFilter's max check returns it, or as
                // given while that filter is null.
                rearUdderHeightMaxSelectedItem = RearUdderHeightFilter?.CheckAndSetFilterReturnSelectedMaxValue(value) ?? value;
                OnPropertyChanged(nameof(RearUdderHeightMaxSelectedItem));
            }
        }

        public void PopRearUdderHeightFilter()
        {
            // When the list already holds "RearUdderHeight", nothing in the item is reset; only
            // the bound ends are refreshed.
            if (!Filter.FilterItems.Contains(Filter.FilterItems.Where(c => c.Name == "RearUdderHeight").FirstOrDefault()))
            {
                RearUdderHeightFilter.DisplayName = TranslationHelper.Translate("RearUdderHeight");
                RearUdderHeightFilter.Name = "RearUdderHeight";
                RearUdderHeightFilter.MappingName = "RearUdderHeight";
                RearUdderHeightFilter.MinimumDoubleValue = RearUdderHeightMinMax.MinValue;
                RearUdderHeightFilter.MaximumDoubleValue = RearUdderHeightMinMax.MaxValue;
                RearUdderHeightFilter.SelectedMinItem = RearUdderHeightMinMax.MinValue;
                RearUdderHeightFilter.SelectedMaxItem = RearUdderHeightMinMax.MaxValue;
                RearUdderHeightFilter.FilterOptionGroup = "Conformation";
                Filter.FilterItems.Add(RearUdderHeightFilter);
                OnPropertyChanged(nameof(RearUdderHeightFilter));

                PopRearUdderHeightFilterValues();
            }
            else
            {
                RearUdderHeightFilter = Filter.FilterItems.Where(c => c.Name == "RearUdderHeight").FirstOrDefault() as SelectMinMaxFilterItem;
                OnPropertyChanged(nameof(RearUdderHeightFilter));

                PopRearUdderHeightFilterValues();
            }
        }

        private void PopRearUdderHeightFilterValues()
        {
            RearUdderHeightMinSelectedItem = RearUdderHeightFilter.SelectedMinItem;
            RearUdderHeightMaxSelectedItem = RearUdderHeightFilter.SelectedMaxItem;
        }
        #endregion

        #region RearUdderWidth
        /// <summary>
        /// Read by PopRearUdderWidthFilter only when the list lacks a "RearUdderWidth" item.
        /// </summary>
        public BullTraitMinMax RearUdderWidthMinMax
        {
            get => rearUdderWidthMinMax;
            set
            {
                rearUdderWidthMinMax = value;
                OnPropertyChanged(nameof(RearUdderWidthMinMax));
            }
        }

        /// <summary>
        /// The add branch writes its fields in place, so an instance must be assigned before that
        /// branch runs.
        /// </summary>
        public SelectMinMaxFilterItem RearUdderWidthFilter
        {
            get => rearUdderWidthFilter;
            set
            {
                rearUdderWidthFilter = value;
                OnPropertyChanged(nameof(RearUdderWidthFilter));
            }
        }

        public double RearUdderWidthMinSelectedItem
        {
            get => rearUdderWidthMinSelectedItem;
            set
            {
                // While RearUdderWidthFilter is null this stores the value unchanged, so 1.5 stays
                // 1.5.
                rearUdderWidthMinSelectedItem = RearUdderWidthFilter?.CheckAndSetFilterReturnSelectedMinValue(value) ?? value;
                OnPropertyChanged(nameof(RearUdderWidthMinSelectedItem));
            }
        }

        public double RearUdderWidthMaxSelectedItem
        {
            get => rearUdderWidthMaxSelectedItem;
            set
            {
                rearUdderWidthMaxSelectedItem = RearUdderWidthFilter?.CheckAndSetFilterReturnSelectedMaxValue(value) ?? value;
                OnPropertyChanged(nameof(RearUdderWidthMaxSelectedItem));
            }
        }

        /// <summary>
        /// Set RearUdderWidthMinMax and RearUdderWidthFilter first, then call this; the values step
        /// at the end needs a non-null filter.
        /// </summary>
        public void PopRearUdderWidthFilter()
        {
            if (!Filter.FilterItems.Contains(Filter.FilterItems.Where(c => c.Name == "RearUdderWidth").FirstOrDefault()))
            {
                RearUdderWidthFilter.DisplayName = TranslationHelper.Translate("RearUdderWidth");
                RearUdderWidthFilter.Name = "RearUdderWidth";
                RearUdderWidthFilter.MappingName = "RearUdderWidth";
                RearUdderWidthFilter.MinimumDoubleValue = RearUdderWidthMinMax.MinValue;
                RearUdderWidthFilter.MaximumDoubleValue = RearUdderWidthMinMax.MaxValue;
                RearUdderWidthFilter.SelectedMinItem = RearUdderWidthMinMax.MinValue;
                RearUdderWidthFilter.SelectedMaxItem = RearUdderWidthMinMax.MaxValue;
                RearUdderWidthFilter.FilterOptionGroup = "Conformation";
                Filter.FilterItems.Add(RearUdderWidthFilter);
                OnPropertyChanged(nameof(RearUdderWidthFilter));

                PopRearUdderWidthFilterValues();
            }
            else
            {
                RearUdderWidthFilter = Filter.FilterItems.Where(c => c.Name == "RearUdderWidth").FirstOrDefault() as SelectMinMaxFilterItem;
                OnPropertyChanged(nameof(RearUdderWidthFilter));

                PopRearUdderWidthFilterValues();
            }
        }

        /// <summary>
        /// After this, both bound ends come from the item, whichever branch ran.
        /// </summary>
        private void PopRearUdderWidthFilterValues()
        {
            RearUdderWidthMinSelectedItem = RearUdderWidthFilter.SelectedMinItem;
            RearUdderWidthMaxSelectedItem = RearUdderWidthFilter.SelectedMaxItem;
        }
        #endregion

        #region UdderCleft
        /// <summary>
        /// Starting bounds for the udder cleft item; not consulted once the item is in the list.
        /// </summary>
        public BullTraitMinMax UdderCleftMinMax
        {
            get => udderCleftMinMax;
            set
            {
                udderCleftMinMax = value;
                OnPropertyChanged(nameof(UdderCleftMinMax));
            }
        }

        public SelectMinMaxFilterItem UdderCleftFilter
        {
            get => udderCleftFilter;
            set
            {
                udderCleftFilter = value;
                OnPropertyChanged(nameof(UdderCleftFilter));
            }
        }

        public double UdderCleftMinSelectedItem
        {
            get => udderCleftMinSelectedItem;
            set
            {
                // Lower udder cleft end as returned by UdderCleftFilter's min check.
                udderCleftMinSelectedItem = UdderCleftFilter?.CheckAndSetFilterReturnSelectedMinValue(value) ?? value;
                OnPropertyChanged(nameof(UdderCleftMinSelectedItem));
            }
        }

        public double UdderCleftMaxSelectedItem
        {
            get => udderCleftMaxSelectedItem;
            set
            {
                udderCleftMaxSelectedItem = UdderCleftFilter?.CheckAndSetFilterReturnSelectedMaxValue(value) ?? value;
                OnPropertyChanged(nameof(UdderCleftMaxSelectedItem));
            }
        }

        public void PopUdderCleftFilter()
        {
            if (!Filter.FilterItems.Contains(Filter.FilterItems.Where(c => c.Name == "UdderCleft").FirstOrDefault()))
            {
                UdderCleftFilter.DisplayName = TranslationHelper.Translate("UdderCleft");
                UdderCleftFilter.Name = "UdderCleft";
                UdderCleftFilter.MappingName = "UdderCleft";
                UdderCleftFilter.MinimumDoubleValue = UdderCleftMinMax.MinValue;
                UdderCleftFilter.MaximumDoubleValue = UdderCleftMinMax.MaxValue;
                // The selected ends start equal to the bounds, so they are -3 and 3 when
                // UdderCleftMinMax spans -3 to 3.
                UdderCleftFilter.SelectedMinItem = UdderCleftMinMax.MinValue;
                UdderCleftFilter.SelectedMaxItem = UdderCleftMinMax.MaxValue;
                UdderCleftFilter.FilterOptionGroup = "Conformation";
                Filter.FilterItems.Add(UdderCleftFilter);
                OnPropertyChanged(nameof(UdderCleftFilter));

                PopUdderCleftFilterValues();
            }
            else
            {
                // Takes the list's own object, so later edits through UdderCleftFilter act on the
                // shared filter rather than on a separate item.
                UdderCleftFilter = Filter.FilterItems.Where(c => c.Name == "UdderCleft").FirstOrDefault() as SelectMinMaxFilterItem;
                OnPropertyChanged(nameof(UdderCleftFilter));

                PopUdderCleftFilterValues();
            }
        }

        private void PopUdderCleftFilterValues()
        {
            UdderCleftMinSelectedItem = UdderCleftFilter.SelectedMinItem;
            UdderCleftMaxSelectedItem = UdderCleftFilter.SelectedMaxItem;
        }
        #endregion

        #region UdderDepth
        /// <summary>
        /// Bounds for udder depth, read only in the add branch.
        /// </summary>
        public BullTraitMinMax UdderDepthMinMax
        {
            get => udderDepthMinMax;
            set
            {
                udderDepthMinMax = value;
                OnPropertyChanged(nameof(UdderDepthMinMax));
            }
        }

        /// <summary>
        /// Refers to the same object as the list entry after either branch of PopUdderDepthFilter.
        /// </summary>
        public SelectMinMaxFilterItem UdderDepthFilter
        {
            get => udderDepthFilter;
            set
            {
                udderDepthFilter = value;
                OnPropertyChanged(nameof(UdderDepthFilter));
            }
        }

        public double UdderDepthMinSelectedItem
        {
            get => udderDepthMinSelectedItem;
            set
            {
                udderDepthMinSelectedItem = UdderDepthFilter?.CheckAndSetFilterReturnSelectedMinValue(value) ?? value;
                OnPropertyChanged(nameof(UdderDepthMinSelectedItem));
            }
        }

        public double UdderDepthMaxSelectedItem
        {
            get => udderDepthMaxSelectedItem;
            set
            {
                // Upper udder depth end after the filter's max check; the raw value when the
                // filter is null.
                udderDepthMaxSelectedItem = UdderDepthFilter?.CheckAndSetFilterReturnSelectedMaxValue(value) ?? value;
                OnPropertyChanged(nameof(UdderDepthMaxSelectedItem));
            }
        }

        /// <summary>
        /// Calling this twice in a row adds on the first call and adopts on the second, and the
        /// second call leaves the bounds and selection as they are.
        /// </summary>
        public void PopUdderDepthFilter()
        {
            if (!Filter.FilterItems.Contains(Filter.FilterItems.Where(c => c.Name == "UdderDepth").FirstOrDefault()))
            {
                UdderDepthFilter.DisplayName = TranslationHelper.Translate("UdderDepth");
                UdderDepthFilter.Name = "UdderDepth";
                UdderDepthFilter.MappingName = "UdderDepth";
                UdderDepthFilter.MinimumDoubleValue = UdderDepthMinMax.MinValue;
                UdderDepthFilter.MaximumDoubleValue = UdderDepthMinMax.MaxValue;
                UdderDepthFilter.SelectedMinItem = UdderDepthMinMax.MinValue;
                UdderDepthFilter.SelectedMaxItem = UdderDepthMinMax.MaxValue;
                UdderDepthFilter.FilterOptionGroup = "Conformation";
                Filter.FilterItems.Add(UdderDepthFilter);
                OnPropertyChanged(nameof(UdderDepthFilter));

                PopUdderDepthFilterValues();
            }
            else
            {
                UdderDepthFilter = Filter.FilterItems.Where(c => c.Name == "UdderDepth").FirstOrDefault() as SelectMinMaxFilterItem;
                OnPropertyChanged(nameof(UdderDepthFilter));

                PopUdderDepthFilterValues();
            }
        }

        private void PopUdderDepthFilterValues()
        {
            UdderDepthMinSelectedItem = UdderDepthFilter.SelectedMinItem;
            UdderDepthMaxSelectedItem = UdderDepthFilter.SelectedMaxItem;
        }
        #endregion

        #region FrontTeatPlacement
        /// <summary>
        /// Bounds for front teat placement; a change here after the item is added has no effect on
        /// it.
        /// </summary>
        public BullTraitMinMax FrontTeatPlacementMinMax
        {
            get => frontTeatPlacementMinMax;
            set
            {
                frontTeatPlacementMinMax = value;
                OnPropertyChanged(nameof(FrontTeatPlacementMinMax));
            }
        }

        public SelectMinMaxFilterItem FrontTeatPlacementFilter
        {
            get => frontTeatPlacementFilter;
            set
            {
                frontTeatPlacementFilter = value;
                OnPropertyChanged(nameof(FrontTeatPlacementFilter));
            }
        }

        public double FrontTeatPlacementMinSelectedItem
        {
            get => frontTeatPlacementMinSelectedItem;
            set
            {
                // Goes through FrontTeatPlacementFilter's min check, or keeps the raw value when
                // no filter is assigned.
                frontTeatPlacementMinSelectedItem = FrontTeatPlacementFilter?.CheckAndSetFilterReturnSelectedMinValue(value) ?? value;
                OnPropertyChanged(nameof(FrontTeatPlacementMinSelectedItem));
            }
        }

        public double FrontTeatPlacementMaxSelectedItem
        {
            get => frontTeatPlacementMaxSelectedItem;
            set
            {
                frontTeatPlacementMaxSelectedItem = FrontTeatPlacementFilter?.CheckAndSetFilterReturnSelectedMaxValue(value) ?? value;
                OnPropertyChanged(nameof(FrontTeatPlacementMaxSelectedItem));
            }
        }

        public void PopFrontTeatPlacementFilter()
        {
            // A list without an entry named "FrontTeatPlacement" sends the call to the add branch.
            if (!Filter.FilterItems.Contains(Filter.FilterItems.Where(c => c.Name == "FrontTeatPlacement").FirstOrDefault()))
            {
                FrontTeatPlacementFilter.DisplayName = TranslationHelper.Translate("FrontTeatPlacement");
                FrontTeatPlacementFilter.Name = "FrontTeatPlacement";
                FrontTeatPlacementFilter.MappingName = "FrontTeatPlacement";
                FrontTeatPlacementFilter.MinimumDoubleValue = FrontTeatPlacementMinMax.MinValue;
                FrontTeatPlacementFilter.MaximumDoubleValue = FrontTeatPlacementMinMax.MaxValue;
                FrontTeatPlacementFilter.SelectedMinItem = FrontTeatPlacementMinMax.MinValue;
                FrontTeatPlacementFilter.SelectedMaxItem = FrontTeatPlacementMinMax.MaxValue;
                FrontTeatPlacementFilter.FilterOptionGroup = "Conformation";
                Filter.FilterItems.Add(FrontTeatPlacementFilter);
                // Raised explicitly because the property still refers to the same object whose
                // fields were just set.
                OnPropertyChanged(nameof(FrontTeatPlacementFilter));

                PopFrontTeatPlacementFilterValues();
            }
            else
            {
                FrontTeatPlacementFilter = Filter.FilterItems.Where(c => c.Name == "FrontTeatPlacement").FirstOrDefault() as SelectMinMaxFilterItem;
                OnPropertyChanged(nameof(FrontTeatPlacementFilter));

                PopFrontTeatPlacementFilterValues();
            }
        }

        private void PopFrontTeatPlacementFilterValues()
        {
            FrontTeatPlacementMinSelectedItem = FrontTeatPlacementFilter.SelectedMinItem;
            FrontTeatPlacementMaxSelectedItem = FrontTeatPlacementFilter.SelectedMaxItem;
        }
        #endregion

        #region RearTeatPlacement
        /// <summary>
        /// Only stored and announced; PopRearTeatPlacementFilter does not read it, so the filter
        /// item is handled the same whether or not the range is shown.
        /// </summary>
        public bool IsRearTeatPlacementFilterVisible
        {
            get => isRearTeatPlacementFilterVisible;
            set
            {
                isRearTeatPlacementFilterVisible = value;
                OnPropertyChanged(nameof(IsRearTeatPlacementFilterVisible));
            }
        }

        public BullTraitMinMax RearTeatPlacementMinMax
        {
            get => rearTeatPlacementMinMax;
            set
            {
                rearTeatPlacementMinMax = value;
                OnPropertyChanged(nameof(RearTeatPlacementMinMax));
            }
        }

        public SelectMinMaxFilterItem RearTeatPlacementFilter
        {
            get => rearTeatPlacementFilter;
            set
            {
                rearTeatPlacementFilter = value;
                OnPropertyChanged(nameof(RearTeatPlacementFilter));
            }
        }

        public double RearTeatPlacementMinSelectedItem
        {
            get => rearTeatPlacementMinSelectedItem;
            set
            {
                rearTeatPlacementMinSelectedItem = RearTeatPlacementFilter?.CheckAndSetFilterReturnSelectedMinValue(value) ?? value;
                OnPropertyChanged(nameof(RearTeatPlacementMinSelectedItem));
            }
        }

        public double RearTeatPlacementMaxSelectedItem
        {
            get => rearTeatPlacementMaxSelectedItem;
            set
            {
                // Max end as returned by RearTeatPlacementFilter's max check; the value as given
                // while the filter is null.
                rearTeatPlacementMaxSelectedItem = RearTeatPlacementFilter?.CheckAndSetFilterReturnSelectedMaxValue(value) ?? value;
                OnPropertyChanged(nameof(RearTeatPlacementMaxSelectedItem));
            }
        }

        public void PopRearTeatPlacementFilter()
        {
            // The add branch below needs RearTeatPlacementFilter and RearTeatPlacementMinMax to be
            // non-null; the adopt branch needs neither before it runs.
            if (!Filter.FilterItems.Contains(Filter.FilterItems.Where(c => c.Name == "RearTeatPlacement").FirstOrDefault()))
            {
                RearTeatPlacementFilter.DisplayName = TranslationHelper.Translate("RearTeatPlacement");
                RearTeatPlacementFilter.Name = "RearTeatPlacement";
                RearTeatPlacementFilter.MappingName = "RearTeatPlacement";
                RearTeatPlacementFilter.MinimumDoubleValue = RearTeatPlacementMinMax.MinValue;
                RearTeatPlacementFilter.MaximumDoubleValue = RearTeatPlacementMinMax.MaxValue;
                RearTeatPlacementFilter.SelectedMinItem = RearTeatPlacementMinMax.MinValue;
                RearTeatPlacementFilter.SelectedMaxItem = RearTeatPlacementMinMax.MaxValue;
                RearTeatPlacementFilter.FilterOptionGroup = "Conformation";
                Filter.FilterItems.Add(RearTeatPlacementFilter);
                OnPropertyChanged(nameof(RearTeatPlacementFilter));

                PopRearTeatPlacementFilterValues();
            }
            else
            {
                // An entry of another filter item type under this name leaves
                // RearTeatPlacementFilter null, and the values step then throws.
                RearTeatPlacementFilter = Filter.FilterItems.Where(c => c.Name == "RearTeatPlacement").FirstOrDefault() as SelectMinMaxFilterItem;
                OnPropertyChanged(nameof(RearTeatPlacementFilter));

                PopRearTeatPlacementFilterValues();
            }
        }

        private void PopRearTeatPlacementFilterValues()
        {
            RearTeatPlacementMinSelectedItem = RearTeatPlacementFilter.SelectedMinItem;
            RearTeatPlacementMaxSelectedItem = RearTeatPlacementFilter.SelectedMaxItem;
        }
        #endregion

        #region TeatLength
        /// <summary>
        /// Bounds for teat length: a range of 1 to 6 gives a new item bounds of 1 to 6 and a
        /// selection of 1 to 6.
        /// </summary>
        public BullTraitMinMax TeatLengthMinMax
        {
            get => teatLengthMinMax;
            set
            {
                teatLengthMinMax = value;
                OnPropertyChanged(nameof(TeatLengthMinMax));
            }
        }

        public SelectMinMaxFilterItem TeatLengthFilter
        {
            get => teatLengthFilter;
            set
            {
                teatLengthFilter = value;
                OnPropertyChanged(nameof(TeatLengthFilter));
            }
        }

        public double TeatLengthMinSelectedItem
        {
            get => teatLengthMinSelectedItem;
            set
            {
                // Lower teat length end after TeatLengthFilter's min check, or raw when that
                // filter is null.
                teatLengthMinSelectedItem = TeatLengthFilter?.CheckAndSetFilterReturnSelectedMinValue(value) ?? value;
                OnPropertyChanged(nameof(TeatLengthMinSelectedItem));
            }
        }

        public double TeatLengthMaxSelectedItem
        {
            get => teatLengthMaxSelectedItem;
            set
            {
                teatLengthMaxSelectedItem = TeatLengthFilter?.CheckAndSetFilterReturnSelectedMaxValue(value) ?? value;
                OnPropertyChanged(nameof(TeatLengthMaxSelectedItem));
            }
        }

        public void PopTeatLengthFilter()
        {
            // Keyed on "TeatLength", which must stay equal to the Name set below for later calls
            // to adopt rather than append.
            if (!Filter.FilterItems.Contains(Filter.FilterItems.Where(c => c.Name == "TeatLength").FirstOrDefault()))
            {
                TeatLengthFilter.DisplayName = TranslationHelper.Translate("TeatLength");
                TeatLengthFilter.Name = "TeatLength";
                TeatLengthFilter.MappingName = "TeatLength";
                TeatLengthFilter.MinimumDoubleValue = TeatLengthMinMax.MinValue;
                TeatLengthFilter.MaximumDoubleValue = TeatLengthMinMax.MaxValue;
                TeatLengthFilter.SelectedMinItem = TeatLengthMinMax.MinValue;
                TeatLengthFilter.SelectedMaxItem = TeatLengthMinMax.MaxValue;
                TeatLengthFilter.FilterOptionGroup = "Conformation";
                Filter.FilterItems.Add(TeatLengthFilter);
                OnPropertyChanged(nameof(TeatLengthFilter));

                PopTeatLengthFilterValues();
            }
            else
            {
                // Adopting keeps whatever ends the stored item already has.
                TeatLengthFilter = Filter.FilterItems.Where(c => c.Name == "TeatLength").FirstOrDefault() as SelectMinMaxFilterItem;
                OnPropertyChanged(nameof(TeatLengthFilter));

                PopTeatLengthFilterValues();
            }
        }

        /// <summary>
        /// Min is set before max, both from TeatLengthFilter.
        /// </summary>
        private void PopTeatLengthFilterValues()
        {
            TeatLengthMinSelectedItem = TeatLengthFilter.SelectedMinItem;
            TeatLengthMaxSelectedItem = TeatLengthFilter.SelectedMaxItem;
        }
        #endregion

        #region RearTeatRearView
        /// <summary>
        /// Only stored and announced, with no rule attached to the value.
        /// </summary>
        public bool IsRearTeatRearViewFilterVisible
        {
            get => isRearTeatRearViewFilterVisible;
            set
            {
                isRearTeatRearViewFilterVisible = value;
                OnPropertyChanged(nameof(IsRearTeatRearViewFilterVisible));
            }
        }

        /// <summary>
        /// Range kept for rear teat rear view; its setter only stores the value and raises the
        /// change.
        /// </summary>
        public BullTraitMinMax RearTeatRearViewMinMax
        {
            get => rearTeatRearViewMinMax;
            set
            {
                rearTeatRearViewMinMax = value;
                OnPropertyChanged(nameof(RearTeatRearViewMinMax));
            }
        }

        public SelectMinMaxFilterItem RearTeatRearViewFilter
        {
            get => rearTeatRearViewFilter;
            set
            {
                rearTeatRearViewFilter = value;
                OnPropertyChanged(nameof(RearTeatRearViewFilter));
            }
        }

        public double RearTeatRearViewMinSelectedItem
        {
            get => rearTeatRearViewMinSelectedItem;
            set
            {
                // Min check on RearTeatRearViewFilter; with no filter assigned, the value is
                // stored unchanged.
                rearTeatRearViewMinSelectedItem = RearTeatRearViewFilter?.CheckAndSetFilterReturnSelectedMinValue(value) ?? value;
                OnPropertyChanged(nameof(RearTeatRearViewMinSelectedItem));
            }
        }

        public double RearTeatRearViewMaxSelectedItem
        {
            get => rearTeatRearViewMaxSelectedItem;
            set
            {
                // Max check on RearTeatRearViewFilter, falling back to the value as given when
                // that filter is null.
                rearTeatRearViewMaxSelectedItem = RearTeatRearViewFilter?.CheckAndSetFilterReturnSelectedMaxValue(value) ?? value;
                OnPropertyChanged(nameof(RearTeatRearViewMaxSelectedItem));
            }
        }
        #endregion
    }
}
