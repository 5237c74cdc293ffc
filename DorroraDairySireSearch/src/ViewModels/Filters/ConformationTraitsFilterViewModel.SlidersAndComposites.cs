/*
 * Sets up and binds the range sliders for the conformation trait and composite filters.
 * SetUpRangeSliders makes one new SelectMinMaxFilterItem per trait, reads that trait's bounds from
 * FilterService and starts each selection at the full range. Each Pop method either configures its
 * item and adds it to the shared Filter.FilterItems collection, or swaps in an item already stored
 * there under the same name. It then copies the item's selected min and max back through the
 * view-model setters. Those setters send every new value through the current filter item and store
 * what it returns. SetUpRangeSliders must run before any Pop method, because the first branch of
 * each Pop method writes to the item and reads the bounds it created.
 */
using System;
using System.ComponentModel;
using System.Linq;
using Dorrora.DairySireSearch.Helpers;
using Dorrora.DairySireSearch.Models;
using Dorrora.DairySireSearch.Models.Filters;
using Dorrora.DairySireSearch.Services;
using Skyline.Forms;
using Syncfusion.XForms.Buttons;
using Xamarin.Forms;

namespace Dorrora.DairySireSearch.ViewModels.Filters
{
    public partial class ConformationTraitsFilterViewModel : BasePageViewModel
    {
        /// <summary>
        /// Prepares all the sliders in one pass. For each trait it makes a new empty filter item,
        /// fetches the bounds with FilterService.GetMinMax using a string key, and sets the
        /// selection to the full span. The selected values are written to backing fields, not
        /// properties, so no change notification is raised and the filter item does not check them.
        /// Bindings only see the starting range once a Pop method assigns through the setters.
        /// </summary>
        public void SetUpRangeSliders()
        {
            //PTI
            PTIFilter = new SelectMinMaxFilterItem();
            PTIMinMax = FilterService.GetMinMax("PTI");
            // Writing the field directly skips the setter, so neither OnPropertyChanged nor
            // CheckAndSetFilterReturnSelectedMinValue runs here. Example: if GetMinMax returns
            // MinValue -1.5 and MaxValue 2.5, the two fields hold -1.5 and 2.5 and nothing is
            // excluded.
            pTIMinSelectedItem = PTIMinMax.MinValue;
            pTIMaxSelectedItem = PTIMinMax.MaxValue;

            //PPR
            PPRFilter = new SelectMinMaxFilterItem();
            PPRMinMax = FilterService.GetMinMax("PPR");
            pPRMinSelectedItem = PPRMinMax.MinValue;
            pPRMaxSelectedItem = PPRMinMax.MaxValue;

            //TPI
            TPIFilter = new SelectMinMaxFilterItem();
            TPIMinMax = FilterService.GetMinMax("TPI");
            tPIMinSelectedItem = TPIMinMax.MinValue;
            tPIMaxSelectedItem = TPIMinMax.MaxValue;

            // JPI
            JPIFilter = new SelectMinMaxFilterItem();
            // The bounds come from the "JPI" key whatever the breed; only the label chosen later
            // in PopJPIFilter depends on the breed code.
            JPIMinMax = FilterService.GetMinMax("JPI");
            jPIMinSelectedItem = JPIMinMax.MinValue;
            jPIMaxSelectedItem = JPIMinMax.MaxValue;

            //Udder Composite
            UdderCompositeFilter = new SelectMinMaxFilterItem();
            // "UdderComposite" is also the Name, MappingName and translation key set in
            // PopUdderCompositeFilter. The bounds read here become that item's limits when it is
            // first registered.
            UdderCompositeMinMax = FilterService.GetMinMax("UdderComposite");
            udderCompositeMinSelectedItem = UdderCompositeMinMax.MinValue;
            udderCompositeMaxSelectedItem = UdderCompositeMinMax.MaxValue;

            //Feet and Legs Composite
            FeetAndLegCompositeFilter = new SelectMinMaxFilterItem();
            // The key matches the Name that PopFeetAndLegCompositeFilter searches for in
            // Filter.FilterItems.
            FeetAndLegCompositeMinMax = FilterService.GetMinMax("FeetAndLegComposite");
            feetAndLegCompositeMinSelectedItem = FeetAndLegCompositeMinMax.MinValue;
            feetAndLegCompositeMaxSelectedItem = FeetAndLegCompositeMinMax.MaxValue;

            //Body Size Composite
            BodySizeCompositeFilter = new SelectMinMaxFilterItem();
            // The key matches the Name that PopBodySizeCompositeFilter registers and later looks
            // up.
            BodySizeCompositeMinMax = FilterService.GetMinMax("BodySizeComposite");
            bodySizeCompositeMinSelectedItem = BodySizeCompositeMinMax.MinValue;
            bodySizeCompositeMaxSelectedItem = BodySizeCompositeMinMax.MaxValue;

            PredictedTransmittingAbilityForTypeFilter = new SelectMinMaxFilterItem();
            PredictedTransmittingAbilityForTypeMinMax = FilterService.GetMinMax("PredictedTransmittingAbilityType");
            predictedTransmittingAbilityForTypeMinSelectedItem = PredictedTransmittingAbilityForTypeMinMax.MinValue;
            predictedTransmittingAbilityForTypeMaxSelectedItem = PredictedTransmittingAbilityForTypeMinMax.MaxValue;

            //StatureFilter
            StatureFilter = new SelectMinMaxFilterItem();
            StatureMinMax = FilterService.GetMinMax("Stature");
            statureMinSelectedItem = StatureMinMax.MinValue;
            statureMaxSelectedItem = StatureMinMax.MaxValue;
            
            //StrengthFilter
            StrengthFilter = new SelectMinMaxFilterItem();
            StrengthMinMax = FilterService.GetMinMax("Strength");
            strengthMinSelectedItem = StrengthMinMax.MinValue;
            strengthMaxSelectedItem = StrengthMinMax.MaxValue;

            //BodyDepthFilter
            BodyDepthFilter = new SelectMinMaxFilterItem();
            BodyDepthMinMax = FilterService.GetMinMax("BodyDepth");
            bodyDepthMinSelectedItem = BodyDepthMinMax.MinValue;
            bodyDepthMaxSelectedItem = BodyDepthMinMax.MaxValue;

            //DairyFormFilter
            DairyFormFilter = new SelectMinMaxFilterItem();
            DairyFormMinMax = FilterService.GetMinMax("DairyForm");
            dairyFormMinSelectedItem = DairyFormMinMax.MinValue;
            dairyFormMaxSelectedItem = DairyFormMinMax.MaxValue;

            //RumpAngleFilter
            RumpAngleFilter = new SelectMinMaxFilterItem();
            RumpAngleMinMax = FilterService.GetMinMax("RumpAngle");
            rumpAngleMinSelectedItem = RumpAngleMinMax.MinValue;
            rumpAngleMaxSelectedItem = RumpAngleMinMax.MaxValue;

            //ThurlWidthFilter
            ThurlWidthFilter = new SelectMinMaxFilterItem();
            ThurlWidthMinMax = FilterService.GetMinMax("ThurlWidth");
            thurlWidthMinSelectedItem = ThurlWidthMinMax.MinValue;
            thurlWidthMaxSelectedItem = ThurlWidthMinMax.MaxValue;

            //RearLegsSideViewFilter
            RearLegsSideViewFilter = new SelectMinMaxFilterItem();
            RearLegsSideViewMinMax = FilterService.GetMinMax("RearLegsSideView");
            rearLegsSideViewMinSelectedItem = RearLegsSideViewMinMax.MinValue;
            rearLegsSideViewMaxSelectedItem = RearLegsSideViewMinMax.MaxValue;

            //RearLegsRearViewFilter
            RearLegsRearViewFilter = new SelectMinMaxFilterItem();
            RearLegsRearViewMinMax = FilterService.GetMinMax("RearLegsRearView");
            rearLegsRearViewMinSelectedItem = RearLegsRearViewMinMax.MinValue;
            rearLegsRearViewMaxSelectedItem = RearLegsRearViewMinMax.MaxValue;

            //FootAngleFilter
            FootAngleFilter = new SelectMinMaxFilterItem();
            FootAngleMinMax = FilterService.GetMinMax("FootAngle");
            footAngleMinSelectedItem = FootAngleMinMax.MinValue;
            footAngleMaxSelectedItem = FootAngleMinMax.MaxValue;

            //FeetAndLegsScoreFilter
            FeetAndLegsScoreFilter = new SelectMinMaxFilterItem();
            FeetAndLegsScoreMinMax = FilterService.GetMinMax("FeetAndLegsScore");
            feetAndLegsScoreMinSelectedItem = FeetAndLegsScoreMinMax.MinValue;
            feetAndLegsScoreMaxSelectedItem = FeetAndLegsScoreMinMax.MaxValue;


            //ForeUdderAttachementFilter
            ForeUdderAttachementFilter = new SelectMinMaxFilterItem();
            ForeUdderAttachementMinMax = FilterService.GetMinMax("ForeUdderAttachement");
            ForeUdderAttachementMinSelectedItem = ForeUdderAttachementMinMax.MinValue;
            ForeUdderAttachementMaxSelectedItem = ForeUdderAttachementMinMax.MaxValue;

            //RearUdderHeightFilter
            RearUdderHeightFilter = new SelectMinMaxFilterItem();
            RearUdderHeightMinMax = FilterService.GetMinMax("RearUdderHeight");
            rearUdderHeightMinSelectedItem = RearUdderHeightMinMax.MinValue;
            rearUdderHeightMaxSelectedItem = RearUdderHeightMinMax.MaxValue;

            //RearUdderWidthFilter
            RearUdderWidthFilter = new SelectMinMaxFilterItem();
            RearUdderWidthMinMax = FilterService.GetMinMax("RearUdderWidth");
            rearUdderWidthMinSelectedItem = RearUdderWidthMinMax.MinValue;
            rearUdderWidthMaxSelectedItem = RearUdderWidthMinMax.MaxValue;

            //UdderCleftFilter
            UdderCleftFilter = new SelectMinMaxFilterItem();
            UdderCleftMinMax = FilterService.GetMinMax("UdderCleft");
            udderCleftMinSelectedItem = UdderCleftMinMax.MinValue;
            udderCleftMaxSelectedItem = UdderCleftMinMax.MaxValue;

            //UdderDepthFilter
            UdderDepthFilter = new SelectMinMaxFilterItem();
            UdderDepthMinMax = FilterService.GetMinMax("UdderDepth");
            udderDepthMinSelectedItem = UdderDepthMinMax.MinValue;
            udderDepthMaxSelectedItem = UdderDepthMinMax.MaxValue;

            //FrontTeatPlacementFilter
            FrontTeatPlacementFilter = new SelectMinMaxFilterItem();
            FrontTeatPlacementMinMax = FilterService.GetMinMax("FrontTeatPlacement");
            frontTeatPlacementMinSelectedItem = FrontTeatPlacementMinMax.MinValue;
            frontTeatPlacementMaxSelectedItem = FrontTeatPlacementMinMax.MaxValue;

            //RearTeatPlacementFilter
            RearTeatPlacementFilter = new SelectMinMaxFilterItem();
            RearTeatPlacementMinMax = FilterService.GetMinMax("RearTeatPlacement");
            rearTeatPlacementMinSelectedItem = RearTeatPlacementMinMax.MinValue;
            rearTeatPlacementMaxSelectedItem = RearTeatPlacementMinMax.MaxValue;

            //TeatLengthFilter
            TeatLengthFilter = new SelectMinMaxFilterItem();
            TeatLengthMinMax = FilterService.GetMinMax("TeatLength");
            teatLengthMinSelectedItem = TeatLengthMinMax.MinValue;
            teatLengthMaxSelectedItem = TeatLengthMinMax.MaxValue;

            //RearTeatRearViewFilter
            RearTeatRearViewFilter = new SelectMinMaxFilterItem();
            RearTeatRearViewMinMax = FilterService.GetMinMax("RearTeatRearView");
            rearTeatRearViewMinSelectedItem = RearTeatRearViewMinMax.MinValue;
            rearTeatRearViewMaxSelectedItem = RearTeatRearViewMinMax.MaxValue;

            //RearTeatSideViewFilter
            RearTeatSideViewFilter = new SelectMinMaxFilterItem();
            RearTeatSideViewMinMax = FilterService.GetMinMax("RearTeatSideView");
            rearTeatSideViewMinSelectedItem = RearTeatSideViewMinMax.MinValue;
            rearTeatSideViewMaxSelectedItem = RearTeatSideViewMinMax.MaxValue;

            //MobilityFilter
            MobilityFilter = new SelectMinMaxFilterItem();
            MobilityMinMax = FilterService.GetMinMax("Mobility");
            mobilityMinSelectedItem = MobilityMinMax.MinValue;
            mobilityMaxSelectedItem = MobilityMinMax.MaxValue;

            //Dairy Composite
            DairyCompositeFilter = new SelectMinMaxFilterItem();
            DairyCompositeMinMax = FilterService.GetMinMax("DairyComposite");
            dairyCompositeMinSelectedItem = DairyCompositeMinMax.MinValue;
            dairyCompositeMaxSelectedItem = DairyCompositeMinMax.MaxValue;

            //JerseyUdderIndex
            JerseyUdderIndexFilter = new SelectMinMaxFilterItem();
            // The last trait follows the same steps. Every item made here is unconfigured until
            // its Pop method sets the names, limits and group.
            JerseyUdderIndexMinMax = FilterService.GetMinMax("JerseyUdderIndex");
            jerseyUdderIndexMinSelectedItem = JerseyUdderIndexMinMax.MinValue;
            jerseyUdderIndexMaxSelectedItem = JerseyUdderIndexMinMax.MaxValue;
        }

        #region UdderCompositeFilter
        /// <summary>
        /// True to make the Udder Composite filter visible
        /// </summary>
        public bool IsUdderCompositeFilterVisible
        {
            get => isUdderCompositeFilterVisible;
            set
            {
                isUdderCompositeFilterVisible = value;
                // A new value replaces the old one with no comparison, so setting the same value
                // again still raises a notification.
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The Min and Max for Composite
        /// </summary>
        public BullTraitMinMax UdderCompositeMinMax
        {
            // Holds the bounds from SetUpRangeSliders. PopUdderCompositeFilter reads it when it
            // registers a new item, so it must not be null at that point.
            get => udderCompositeMinMax;
            set
            {
                udderCompositeMinMax = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The Udder Composite filter
        /// </summary>
        public SelectMinMaxFilterItem UdderCompositeFilter
        {
            get => udderCompositeFilter;
            set
            {
                udderCompositeFilter = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or Sets the Selected Item 
        /// </summary> 
        public double UdderCompositeMinSelectedItem
        {
            get => udderCompositeMinSelectedItem;
            set
            {
                // The slider value goes to the filter item, and the value stored is whatever the
                // item returns, so it can differ from what the slider sent. When
                // UdderCompositeFilter is null, ?. yields null and ?? stores the raw value, e.g.
                // 1.5 in gives 1.5 stored.
                udderCompositeMinSelectedItem = UdderCompositeFilter?.CheckAndSetFilterReturnSelectedMinValue(value) ?? value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or Sets the Selected Item 
        /// </summary>
        public double UdderCompositeMaxSelectedItem
        {
            get => udderCompositeMaxSelectedItem;
            set
            {
                // The max works like the min: the filter item decides the stored value, and the
                // raw value is kept only when there is no item.
                udderCompositeMaxSelectedItem = UdderCompositeFilter?.CheckAndSetFilterReturnSelectedMaxValue(value) ?? value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Pops the Filter with the Udder Composite filter information
        /// </summary>
        public void PopUdderCompositeFilter()
        {
            // Searches the shared collection for an item named "UdderComposite". When there is
            // none, FirstOrDefault returns null and Contains(null) is false as long as the
            // collection holds no null entries, so the first branch registers a new item. Only the
            // first match counts, so names must be unique.
            if (!Filter.FilterItems.Contains(Filter.FilterItems.Where(c => c.Name == "UdderComposite").FirstOrDefault()))
            {
                // This branch changes the item made by SetUpRangeSliders, so that method must have
                // run first, or these assignments meet a null item or null bounds. DisplayName is
                // translated, while Name and MappingName stay fixed so the lookup above can find
                // the item.
                UdderCompositeFilter.DisplayName = TranslationHelper.Translate("UdderComposite");
                UdderCompositeFilter.Name = "UdderComposite";
                UdderCompositeFilter.MappingName = "UdderComposite";
                // The allowed span and the selection both start at the full range. Example: bounds
                // of -2 and 3 give a slider from -2 to 3 with both thumbs at the ends.
                UdderCompositeFilter.MinimumDoubleValue = UdderCompositeMinMax.MinValue;
                UdderCompositeFilter.MaximumDoubleValue = UdderCompositeMinMax.MaxValue;
                UdderCompositeFilter.SelectedMinItem = UdderCompositeMinMax.MinValue;
                UdderCompositeFilter.SelectedMaxItem = UdderCompositeMinMax.MaxValue;
                UdderCompositeFilter.FilterOptionGroup = "Conformation";
                // After this the lookup above succeeds, so later calls take the else branch and do
                // not add the item a second time.
                Filter.FilterItems.Add(UdderCompositeFilter);
                // Changing the item's members does not assign the UdderCompositeFilter property,
                // so its setter never raises a notification; this call makes bindings read the
                // item again.
                OnPropertyChanged("UdderCompositeFilter");
                // Copies the item's selection into the view-model properties through their
                // setters, which raise the notifications the sliders listen to.
                PopUdderCompositeFilterValues();
            }
            else
            {
                // Reuses the stored item in place of the new one from SetUpRangeSliders, so a
                // range chosen earlier comes back when the page opens again. The as cast gives
                // null unless the stored item is a SelectMinMaxFilterItem, and the copy that
                // follows needs a real item.
                UdderCompositeFilter = Filter.FilterItems.Where(c => c.Name == "UdderComposite").FirstOrDefault() as SelectMinMaxFilterItem;
                OnPropertyChanged("UdderCompositeFilter");
                // Here the values copied are the earlier selection kept on the stored item, not
                // the full range.
                PopUdderCompositeFilterValues();
            }
        }

        /// <summary>
        /// Pops the Filter Values from the Filter item
        /// </summary>
        private void PopUdderCompositeFilterValues()
        {
            // Goes through the setters, not the fields, so each value is passed to the current
            // item's check method and raises a notification. The min is set before the max, and
            // UdderCompositeFilter must not be null.
            UdderCompositeMinSelectedItem = UdderCompositeFilter.SelectedMinItem;
            UdderCompositeMaxSelectedItem = UdderCompositeFilter.SelectedMaxItem;
        }
        #endregion

        #region FeetAndLegCompositeFilter
        /// <summary>
        /// True to make the Feet and Legs Composite filter visible
        /// </summary>
        public bool IsFeetAndLegCompositeFilterVisible
        {
            get => isFeetAndLegCompositeFilterVisible;
            set
            {
                isFeetAndLegCompositeFilterVisible = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Bounds for the feet and legs composite slider. SetUpRangeSliders fills it, and
        /// PopFeetAndLegCompositeFilter copies it into the item's limits on first registration.
        /// </summary>
        public BullTraitMinMax FeetAndLegCompositeMinMax
        {
            get => feetAndLegCompositeMinMax;
            set
            {
                feetAndLegCompositeMinMax = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The Feet and Legs Composite filter
        /// </summary>
        public SelectMinMaxFilterItem FeetAndLegCompositeFilter
        {
            get => feetAndLegCompositeFilter;
            set
            {
                feetAndLegCompositeFilter = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or Sets the Selected Item 
        /// </summary> 
        public double FeetAndLegCompositeMinSelectedItem
        {
            get => feetAndLegCompositeMinSelectedItem;
            set
            {
                // The stored value is what the filter item returns for the requested one; the
                // value passes through unchanged only while FeetAndLegCompositeFilter is null.
                feetAndLegCompositeMinSelectedItem = FeetAndLegCompositeFilter?.CheckAndSetFilterReturnSelectedMinValue(value) ?? value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or Sets the Selected Item 
        /// </summary>
        public double FeetAndLegCompositeMaxSelectedItem
        {
            get => feetAndLegCompositeMaxSelectedItem;
            set
            {
                // Same rule for the upper thumb: the current filter item has the final say on the
                // stored max.
                feetAndLegCompositeMaxSelectedItem = FeetAndLegCompositeFilter?.CheckAndSetFilterReturnSelectedMaxValue(value) ?? value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Pops the Filter with the Feet and Legs Composite filter information
        /// </summary>
        public void PopFeetAndLegCompositeFilter()
        {
            // The check is false when no item named "FeetAndLegComposite" is stored yet (and the
            // collection has no null entries), so the item is configured and added once.
            if (!Filter.FilterItems.Contains(Filter.FilterItems.Where(c => c.Name == "FeetAndLegComposite").FirstOrDefault()))
            {
                // Needs the item and bounds created by SetUpRangeSliders; only DisplayName is
                // translated, and the fixed Name is what later lookups match.
                FeetAndLegCompositeFilter.DisplayName = TranslationHelper.Translate("FeetAndLegComposite");
                FeetAndLegCompositeFilter.Name = "FeetAndLegComposite";
                FeetAndLegCompositeFilter.MappingName = "FeetAndLegComposite";
                FeetAndLegCompositeFilter.MinimumDoubleValue = FeetAndLegCompositeMinMax.MinValue;
                FeetAndLegCompositeFilter.MaximumDoubleValue = FeetAndLegCompositeMinMax.MaxValue;
                FeetAndLegCompositeFilter.SelectedMinItem = FeetAndLegCompositeMinMax.MinValue;
                FeetAndLegCompositeFilter.SelectedMaxItem = FeetAndLegCompositeMinMax.MaxValue;
                FeetAndLegCompositeFilter.FilterOptionGroup = "Conformation";
                // Once the item is added, the else branch handles every later call, so the
                // collection keeps a single feet and legs composite entry.
                Filter.FilterItems.Add(FeetAndLegCompositeFilter);
                OnPropertyChanged("FeetAndLegCompositeFilter");
                PopFeetAndLegCompositeFilterValues();
            }
            else
            {
                // Takes over the stored item so earlier selections survive. A stored item of
                // another type gives null here, and the copy that follows needs a real item.
                FeetAndLegCompositeFilter = Filter.FilterItems.Where(c => c.Name == "FeetAndLegComposite").FirstOrDefault() as SelectMinMaxFilterItem;
                OnPropertyChanged("FeetAndLegCompositeFilter");
                PopFeetAndLegCompositeFilterValues();
            }
        }

        /// <summary>
        /// Pops the Filter Values from the Filter item
        /// </summary>
        private void PopFeetAndLegCompositeFilterValues()
        {
            // Going through the setters passes each value through the item's check and raises a
            // notification for each thumb, min first.
            FeetAndLegCompositeMinSelectedItem = FeetAndLegCompositeFilter.SelectedMinItem;
            FeetAndLegCompositeMaxSelectedItem = FeetAndLegCompositeFilter.SelectedMaxItem;
        }
        #endregion

        #region BodySizeCompositeFilter
        /// <summary>
        /// True to make the Body Size Composite filter visible
        /// </summary>
        public bool IsBodySizeCompositeFilterVisible
        {
            get => isBodySizeCompositeFilterVisible;
            set
            {
                isBodySizeCompositeFilterVisible = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The Min and Max for Composite
        /// </summary>
        public BullTraitMinMax BodySizeCompositeMinMax
        {
            get => bodySizeCompositeMinMax;
            set
            {
                bodySizeCompositeMinMax = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The Body Size Composite filter
        /// </summary>
        public SelectMinMaxFilterItem BodySizeCompositeFilter
        {
            get => bodySizeCompositeFilter;
            set
            {
                bodySizeCompositeFilter = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or Sets the Selected Item 
        /// </summary> 
        public double BodySizeCompositeMinSelectedItem
        {
            get => bodySizeCompositeMinSelectedItem;
            set
            {
                // Whatever BodySizeCompositeFilter returns for the requested minimum is what gets
                // stored; the raw value is kept only when no item is set.
                bodySizeCompositeMinSelectedItem = BodySizeCompositeFilter?.CheckAndSetFilterReturnSelectedMinValue(value) ?? value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or Sets the Selected Item 
        /// </summary>
        public double BodySizeCompositeMaxSelectedItem
        {
            get => bodySizeCompositeMaxSelectedItem;
            set
            {
                // The maximum works the same way, through the item's max check.
                bodySizeCompositeMaxSelectedItem = BodySizeCompositeFilter?.CheckAndSetFilterReturnSelectedMaxValue(value) ?? value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Pops the Filter with the Body Size Composite filter information
        /// </summary>
        public void PopBodySizeCompositeFilter()
        {
            // With no stored item named "BodySizeComposite", FirstOrDefault gives null, so, as
            // long as the collection has no null entries, the item is built and added.
            if (!Filter.FilterItems.Contains(Filter.FilterItems.Where(c => c.Name == "BodySizeComposite").FirstOrDefault()))
            {
                // Configures the item from SetUpRangeSliders, which must already exist along with
                // BodySizeCompositeMinMax.
                BodySizeCompositeFilter.DisplayName = TranslationHelper.Translate("BodySizeComposite");
                BodySizeCompositeFilter.Name = "BodySizeComposite";
                BodySizeCompositeFilter.MappingName = "BodySizeComposite";
                BodySizeCompositeFilter.MinimumDoubleValue = BodySizeCompositeMinMax.MinValue;
                BodySizeCompositeFilter.MaximumDoubleValue = BodySizeCompositeMinMax.MaxValue;
                BodySizeCompositeFilter.SelectedMinItem = BodySizeCompositeMinMax.MinValue;
                BodySizeCompositeFilter.SelectedMaxItem = BodySizeCompositeMinMax.MaxValue;
                BodySizeCompositeFilter.FilterOptionGroup = "Conformation";
                // Adding the item makes later calls reuse it through the else branch.
                Filter.FilterItems.Add(BodySizeCompositeFilter);
                // An explicit notification is needed because only the item's members changed, not
                // the property's reference.
                OnPropertyChanged("BodySizeCompositeFilter");
                PopBodySizeCompositeFilterValues();
            }
            else
            {
                // Replaces the new item with the stored one so an earlier selected range is shown
                // again; the stored item must be a SelectMinMaxFilterItem.
                BodySizeCompositeFilter = Filter.FilterItems.Where(c => c.Name == "BodySizeComposite").FirstOrDefault() as SelectMinMaxFilterItem;
                OnPropertyChanged("BodySizeCompositeFilter");
                PopBodySizeCompositeFilterValues();
            }
        }

        /// <summary>
        /// Pops the Filter Values from the Filter item
        /// </summary>
        private void PopBodySizeCompositeFilterValues()
        {
            // Copying through the setters keeps the view-model values equal to what the item's
            // checks return and refreshes both thumbs.
            BodySizeCompositeMinSelectedItem = BodySizeCompositeFilter.SelectedMinItem;
            BodySizeCompositeMaxSelectedItem = BodySizeCompositeFilter.SelectedMaxItem;
        }
        #endregion

        
        /// <summary>
        /// The Min and Max for JPI
        /// </summary>
        public BullTraitMinMax JPIMinMax
        {
            // Holds the JPI bounds from SetUpRangeSliders, which PopJPIFilter copies into the item
            // on first registration.
            get => jPIMinMax;
            set
            {
                jPIMinMax = value;
                OnPropertyChanged();
            }
        }
        
        /// <summary>
        /// The JPI filter
        /// </summary>
        public SelectMinMaxFilterItem JPIFilter
        {
            get => jPIFilter;
            set
            {
                jPIFilter = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or Sets the Selected Item 
        /// </summary> 
        public double JPIMinSelectedItem
        {
            get => jPIMinSelectedItem;
            set
            {
                // The JPI item decides the stored minimum; the value is kept unchanged only while
                // JPIFilter is null.
                jPIMinSelectedItem = JPIFilter?.CheckAndSetFilterReturnSelectedMinValue(value) ?? value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or Sets the Selected Item 
        /// </summary>
        public double JPIMaxSelectedItem
        {
            get => jPIMaxSelectedItem;
            set
            {
                // The maximum is stored as the item's max check returns it, or as given when there
                // is no item.
                jPIMaxSelectedItem = JPIFilter?.CheckAndSetFilterReturnSelectedMaxValue(value) ?? value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Pops the Filter with the JPI filter information
        /// </summary>
        public void PopJPIFilter()
        {
            // Looks for a stored item named "JPI"; when there is none, the item from
            // SetUpRangeSliders is configured and added.
            if (!Filter.FilterItems.Contains(Filter.FilterItems.Where(c => c.Name == "JPI").FirstOrDefault()))
            {
                // The label depends on the chosen breed: code "XD" shows the translation of
                // "URPI", and any other code shows "JPI". Name and MappingName stay "JPI" either
                // way, so the lookup above works for every breed. BreedFilterSelection and its
                // Breed must not be null here.
                JPIFilter.DisplayName = BreedFilterSelection.Breed.Code == "XD" ? TranslationHelper.Translate("URPI") : TranslationHelper.Translate("JPI");
                JPIFilter.Name = "JPI";
                JPIFilter.MappingName = "JPI";
                // The limits and the selection start at the full JPI bounds read by
                // SetUpRangeSliders.
                JPIFilter.MinimumDoubleValue = JPIMinMax.MinValue;
                JPIFilter.MaximumDoubleValue = JPIMinMax.MaxValue;
                JPIFilter.SelectedMinItem = JPIMinMax.MinValue;
                JPIFilter.SelectedMaxItem = JPIMinMax.MaxValue;
                JPIFilter.FilterOptionGroup = "Conformation";
                // After registration, later calls go to the else branch, which keeps any label
                // already stored on that item.
                Filter.FilterItems.Add(JPIFilter);
                OnPropertyChanged("JPIFilter");
                PopJPIFilterValues();
            }
            else
            {
                // Reuses the stored JPI item, keeping the earlier selection and its label; a
                // stored item of another type gives null.
                JPIFilter = Filter.FilterItems.Where(c => c.Name == "JPI").FirstOrDefault() as SelectMinMaxFilterItem;
                OnPropertyChanged("JPIFilter");
                PopJPIFilterValues();
            }
        }

        /// <summary>
        /// Pops the Filter Values from the Filter item
        /// </summary>
        private void PopJPIFilterValues()
        {
            // Copies through the setters, so the item checks each value and the view raises a
            // notification for each thumb.
            JPIMinSelectedItem = JPIFilter.SelectedMinItem;
            JPIMaxSelectedItem = JPIFilter.SelectedMaxItem;
        }
        /// <summary>
        /// The Min and Max for TPI
        /// </summary>
        public BullTraitMinMax TPIMinMax
        {
            // Holds the TPI bounds from the "TPI" key, filled by SetUpRangeSliders.
            get => tPIMinMax;
            set
            {
                tPIMinMax = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The TPI filter
        /// </summary>
        public SelectMinMaxFilterItem TPIFilter
        {
            get => tPIFilter;
            set
            {
                tPIFilter = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or Sets the Selected Item 
        /// </summary> 
        public double TPIMinSelectedItem
        {
            get => tPIMinSelectedItem;
            set
            {
                // The TPI item returns the minimum that is stored; when TPIFilter is null, the
                // given value is stored as is.
                tPIMinSelectedItem = TPIFilter?.CheckAndSetFilterReturnSelectedMinValue(value) ?? value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or Sets the Selected Item 
        /// </summary>
        public double TPIMaxSelectedItem
        {
            get => tPIMaxSelectedItem;
            set
            {
                // The stored maximum is what the TPI item returns for the requested value, or the
                // raw value when there is no item.
                tPIMaxSelectedItem = TPIFilter?.CheckAndSetFilterReturnSelectedMaxValue(value) ?? value;
                OnPropertyChanged();
            }
        }
    }
}
