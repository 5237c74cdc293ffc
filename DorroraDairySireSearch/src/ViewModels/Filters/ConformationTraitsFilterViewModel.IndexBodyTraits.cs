/*
 * Manages per-trait range filters for conformation traits. Each trait has a bounds object, a
 * SelectMinMaxFilterItem and selected minimum and maximum values, all raising change notifications
 * for binding. Each PopXFilter method works one of two ways. If the item is new, it fills in the
 * view model's filter item from the bounds and appends it to Filter.FilterItems. If an item with
 * that Name is already in the list, it rebinds the filter property to that stored item. Both paths
 * then copy the item's selected min and max into the selected-value properties, so the filter item
 * must be assigned before that copy runs.
 */
using System;
using System.ComponentModel;
using System.Linq;
using Dorrora.DairySireSearch.Helpers;
using Dorrora.DairySireSearch.Models;
using Dorrora.DairySireSearch.Models.Filters;
using Skyline.Forms;
using Xamarin.Essentials;
using Microsoft.AppCenter.Crashes;
using Microsoft.AppCenter.Analytics;
using Xamarin.Forms;

namespace Dorrora.DairySireSearch.ViewModels.Filters
{
    public partial class ConformationTraitsFilterViewModel : BasePageViewModel
    {
        //TPI FILTER------------------------->
        #region TPI Filter
        public void PopTPIFilter()
        {
            // Where(...).FirstOrDefault() returns null when no item is named TPI, and
            // Contains(null) is false for a list holding no null entries. So this branch runs when
            // the filter has no TPI item yet, and the else branch runs otherwise. The lookup is by
            // Name only, so a call made after the item was added takes the else branch and adds
            // nothing.
            if (!Filter.FilterItems.Contains(Filter.FilterItems.Where(c => c.Name == "TPI").FirstOrDefault()))
            {
                //Pop Values
                TPIFilter.DisplayName = TranslationHelper.Translate("TPI");
                // Like the line above, this writes into the existing TPIFilter instance rather
                // than creating one, so TPIFilter must already be non-null. Name is also the key
                // both Where lookups match on, so it must stay equal to the string in those
                // clauses.
                TPIFilter.Name = "TPI";
                TPIFilter.MappingName = "TPI";
                // TPIMinMax is read without a null check, so it must be assigned before this
                // method runs on a filter that has no TPI item.
                TPIFilter.MinimumDoubleValue = TPIMinMax.MinValue;
                TPIFilter.MaximumDoubleValue = TPIMinMax.MaxValue;
                // The selection starts at the full range. With bounds of, say, 1800 to 3000,
                // SelectedMinItem becomes 1800 and SelectedMaxItem 3000, so a freshly added TPI
                // item narrows nothing until a selected value is changed.
                TPIFilter.SelectedMinItem = TPIMinMax.MinValue;
                TPIFilter.SelectedMaxItem = TPIMinMax.MaxValue;
                // All items added in this file share the FilterOptionGroup "Conformation".
                TPIFilter.FilterOptionGroup = "Conformation";

                //Add to Filter
                Filter.FilterItems.Add(TPIFilter);
                // The item was changed in place rather than replaced, so the TPIFilter setter
                // never ran. This call raises the notification so bindings re-read the new values.
                OnPropertyChanged(nameof(TPIFilter));

                //Pop Selected Values
                PopTPIFilterValues();
            }
            else
            {
                // The as cast yields null if the stored item is not a SelectMinMaxFilterItem, and
                // PopTPIFilterValues would then throw on reading SelectedMinItem, so an item named
                // TPI must be of this type. After this assignment, TPIFilter and
                // Filter.FilterItems hold the same instance, so later changes through TPIFilter
                // act on the stored filter.
                TPIFilter = Filter.FilterItems.Where(c => c.Name == "TPI").FirstOrDefault() as SelectMinMaxFilterItem;
                OnPropertyChanged(nameof(TPIFilter));

                //Pop Selected Values
                PopTPIFilterValues();
            }
        }
        /// <summary>
        /// Copies TPIFilter's selected min and max into the view model's selected-value properties.
        /// TPIFilter must be non-null here, since both reads dereference it.
        /// </summary>
        private void PopTPIFilterValues()
        {
            TPIMinSelectedItem = TPIFilter.SelectedMinItem;
            TPIMaxSelectedItem = TPIFilter.SelectedMaxItem;
        }
        #endregion

        //PPR FILTER------------------------->
        #region PPR Filter
        public BullTraitMinMax PPRMinMax
        {
            get => pPRMinMax;
            // Stores the bounds object as given. Assigning it does not touch PPRFilter, whose
            // limits are copied from these bounds only when PopPPRFilter adds a new item.
            set
            {
                pPRMinMax = value;
                OnPropertyChanged(nameof(PPRMinMax));
            }
        }

        /// <summary>
        /// The filter item that PopPPRFilter either fills in and adds to the list, or replaces with
        /// the item already stored under the name PPR.
        /// </summary>
        public SelectMinMaxFilterItem PPRFilter
        {
            get => pPRFilter;
            set
            {
                pPRFilter = value;
                OnPropertyChanged(nameof(PPRFilter));
            }
        }

        public double PPRMinSelectedItem
        {
            get => pPRMinSelectedItem;
            set
            {
                // The stored value is whatever PPRFilter's CheckAndSetFilterReturnSelectedMinValue
                // returns for the input, not the input itself. While PPRFilter is null, the ?.
                // yields null and ?? falls back to the raw input, so with no filter item,
                // assigning 5 stores 5.
                pPRMinSelectedItem = PPRFilter?.CheckAndSetFilterReturnSelectedMinValue(value) ?? value;
                OnPropertyChanged(nameof(PPRMinSelectedItem));
            }
        }

        public double PPRMaxSelectedItem
        {
            get => pPRMaxSelectedItem;
            set
            {
                // Mirrors the minimum setter through CheckAndSetFilterReturnSelectedMaxValue. Each
                // bound passes through its own method on the filter item, and neither setter reads
                // the other selected value.
                pPRMaxSelectedItem = PPRFilter?.CheckAndSetFilterReturnSelectedMaxValue(value) ?? value;
                OnPropertyChanged(nameof(PPRMaxSelectedItem));
            }
        }

        /// <summary>
        /// Same flow as PopTPIFilter, keyed on the Name "PPR". A call made while a PPR item is in
        /// the list adds nothing and only rebinds PPRFilter to that item.
        /// </summary>
        public void PopPPRFilter()
        {
            if (!Filter.FilterItems.Contains(Filter.FilterItems.Where(c => c.Name == "PPR").FirstOrDefault()))
            {
                //Pop Values
                PPRFilter.DisplayName = TranslationHelper.Translate("PPR");
                PPRFilter.Name = "PPR";
                PPRFilter.MappingName = "PPR";
                PPRFilter.MinimumDoubleValue = PPRMinMax.MinValue;
                PPRFilter.MaximumDoubleValue = PPRMinMax.MaxValue;
                // Writing SelectedMinItem and SelectedMaxItem directly on the item bypasses the
                // PPRMinSelectedItem and PPRMaxSelectedItem setters. Those properties are brought
                // in line afterwards by PopPPRFilterValues.
                PPRFilter.SelectedMinItem = PPRMinMax.MinValue;
                PPRFilter.SelectedMaxItem = PPRMinMax.MaxValue;
                PPRFilter.FilterOptionGroup = "Conformation";

                //Add to Filter
                Filter.FilterItems.Add(PPRFilter);
                OnPropertyChanged(nameof(PPRFilter));

                //Pop Selected Values
                PopPPRFilterValues();
            }
            else
            {
                PPRFilter = Filter.FilterItems.Where(c => c.Name == "PPR").FirstOrDefault() as SelectMinMaxFilterItem;
                OnPropertyChanged(nameof(PPRFilter));

                //Pop Selected Values
                PopPPRFilterValues();
            }
        }
        /// <summary>
        /// Assigning through the properties rather than the fields sends the item's own selection
        /// back through PPRFilter's check methods and raises the selected-value notifications. Both
        /// branches of PopPPRFilter assign PPRFilter first, so the ?. in those setters finds the
        /// current item.
        /// </summary>
        private void PopPPRFilterValues()
        {
            PPRMinSelectedItem = PPRFilter.SelectedMinItem;
            PPRMaxSelectedItem = PPRFilter.SelectedMaxItem;
        }
        #endregion

        //PTI FILTER------------------------->
        #region PTI Filter
        public BullTraitMinMax PTIMinMax
        {
            get => pTIMinMax;
            set
            {
                pTIMinMax = value;
                OnPropertyChanged(nameof(PTIMinMax));
            }
        }

        public SelectMinMaxFilterItem PTIFilter
        {
            get => pTIFilter;
            set
            {
                pTIFilter = value;
                OnPropertyChanged(nameof(PTIFilter));
            }
        }

        /// <summary>
        /// Bound lower selection for PTI. When PTIFilter is set, reading it returns the setter's
        /// stored result, which can differ from the value last assigned.
        /// </summary>
        public double PTIMinSelectedItem
        {
            get => pTIMinSelectedItem;
            set
            {
                pTIMinSelectedItem = PTIFilter?.CheckAndSetFilterReturnSelectedMinValue(value) ?? value;
                OnPropertyChanged(nameof(PTIMinSelectedItem));
            }
        }

        public double PTIMaxSelectedItem
        {
            get => pTIMaxSelectedItem;
            set
            {
                pTIMaxSelectedItem = PTIFilter?.CheckAndSetFilterReturnSelectedMaxValue(value) ?? value;
                OnPropertyChanged(nameof(PTIMaxSelectedItem));
            }
        }

        /// <summary>
        /// Keyed on "PTI". The first branch requires PTIFilter and PTIMinMax to be non-null, and
        /// the second requires the stored PTI item to be a SelectMinMaxFilterItem.
        /// </summary>
        public void PopPTIFilter()
        {
            if (!Filter.FilterItems.Contains(Filter.FilterItems.Where(c => c.Name == "PTI").FirstOrDefault()))
            {
                //Pop Values
                PTIFilter.DisplayName = TranslationHelper.Translate("PTI");
                PTIFilter.Name = "PTI";
                PTIFilter.MappingName = "PTI";
                // Both the limits and the starting selection come from PTIMinMax as it is at call
                // time. Later changes to PTIMinMax are not carried into this item by the code
                // here.
                PTIFilter.MinimumDoubleValue = PTIMinMax.MinValue;
                PTIFilter.MaximumDoubleValue = PTIMinMax.MaxValue;
                PTIFilter.SelectedMinItem = PTIMinMax.MinValue;
                PTIFilter.SelectedMaxItem = PTIMinMax.MaxValue;
                PTIFilter.FilterOptionGroup = "Conformation";

                //Add to Filter
                Filter.FilterItems.Add(PTIFilter);
                OnPropertyChanged(nameof(PTIFilter));

                //Pop Selected Values
                PopPTIFilterValues();
            }
            else
            {
                // FirstOrDefault returns the first match, so if the list held more than one item
                // named PTI, PTIFilter would bind to the earliest one.
                PTIFilter = Filter.FilterItems.Where(c => c.Name == "PTI").FirstOrDefault() as SelectMinMaxFilterItem;
                OnPropertyChanged(nameof(PTIFilter));

                //Pop Selected Values
                PopPTIFilterValues();
            }
        }
        private void PopPTIFilterValues()
        {
            PTIMinSelectedItem = PTIFilter.SelectedMinItem;
            PTIMaxSelectedItem = PTIFilter.SelectedMaxItem;
        }
        #endregion

        //PREDICTED TRANSMITTING ABILITY FOR TYPE FILTER------------------------->
        #region Predicted Transmitting Ability For Type Filter
        public bool IsPredictedTransmittingAbilityForTypeFilterVisible
        {
            get => isPredictedTransmittingAbilityForTypeFilterVisible;
            set
            {
                // Plain notifying flag. Setting it does not touch the filter item or
                // Filter.FilterItems.
                isPredictedTransmittingAbilityForTypeFilterVisible = value;
                OnPropertyChanged(nameof(IsPredictedTransmittingAbilityForTypeFilterVisible));
            }
        }

        public BullTraitMinMax PredictedTransmittingAbilityForTypeMinMax
        {
            get => predictedTransmittingAbilityForTypeMinMax;
            set
            {
                predictedTransmittingAbilityForTypeMinMax = value;
                OnPropertyChanged(nameof(PredictedTransmittingAbilityForTypeMinMax));
            }
        }

        public SelectMinMaxFilterItem PredictedTransmittingAbilityForTypeFilter
        {
            get => predictedTransmittingAbilityForTypeFilter;
            set
            {
                predictedTransmittingAbilityForTypeFilter = value;
                OnPropertyChanged(nameof(PredictedTransmittingAbilityForTypeFilter));
            }
        }

        public double PredictedTransmittingAbilityForTypeMinSelectedItem
        {
            get => predictedTransmittingAbilityForTypeMinSelectedItem;
            set
            {
                predictedTransmittingAbilityForTypeMinSelectedItem = PredictedTransmittingAbilityForTypeFilter?.CheckAndSetFilterReturnSelectedMinValue(value) ?? value;
                OnPropertyChanged(nameof(PredictedTransmittingAbilityForTypeMinSelectedItem));
            }
        }

        public double PredictedTransmittingAbilityForTypeMaxSelectedItem
        {
            get => predictedTransmittingAbilityForTypeMaxSelectedItem;
            set
            {
                predictedTransmittingAbilityForTypeMaxSelectedItem = PredictedTransmittingAbilityForTypeFilter?.CheckAndSetFilterReturnSelectedMaxValue(value) ?? value;
                OnPropertyChanged(nameof(PredictedTransmittingAbilityForTypeMaxSelectedItem));
            }
        }

        public void PopPredictedTransmittingAbilityForTypeFilter()
        {
            // The lookup key here is "PredictedTransmittingAbilityType", the same string written
            // to Name below and passed to TranslationHelper. This clause, the one in the else
            // branch and the Name assignment must change together.
            if (!Filter.FilterItems.Contains(Filter.FilterItems.Where(c => c.Name == "PredictedTransmittingAbilityType").FirstOrDefault()))
            {
                //Pop Values
                PredictedTransmittingAbilityForTypeFilter.DisplayName = TranslationHelper.Translate("PredictedTransmittingAbilityType");
                PredictedTransmittingAbilityForTypeFilter.Name = "PredictedTransmittingAbilityType";
                // MappingName is the only field in this file that differs from Name. Lookups match
                // on Name, so changing "PTAT" leaves the existence check alone. Changing Name
                // without both Where clauses would make every later call take this branch and add
                // the same item to the list again.
                PredictedTransmittingAbilityForTypeFilter.MappingName = "PTAT";
                PredictedTransmittingAbilityForTypeFilter.MinimumDoubleValue = PredictedTransmittingAbilityForTypeMinMax.MinValue;
                PredictedTransmittingAbilityForTypeFilter.MaximumDoubleValue = PredictedTransmittingAbilityForTypeMinMax.MaxValue;
                // For bounds of -2.5 to 3.5, the new item starts with SelectedMinItem -2.5 and
                // SelectedMaxItem 3.5, covering the whole range.
                PredictedTransmittingAbilityForTypeFilter.SelectedMinItem = PredictedTransmittingAbilityForTypeMinMax.MinValue;
                PredictedTransmittingAbilityForTypeFilter.SelectedMaxItem = PredictedTransmittingAbilityForTypeMinMax.MaxValue;
                PredictedTransmittingAbilityForTypeFilter.FilterOptionGroup = "Conformation";

                //Add to Filter
                Filter.FilterItems.Add(PredictedTransmittingAbilityForTypeFilter);
                OnPropertyChanged(nameof(PredictedTransmittingAbilityForTypeFilter));

                //Pop Selected Values
                PopPredictedTransmittingAbilityForTypeFilterValues();
            }
            else
            {
                PredictedTransmittingAbilityForTypeFilter = Filter.FilterItems.Where(c => c.Name == "PredictedTransmittingAbilityType").FirstOrDefault() as SelectMinMaxFilterItem;
                OnPropertyChanged(nameof(PredictedTransmittingAbilityForTypeFilter));

                //Pop Selected Values
                PopPredictedTransmittingAbilityForTypeFilterValues();
            }
        }
        /// <summary>
        /// Reads both values from the current item. After the else branch, the view model therefore
        /// reflects the selection kept in Filter.FilterItems rather than the bounds.
        /// </summary>
        private void PopPredictedTransmittingAbilityForTypeFilterValues()
        {
            PredictedTransmittingAbilityForTypeMinSelectedItem = PredictedTransmittingAbilityForTypeFilter.SelectedMinItem;
            PredictedTransmittingAbilityForTypeMaxSelectedItem = PredictedTransmittingAbilityForTypeFilter.SelectedMaxItem;
        }
        #endregion

        //STATURE FILTER------------------------->
        #region Stature Filter
        public bool IsStatureFilterVisible
        {
            get => isStatureFilterVisible;
            set
            {
                isStatureFilterVisible = value;
                OnPropertyChanged(nameof(IsStatureFilterVisible));
            }
        }

        /// <summary>
        /// Source of the Stature range. Its MinValue and MaxValue become both the limits and the
        /// initial selection of a newly added Stature item.
        /// </summary>
        public BullTraitMinMax StatureMinMax
        {
            get => statureMinMax;
            set
            {
                statureMinMax = value;
                OnPropertyChanged(nameof(StatureMinMax));
            }
        }

        public SelectMinMaxFilterItem StatureFilter
        {
            get => statureFilter;
            set
            {
                statureFilter = value;
                OnPropertyChanged(nameof(StatureFilter));
            }
        }

        public double StatureMinSelectedItem
        {
            get => statureMinSelectedItem;
            set
            {
                // If a binding assigns this before PopStatureFilter has set StatureFilter, the
                // number is stored as given, because the ?. short-circuits to null and ?? picks
                // value.
                statureMinSelectedItem = StatureFilter?.CheckAndSetFilterReturnSelectedMinValue(value) ?? value;
                OnPropertyChanged(nameof(StatureMinSelectedItem));
            }
        }

        public double StatureMaxSelectedItem
        {
            get => statureMaxSelectedItem;
            set
            {
                statureMaxSelectedItem = StatureFilter?.CheckAndSetFilterReturnSelectedMaxValue(value) ?? value;
                OnPropertyChanged(nameof(StatureMaxSelectedItem));
            }
        }

        /// <summary>
        /// Takes the first branch only on a call that finds no "Stature" item. Both branches end in
        /// PopStatureFilterValues, so the selected-value properties mirror the item the view model
        /// ends up bound to.
        /// </summary>
        public void PopStatureFilter()
        {
            if (!Filter.FilterItems.Contains(Filter.FilterItems.Where(c => c.Name == "Stature").FirstOrDefault()))
            {
                //Pop Values
                StatureFilter.DisplayName = TranslationHelper.Translate("Stature");
                StatureFilter.Name = "Stature";
                StatureFilter.MappingName = "Stature";
                StatureFilter.MinimumDoubleValue = StatureMinMax.MinValue;
                StatureFilter.MaximumDoubleValue = StatureMinMax.MaxValue;
                StatureFilter.SelectedMinItem = StatureMinMax.MinValue;
                StatureFilter.SelectedMaxItem = StatureMinMax.MaxValue;
                StatureFilter.FilterOptionGroup = "Conformation";

                //Add to Filter
                Filter.FilterItems.Add(StatureFilter);
                OnPropertyChanged(nameof(StatureFilter));

                //Pop Selected Values
                PopStatureFilterValues();
            }
            else
            {
                StatureFilter = Filter.FilterItems.Where(c => c.Name == "Stature").FirstOrDefault() as SelectMinMaxFilterItem;
                OnPropertyChanged(nameof(StatureFilter));

                //Pop Selected Values
                PopStatureFilterValues();
            }
        }
        private void PopStatureFilterValues()
        {
            // Going through StatureMinSelectedItem rather than its field also raises that
            // property's change notification.
            StatureMinSelectedItem = StatureFilter.SelectedMinItem;
            StatureMaxSelectedItem = StatureFilter.SelectedMaxItem;
        }
        #endregion

        //STRENGTH FILTER------------------------->
        #region Strength Filter
        public bool IsStrengthFilterVisible
        {
            get => isStrengthFilterVisible;
            set
            {
                isStrengthFilterVisible = value;
                OnPropertyChanged(nameof(IsStrengthFilterVisible));
            }
        }

        public BullTraitMinMax StrengthMinMax
        {
            get => strengthMinMax;
            set
            {
                strengthMinMax = value;
                OnPropertyChanged(nameof(StrengthMinMax));
            }
        }

        /// <summary>
        /// Holds either the instance prepared for first insertion or, after the else branch of
        /// PopStrengthFilter, the item taken from Filter.FilterItems.
        /// </summary>
        public SelectMinMaxFilterItem StrengthFilter
        {
            get => strengthFilter;
            set
            {
                strengthFilter = value;
                OnPropertyChanged(nameof(StrengthFilter));
            }
        }

        public double StrengthMinSelectedItem
        {
            get => strengthMinSelectedItem;
            set
            {
                strengthMinSelectedItem = StrengthFilter?.CheckAndSetFilterReturnSelectedMinValue(value) ?? value;
                OnPropertyChanged(nameof(StrengthMinSelectedItem));
            }
        }

        public double StrengthMaxSelectedItem
        {
            get => strengthMaxSelectedItem;
            set
            {
                strengthMaxSelectedItem = StrengthFilter?.CheckAndSetFilterReturnSelectedMaxValue(value) ?? value;
                OnPropertyChanged(nameof(StrengthMaxSelectedItem));
            }
        }

        /// <summary>
        /// Because the match is on Name rather than on reference, a different Strength item placed
        /// in the list would be picked up here and would replace StrengthFilter.
        /// </summary>
        public void PopStrengthFilter()
        {
            if (!Filter.FilterItems.Contains(Filter.FilterItems.Where(c => c.Name == "Strength").FirstOrDefault()))
            {
                //Pop Values
                StrengthFilter.DisplayName = TranslationHelper.Translate("Strength");
                StrengthFilter.Name = "Strength";
                StrengthFilter.MappingName = "Strength";
                // MinimumDoubleValue and MaximumDoubleValue set the item's limits, while
                // SelectedMinItem and SelectedMaxItem set its current choice. For a new item, both
                // pairs start out equal.
                StrengthFilter.MinimumDoubleValue = StrengthMinMax.MinValue;
                StrengthFilter.MaximumDoubleValue = StrengthMinMax.MaxValue;
                StrengthFilter.SelectedMinItem = StrengthMinMax.MinValue;
                StrengthFilter.SelectedMaxItem = StrengthMinMax.MaxValue;
                StrengthFilter.FilterOptionGroup = "Conformation";

                //Add to Filter
                Filter.FilterItems.Add(StrengthFilter);
                OnPropertyChanged(nameof(StrengthFilter));

                //Pop Selected Values
                PopStrengthFilterValues();
            }
            else
            {
                StrengthFilter = Filter.FilterItems.Where(c => c.Name == "Strength").FirstOrDefault() as SelectMinMaxFilterItem;
                OnPropertyChanged(nameof(StrengthFilter));

                //Pop Selected Values
                PopStrengthFilterValues();
            }
        }
        private void PopStrengthFilterValues()
        {
            StrengthMinSelectedItem = StrengthFilter.SelectedMinItem;
            StrengthMaxSelectedItem = StrengthFilter.SelectedMaxItem;
        }
        #endregion

        //BODY DEPTH FILTER------------------------->
        #region Body Depth Filter
        public bool IsBodyDepthFilterVisible
        {
            get => isBodyDepthFilterVisible;
            set
            {
                isBodyDepthFilterVisible = value;
                OnPropertyChanged(nameof(IsBodyDepthFilterVisible));
            }
        }

        public BullTraitMinMax BodyDepthMinMax
        {
            get => bodyDepthMinMax;
            set
            {
                bodyDepthMinMax = value;
                OnPropertyChanged(nameof(BodyDepthMinMax));
            }
        }

        public SelectMinMaxFilterItem BodyDepthFilter
        {
            get => bodyDepthFilter;
            set
            {
                bodyDepthFilter = value;
                OnPropertyChanged(nameof(BodyDepthFilter));
            }
        }

        public double BodyDepthMinSelectedItem
        {
            get => bodyDepthMinSelectedItem;
            set
            {
                bodyDepthMinSelectedItem = BodyDepthFilter?.CheckAndSetFilterReturnSelectedMinValue(value) ?? value;
                OnPropertyChanged(nameof(BodyDepthMinSelectedItem));
            }
        }

        public double BodyDepthMaxSelectedItem
        {
            get => bodyDepthMaxSelectedItem;
            set
            {
                bodyDepthMaxSelectedItem = BodyDepthFilter?.CheckAndSetFilterReturnSelectedMaxValue(value) ?? value;
                OnPropertyChanged(nameof(BodyDepthMaxSelectedItem));
            }
        }

        /// <summary>
        /// Keyed on "BodyDepth" with no space, the same string used as the translation key, as Name
        /// and in both lookups.
        /// </summary>
        public void PopBodyDepthFilter()
        {
            if (!Filter.FilterItems.Contains(Filter.FilterItems.Where(c => c.Name == "BodyDepth").FirstOrDefault()))
            {
                //Pop Values
                BodyDepthFilter.DisplayName = TranslationHelper.Translate("BodyDepth");
                BodyDepthFilter.Name = "BodyDepth";
                BodyDepthFilter.MappingName = "BodyDepth";
                BodyDepthFilter.MinimumDoubleValue = BodyDepthMinMax.MinValue;
                BodyDepthFilter.MaximumDoubleValue = BodyDepthMinMax.MaxValue;
                // The bound values are copied as given. Nothing here orders them or checks that
                // MinValue does not exceed MaxValue.
                BodyDepthFilter.SelectedMinItem = BodyDepthMinMax.MinValue;
                BodyDepthFilter.SelectedMaxItem = BodyDepthMinMax.MaxValue;
                BodyDepthFilter.FilterOptionGroup = "Conformation";

                //Add to Filter
                Filter.FilterItems.Add(BodyDepthFilter);
                OnPropertyChanged(nameof(BodyDepthFilter));

                //Pop Selected Values
                PopBodyDepthFilterValues();
            }
            else
            {
                BodyDepthFilter = Filter.FilterItems.Where(c => c.Name == "BodyDepth").FirstOrDefault() as SelectMinMaxFilterItem;
                OnPropertyChanged(nameof(BodyDepthFilter));

                //Pop Selected Values
                PopBodyDepthFilterValues();
            }
        }
        /// <summary>
        /// Reads from BodyDepthFilter, so it throws if BodyDepthFilter is null.
        /// </summary>
        private void PopBodyDepthFilterValues()
        {
            BodyDepthMinSelectedItem = BodyDepthFilter.SelectedMinItem;
            BodyDepthMaxSelectedItem = BodyDepthFilter.SelectedMaxItem;
        }
        #endregion

        //DAIRY FORM FILTER------------------------->
        #region Dairy Form Filter
        public bool IsDairyFormFilterVisible
        {
            get => isDairyFormFilterVisible;
            set
            {
                isDairyFormFilterVisible = value;
                OnPropertyChanged(nameof(IsDairyFormFilterVisible));
            }
        }

        public BullTraitMinMax DairyFormMinMax
        {
            get => dairyFormMinMax;
            set
            {
                dairyFormMinMax = value;
                OnPropertyChanged(nameof(DairyFormMinMax));
            }
        }

        public SelectMinMaxFilterItem DairyFormFilter
        {
            get => dairyFormFilter;
            set
            {
                dairyFormFilter = value;
                OnPropertyChanged(nameof(DairyFormFilter));
            }
        }

        public double DairyFormMinSelectedItem
        {
            get => dairyFormMinSelectedItem;
            set
            {
                dairyFormMinSelectedItem = DairyFormFilter?.CheckAndSetFilterReturnSelectedMinValue(value) ?? value;
                OnPropertyChanged(nameof(DairyFormMinSelectedItem));
            }
        }

        public double DairyFormMaxSelectedItem
        {
            get => dairyFormMaxSelectedItem;
            set
            {
                dairyFormMaxSelectedItem = DairyFormFilter?.CheckAndSetFilterReturnSelectedMaxValue(value) ?? value;
                OnPropertyChanged(nameof(DairyFormMaxSelectedItem));
            }
        }

        /// <summary>
        /// Keyed on "DairyForm". As with the other traits, the item joins the "Conformation" group
        /// in Filter.FilterItems.
        /// </summary>
        public void PopDairyFormFilter()
        {
            if (!Filter.FilterItems.Contains(Filter.FilterItems.Where(c => c.Name == "DairyForm").FirstOrDefault()))
            {
                //Pop Values
                DairyFormFilter.DisplayName = TranslationHelper.Translate("DairyForm");
                DairyFormFilter.Name = "DairyForm";
                DairyFormFilter.MappingName = "DairyForm";
                DairyFormFilter.MinimumDoubleValue = DairyFormMinMax.MinValue;
                DairyFormFilter.MaximumDoubleValue = DairyFormMinMax.MaxValue;
                DairyFormFilter.SelectedMinItem = DairyFormMinMax.MinValue;
                DairyFormFilter.SelectedMaxItem = DairyFormMinMax.MaxValue;
                DairyFormFilter.FilterOptionGroup = "Conformation";

                //Add to Filter
                Filter.FilterItems.Add(DairyFormFilter);
                // Raised after Add, so a binding that re-reads DairyFormFilter sees an item that
                // is already in the list.
                OnPropertyChanged(nameof(DairyFormFilter));

                //Pop Selected Values
                PopDairyFormFilterValues();
            }
            else
            {
                // After this, DairyFormFilter is the stored list item itself. The selected values
                // copied next come from what the filter already holds, not from DairyFormMinMax.
                DairyFormFilter = Filter.FilterItems.Where(c => c.Name == "DairyForm").FirstOrDefault() as SelectMinMaxFilterItem;
                OnPropertyChanged(nameof(DairyFormFilter));

                //Pop Selected Values
                PopDairyFormFilterValues();
            }
        }
        private void PopDairyFormFilterValues()
        {
            DairyFormMinSelectedItem = DairyFormFilter.SelectedMinItem;
            DairyFormMaxSelectedItem = DairyFormFilter.SelectedMaxItem;
        }
        #endregion

        //RUMP ANGLE FILTER------------------------->
        #region Rump Angle Filter
        public bool IsRumpAngleFilterVisible
        {
            get => isRumpAngleFilterVisible;
            set
            {
                // Stores and announces the flag only. It has no effect on RumpAngleFilter or the
                // filter list.
                isRumpAngleFilterVisible = value;
                OnPropertyChanged(nameof(IsRumpAngleFilterVisible));
            }
        }

        /// <summary>
        /// Bounds for rump angle, stored and announced like the other traits' bounds.
        /// </summary>
        public BullTraitMinMax RumpAngleMinMax
        {
            get => rumpAngleMinMax;
            set
            {
                rumpAngleMinMax = value;
                OnPropertyChanged(nameof(RumpAngleMinMax));
            }
        }

        /// <summary>
        /// Rump angle filter item. RumpAngleMinSelectedItem passes assigned values through it
        /// whenever it is non-null.
        /// </summary>
        public SelectMinMaxFilterItem RumpAngleFilter
        {
            get => rumpAngleFilter;
            set
            {
                rumpAngleFilter = value;
                OnPropertyChanged(nameof(RumpAngleFilter));
            }
        }

        public double RumpAngleMinSelectedItem
        {
            get => rumpAngleMinSelectedItem;
            set
            {
                // As with the other traits, the stored minimum is the filter item's returned value
                // when RumpAngleFilter is set, and the raw input otherwise.
                rumpAngleMinSelectedItem = RumpAngleFilter?.CheckAndSetFilterReturnSelectedMinValue(value) ?? value;
                OnPropertyChanged(nameof(RumpAngleMinSelectedItem));
            }
        }
        #endregion
    }
}
