/*
 * Builds and restores the minimum and maximum range filters for the udder, mobility and composite
 * conformation traits on the conformation filter page. Each trait has a Pop method that works in
 * one of two ways. If Filter.FilterItems has no item with the trait's name, it fills in the view
 * model's own filter item from the trait's BullTraitMinMax bounds and adds it to the list. If an
 * item with that name is already there, it adopts that item instead, so earlier selections are
 * kept. Both paths then copy the filter's selected minimum and maximum into the view-model
 * properties that the view binds to, and for every trait except the rear view those setters route
 * values through the filter item.
 */
using Dorrora.DairySireSearch.Helpers;
using Dorrora.DairySireSearch.Models;
using Dorrora.DairySireSearch.Models.Filters;
using Skyline.Forms;
using System.Linq;

namespace Dorrora.DairySireSearch.ViewModels.Filters
{
    public partial class ConformationTraitsFilterViewModel : BasePageViewModel
    {
        #region Rear Teat Rear View
        /// <summary>
        /// Sets up or restores the rear teat rear view range. When the item is not yet in the list,
        /// RearTeatRearViewFilter and RearTeatRearViewMinMax must already be non-null, because the
        /// first branch writes into the existing object rather than creating a new one.
        /// </summary>
        public void PopRearTeatRearViewFilter()
        {
            // The name is the only test. FirstOrDefault gives null when no item is named
            // RearTeatRearView, and Contains(null) is then false, so the setup branch runs.
            if (!Filter.FilterItems.Contains(Filter.FilterItems.Where(c => c.Name == "RearTeatRearView").FirstOrDefault()))
            {
                RearTeatRearViewFilter.DisplayName = Helpers.TranslationHelper.Translate($"RearTeatRearView");
                RearTeatRearViewFilter.Name = "RearTeatRearView";
                RearTeatRearViewFilter.MappingName = "RearTeatRearView";
                // The allowed range and the starting selection both come from the trait bounds, so
                // a new filter starts with the whole range selected. With bounds of -3 and 3, for
                // example, it allows -3 to 3 and selects -3 to 3.
                RearTeatRearViewFilter.MinimumDoubleValue = RearTeatRearViewMinMax.MinValue;
                RearTeatRearViewFilter.MaximumDoubleValue = RearTeatRearViewMinMax.MaxValue;
                RearTeatRearViewFilter.SelectedMinItem = RearTeatRearViewMinMax.MinValue; 
                RearTeatRearViewFilter.SelectedMaxItem = RearTeatRearViewMinMax.MaxValue; 
                rearTeatRearViewFilter.FilterOptionGroup = "Conformation";
                // Adding the item to the shared list is what sends later calls to the else branch,
                // where this same object is found again by name.
                Filter.FilterItems.Add(RearTeatRearViewFilter);
                // Only members of the existing object changed, so the property setter never ran.
                // The change notice is raised by hand so that bindings re-read the filter.
                OnPropertyChanged("RearTeatRearViewFilter");
                
                PopRearTeatRearViewFilterValues();
            }
            else
            {
                // Adopts the stored item so a range chosen earlier survives. The as cast gives
                // null if that item is not a SelectMinMaxFilterItem, and the values call that
                // follows then dereferences null.
                RearTeatRearViewFilter = Filter.FilterItems.Where(c => c.Name == "RearTeatRearView").FirstOrDefault() as SelectMinMaxFilterItem;
                OnPropertyChanged("RearTeatRearViewFilter");

                PopRearTeatRearViewFilterValues();
            }

            
        }

        /// <summary>
        /// Copies the filter's selected pair into the view-model properties, then assigns those
        /// property values back onto the filter. After this, the filter and the bound properties
        /// hold the same pair, whatever the setters stored.
        /// </summary>
        private void PopRearTeatRearViewFilterValues()
        {
            RearTeatRearViewMinSelectedItem = RearTeatRearViewFilter.SelectedMinItem;
            RearTeatRearViewMaxSelectedItem = RearTeatRearViewFilter.SelectedMaxItem;

            RearTeatRearViewFilter.SelectedMinItem = RearTeatRearViewMinSelectedItem;
            RearTeatRearViewFilter.SelectedMaxItem = RearTeatRearViewMaxSelectedItem;
        }
        #endregion
             
        #region Rear Teat Side View
        /// <summary>
        /// Controls whether the rear teat side view section is shown; the setter only stores the
        /// flag and notifies.
        /// </summary>
        public bool IsRearTeatSideViewFilterVisible
        {
            get => isRearTeatSideViewFilterVisible;
            set
            {
                isRearTeatSideViewFilterVisible = value;
                OnPropertyChanged("IsRearTeatSideViewFilterVisible");
            }
        }

        /// <summary>
        /// Holds the bounds that a newly set-up side view filter takes as its allowed and selected
        /// range; it must be set before PopRearTeatSideViewFilter runs for a new item.
        /// </summary>
        public BullTraitMinMax RearTeatSideViewMinMax
        {
            get => rearTeatSideViewMinMax;
            set
            {
                rearTeatSideViewMinMax = value;
                OnPropertyChanged("RearTeatSideViewMinMax");
            }
        }

        //This is the actual object used for binding to views.
        public SelectMinMaxFilterItem RearTeatSideViewFilter
        {
            get => rearTeatSideViewFilter;
            set
            {
                rearTeatSideViewFilter = value;
                OnPropertyChanged("RearTeatSideViewFilter");
            }
        }
        public double RearTeatSideViewMinSelectedItem
        {
            get => rearTeatSideViewMinSelectedItem;
            set
            {
                // With no filter item, the value is stored as given. Otherwise, the stored value
                // is whatever the filter's CheckAndSetFilterReturnSelectedMinValue returns for it,
                // which may differ from the input.
                rearTeatSideViewMinSelectedItem = RearTeatSideViewFilter?.CheckAndSetFilterReturnSelectedMinValue(value) ?? value;
                OnPropertyChanged("RearTeatSideViewMinSelectedItem");
            }
        }
        public double RearTeatSideViewMaxSelectedItem
        {
            get => rearTeatSideViewMaxSelectedItem;
            set
            {
                // Same rule as the minimum: a null filter stores the raw value, and otherwise the
                // filter's returned maximum is stored.
                rearTeatSideViewMaxSelectedItem = RearTeatSideViewFilter?.CheckAndSetFilterReturnSelectedMaxValue(value) ?? value;
                OnPropertyChanged("RearTeatSideViewMaxSelectedItem");
            }
        }

        /// <summary>
        /// Follows the same two branches as the rear view method. In the new-item branch, the
        /// existing RearTeatSideViewFilter object and RearTeatSideViewMinMax must be non-null.
        /// </summary>
        public void PopRearTeatSideViewFilter()
        {
            if (!Filter.FilterItems.Contains(Filter.FilterItems.Where(c => c.Name == "RearTeatSideView").FirstOrDefault()))
            {
                RearTeatSideViewFilter.DisplayName = Helpers.TranslationHelper.Translate("RearTeatSideView");
                RearTeatSideViewFilter.Name = "RearTeatSideView";
                RearTeatSideViewFilter.MappingName = "RearTeatSideView";
                RearTeatSideViewFilter.MinimumDoubleValue = RearTeatSideViewMinMax.MinValue;
                RearTeatSideViewFilter.MaximumDoubleValue = RearTeatSideViewMinMax.MaxValue;
                RearTeatSideViewFilter.SelectedMinItem = RearTeatSideViewMinMax.MinValue;
                RearTeatSideViewFilter.SelectedMaxItem = RearTeatSideViewMinMax.MaxValue;
                RearTeatSideViewFilter.FilterOptionGroup = "Conformation";
                Filter.FilterItems.Add(RearTeatSideViewFilter);
                OnPropertyChanged("RearTeatSideViewFilter");

                PopRearTeatSideViewFilterValues();
            }
            else
            {
                // Replaces the bound object with the one already in the list. A
                // non-SelectMinMaxFilterItem match becomes null through the as cast.
                RearTeatSideViewFilter = Filter.FilterItems.Where(c => c.Name == "RearTeatSideView").FirstOrDefault() as SelectMinMaxFilterItem;
                OnPropertyChanged("RearTeatSideViewFilter");

                PopRearTeatSideViewFilterValues();
            }
        }

        private void PopRearTeatSideViewFilterValues()
        {
            // Unlike the rear view version, the values are only read from the filter here and are
            // not assigned back to it afterwards.
            RearTeatSideViewMinSelectedItem = RearTeatSideViewFilter.SelectedMinItem;
            RearTeatSideViewMaxSelectedItem = RearTeatSideViewFilter.SelectedMaxItem;
        }
        #endregion
       
        #region Mobility
        public bool IsMobilityFilterVisible
        {
            get => isMobilityFilterVisible;
            set
            {
                isMobilityFilterVisible = value;
                OnPropertyChanged("IsMobilityFilterVisible");
                // IsMobilityRemoveVisible is derived from this flag, so its notice is raised here
                // as well; otherwise the remove control would keep its old visibility.
                OnPropertyChanged("IsMobilityRemoveVisible");
            }
        }

        public bool IsMobilityRemoveVisible
        {
            // True only when the section is visible and the filter reports an active selection. A
            // null filter gives false because null == true is false.
            get => IsMobilityFilterVisible && MobilityFilter?.IsFilterActive == true;
        }

        public BullTraitMinMax MobilityMinMax
        {
            get => mobilityMinMax;
            set
            {
                mobilityMinMax = value;
                OnPropertyChanged("MobilityMinMax");
            }
        }

        //This is the actual object used for binding to views.
        public SelectMinMaxFilterItem MobilityFilter
        {
            get => mobilityFilter;
            set
            {
                mobilityFilter = value;
                OnPropertyChanged("MobilityFilter");
            }
        }
        public double MobilityMinSelectedItem
        {
            get => mobilityMinSelectedItem;
            set
            {
                // Same pass-through as the other traits, plus a notice for
                // IsMobilityRemoveVisible, since that property reads the filter's IsFilterActive
                // after the new minimum is applied.
                mobilityMinSelectedItem = MobilityFilter?.CheckAndSetFilterReturnSelectedMinValue(value) ?? value;
                OnPropertyChanged("MobilityMinSelectedItem");
                OnPropertyChanged("IsMobilityRemoveVisible");
            }
        }
        public double MobilityMaxSelectedItem
        {
            get => mobilityMaxSelectedItem;
            set
            {
                // Mirrors the minimum setter, including the remove-visibility notice, so that
                // either end of the range refreshes the remove control.
                mobilityMaxSelectedItem = MobilityFilter?.CheckAndSetFilterReturnSelectedMaxValue(value) ?? value;
                OnPropertyChanged("MobilityMaxSelectedItem");
                OnPropertyChanged("IsMobilityRemoveVisible");
            }
        }

        /// <summary>
        /// Creates or restores the mobility range. Because the values step goes through the
        /// setters, it also refreshes IsMobilityRemoveVisible on both paths.
        /// </summary>
        public void PopMobilityFilter()
        {
            if (!Filter.FilterItems.Contains(Filter.FilterItems.Where(c => c.Name == "Mobility").FirstOrDefault()))
            {
                MobilityFilter.DisplayName = Helpers.TranslationHelper.Translate($"Mobility");
                MobilityFilter.Name = "Mobility";
                MobilityFilter.MappingName = "Mobility";
                MobilityFilter.MinimumDoubleValue = MobilityMinMax.MinValue;
                MobilityFilter.MaximumDoubleValue = MobilityMinMax.MaxValue;
                MobilityFilter.SelectedMinItem = MobilityMinMax.MinValue;
                MobilityFilter.SelectedMaxItem = MobilityMinMax.MaxValue;
                MobilityFilter.FilterOptionGroup = "Conformation";
                // From here on, the list holds the same object that MobilityFilter exposes, and
                // later Pop calls find it by the name Mobility.
                Filter.FilterItems.Add(MobilityFilter);
                OnPropertyChanged("MobilityFilter");
                
                PopMobilityFilterValues();
            }
            else
            {
                // Adopting the stored item keeps a mobility range picked earlier, and its
                // IsFilterActive state then drives the remove control.
                MobilityFilter = Filter.FilterItems.Where(c => c.Name == "Mobility").FirstOrDefault() as SelectMinMaxFilterItem;
                OnPropertyChanged("MobilityFilter");

                PopMobilityFilterValues();
            }
        }

        private void PopMobilityFilterValues()
        {
            // Each assignment runs the setter, so the remove-visibility notice fires twice, once
            // for each end.
            MobilityMinSelectedItem = MobilityFilter.SelectedMinItem;
            MobilityMaxSelectedItem = MobilityFilter.SelectedMaxItem;
        }
        #endregion

        #region Dairy Composite
        public bool IsDairyCompositeFilterVisible
        {
            get => isDairyCompositeFilterVisible;
            set
            {
                isDairyCompositeFilterVisible = value;
                OnPropertyChanged("IsDairyCompositeFilterVisible");
            }
        }
        
        /// <summary>
        /// Bounds for a new dairy composite filter; they are read only in the first branch of
        /// PopDairyCompositeFilter.
        /// </summary>
        public BullTraitMinMax DairyCompositeMinMax
        {
            get => dairyCompositeMinMax;
            set
            {
                dairyCompositeMinMax = value;
                OnPropertyChanged("DairyCompositeMinMax");
            }
        }

        //This is the actual object used for binding to views.
        public SelectMinMaxFilterItem DairyCompositeFilter
        {
            get => dairyCompositeFilter;
            set
            {
                dairyCompositeFilter = value;
                OnPropertyChanged("DairyCompositeFilter");
            }
        }
        public double DairyCompositeMinSelectedItem
        {
            get => dairyCompositeMinSelectedItem;
            set
            {
                // Stores the raw value when DairyCompositeFilter is null, otherwise the value the
                // filter returns.
                dairyCompositeMinSelectedItem = DairyCompositeFilter?.CheckAndSetFilterReturnSelectedMinValue(value) ?? value;
                OnPropertyChanged("DairyCompositeMinSelectedItem");
            }
        }
        public double DairyCompositeMaxSelectedItem
        {
            get => dairyCompositeMaxSelectedItem;
            set
            {
                dairyCompositeMaxSelectedItem = DairyCompositeFilter?.CheckAndSetFilterReturnSelectedMaxValue(value) ?? value;
                OnPropertyChanged("DairyCompositeMaxSelectedItem");
            }
        }

        /// <summary>
        /// Same two-branch flow as the other traits, keyed on the name DairyComposite. The new-item
        /// branch needs DairyCompositeFilter and DairyCompositeMinMax to be non-null.
        /// </summary>
        public void PopDairyCompositeFilter()
        {
            if (!Filter.FilterItems.Contains(Filter.FilterItems.Where(c => c.Name == "DairyComposite").FirstOrDefault()))
            {
                DairyCompositeFilter.DisplayName = Helpers.TranslationHelper.Translate($"DairyComposite");
                DairyCompositeFilter.Name = "DairyComposite";
                DairyCompositeFilter.MappingName = "DairyComposite";
                DairyCompositeFilter.MinimumDoubleValue = DairyCompositeMinMax.MinValue;
                DairyCompositeFilter.MaximumDoubleValue = DairyCompositeMinMax.MaxValue;
                DairyCompositeFilter.SelectedMinItem = DairyCompositeMinMax.MinValue;
                DairyCompositeFilter.SelectedMaxItem = DairyCompositeMinMax.MaxValue;
                DairyCompositeFilter.FilterOptionGroup = "Conformation";
                Filter.FilterItems.Add(DairyCompositeFilter);
                OnPropertyChanged("DairyCompositeFilter");

                PopDairyCompositeFilterValues();
            }
            else
            {
                // A match of another type becomes null through the as cast, and
                // PopDairyCompositeFilterValues would then dereference null.
                DairyCompositeFilter = Filter.FilterItems.Where(c => c.Name == "DairyComposite").FirstOrDefault() as SelectMinMaxFilterItem;
                OnPropertyChanged("DairyCompositeFilter");

                PopDairyCompositeFilterValues();
            }
        }

        private void PopDairyCompositeFilterValues()
        {
            DairyCompositeMinSelectedItem = DairyCompositeFilter.SelectedMinItem;
            DairyCompositeMaxSelectedItem = DairyCompositeFilter.SelectedMaxItem;
        }
        #endregion

        #region Jersey Udder Index
        public bool IsJerseyUdderIndexFilterVisible
        {
            get => isJerseyUdderIndexFilterVisible;
            set
            {
                isJerseyUdderIndexFilterVisible = value;
                OnPropertyChanged("IsJerseyUdderIndexFilterVisible");
            }
        }
        
        /// <summary>
        /// Bounds for a new Jersey udder index filter, used for both its allowed range and its
        /// starting selection.
        /// </summary>
        public BullTraitMinMax JerseyUdderIndexMinMax
        {
            get => jerseyUdderIndexMinMax;
            set
            {
                jerseyUdderIndexMinMax = value;
                OnPropertyChanged("JerseyUdderIndexMinMax");
            }
        }

        //This is the actual object used for binding to views.
        public SelectMinMaxFilterItem JerseyUdderIndexFilter
        {
            get => jerseyUdderIndexFilter;
            set
            {
                jerseyUdderIndexFilter = value;
                OnPropertyChanged("JerseyUdderIndexFilter");
            }
        }
        public double JerseyUdderIndexMinSelectedItem
        {
            get => jerseyUdderIndexMinSelectedItem;
            set
            {
                // Null filter stores the value as given; otherwise the filter's returned minimum
                // is stored.
                jerseyUdderIndexMinSelectedItem = JerseyUdderIndexFilter?.CheckAndSetFilterReturnSelectedMinValue(value) ?? value;
                OnPropertyChanged("JerseyUdderIndexMinSelectedItem");
            }
        }
        public double JerseyUdderIndexMaxSelectedItem
        {
            get => jerseyUdderIndexMaxSelectedItem;
            set
            {
                jerseyUdderIndexMaxSelectedItem = JerseyUdderIndexFilter?.CheckAndSetFilterReturnSelectedMaxValue(value) ?? value;
                OnPropertyChanged("JerseyUdderIndexMaxSelectedItem");
            }
        }

        /// <summary>
        /// Differs from the other traits in two ways: the label depends on the selected breed, and
        /// the mapping key differs from the name. BreedFilterSelection and its Breed must be
        /// non-null on both paths.
        /// </summary>
        public void PopJerseyUdderIndexFilter()
        {
            if (!Filter.FilterItems.Contains(Filter.FilterItems.Where(c => c.Name == "JerseyUdderIndex").FirstOrDefault()))
            {
                // Breed code XD shows the URUI translation; any other code shows the
                // JerseyUdderIndex translation.
                JerseyUdderIndexFilter.DisplayName = BreedFilterSelection.Breed.Code == "XD" ? Helpers.TranslationHelper.Translate($"URUI") : Helpers.TranslationHelper.Translate($"JerseyUdderIndex");
                JerseyUdderIndexFilter.Name = "JerseyUdderIndex";
                // MappingName is JUI while Name stays JerseyUdderIndex. The lookups in this method
                // match on Name, so they never see the JUI key.
                JerseyUdderIndexFilter.MappingName = "JUI";
                JerseyUdderIndexFilter.MinimumDoubleValue = JerseyUdderIndexMinMax.MinValue;
                JerseyUdderIndexFilter.MaximumDoubleValue = JerseyUdderIndexMinMax.MaxValue;
                JerseyUdderIndexFilter.SelectedMinItem = JerseyUdderIndexMinMax.MinValue;
                JerseyUdderIndexFilter.SelectedMaxItem = JerseyUdderIndexMinMax.MaxValue;
                JerseyUdderIndexFilter.FilterOptionGroup = "Conformation";
                Filter.FilterItems.Add(JerseyUdderIndexFilter);
                OnPropertyChanged("JerseyUdderIndexFilter");

                PopJerseyUdderIndexFilterValues();
            }
            else
            {
                JerseyUdderIndexFilter = Filter.FilterItems.Where(c => c.Name == "JerseyUdderIndex").FirstOrDefault() as SelectMinMaxFilterItem;
                // The label is recomputed on the stored item as well, so a breed change between
                // calls relabels a filter that already exists.
                JerseyUdderIndexFilter.DisplayName = BreedFilterSelection.Breed.Code == "XD" ? Helpers.TranslationHelper.Translate($"URUI") : Helpers.TranslationHelper.Translate($"JerseyUdderIndex");
                OnPropertyChanged("JerseyUdderIndexFilter");

                PopJerseyUdderIndexFilterValues();
            }
        }

        private void PopJerseyUdderIndexFilterValues()
        {
            // Runs the setters, so both values pass through JerseyUdderIndexFilter before they are
            // stored.
            JerseyUdderIndexMinSelectedItem = JerseyUdderIndexFilter.SelectedMinItem;
            JerseyUdderIndexMaxSelectedItem = JerseyUdderIndexFilter.SelectedMaxItem;
        }
        #endregion
    }
}
