/*
 * Adds hidden extra columns to the conventional and sexed bull grids and handles tap and
 * long-press gestures on those grids. Both column methods insert NAABCode, BullKey, LongName and
 * PedigreeLong near the front, append VIP when the selected marketing list shows VIP bulls, and
 * append three price columns for employees or distributors when a Price column already exists. A
 * tap selects a bull through vm.SelectBull. A long press or MultiSelectClickedCommand switches the
 * page into multi-select mode, or leaves it through OnBack_Clicked, depending on the shared
 * isMultiSelectActive flag.
 */
using Dorrora.DairySireSearch.Helpers;
using Dorrora.DairySireSearch.Models;
using Dorrora.DairySireSearch.ViewModels.Bull;
using Syncfusion.SfDataGrid.XForms;
using System;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Dorrora.DairySireSearch.Views.Bull
{
    /// <summary>
    /// This page will display all the bulls in the ListView. The user will be able to select a bull to see it
    /// details.
    /// </summary>
    public partial class BullListView : ContentPage
    {
        #region private methods

        /// <summary>
        /// Create columns for export
        /// </summary>
        private void CreateDefaultColumnsForExportConventional()
        {

            // Every column built here has IsHidden set, so it adds nothing visible and only
            // extends the grid's Columns collection.
            GridTextColumn colNAAB = new GridTextColumn
            {
                MappingName = "NAABCode",
                HeaderText = TranslationHelper.Translate("NAABCode"),
                IsHidden = true,
            };
            // The duplicate check compares translated header text rather than MappingName, so a
            // second call adds nothing again, and any existing column with the same header also
            // blocks the insert.
            if (!sfGridConventional.Columns.Any(c => c.HeaderText == colNAAB.HeaderText))
                sfGridConventional.Columns.Insert(0, colNAAB);

            GridTextColumn colBullKey = new GridTextColumn
            {
                MappingName = "BullKey",
                HeaderText = TranslationHelper.Translate("BullKey"),
                IsHidden = true,
            };
            if (!sfGridConventional.Columns.Any(c => c.HeaderText == colBullKey.HeaderText))
                sfGridConventional.Columns.Insert(1, colBullKey);

            GridTextColumn colPedigreeLong = new GridTextColumn
            {
                MappingName = "PedigreeLong",
                HeaderText = TranslationHelper.Translate("PedigreeLong"),
                IsHidden = true,
            };
            // Index 3 is valid only when the grid holds at least three columns at this point; with
            // an empty grid the two inserts above leave just two columns and this insert throws.
            if (!sfGridConventional.Columns.Any(c => c.HeaderText == colPedigreeLong.HeaderText))
                sfGridConventional.Columns.Insert(3, colPedigreeLong);

            GridTextColumn colLongName = new GridTextColumn
            {
                MappingName = "LongName",
                HeaderText = TranslationHelper.Translate("LongName"),
                IsHidden = true,
            };
            // LongName goes in after PedigreeLong, so the positions shift; starting from columns
            // A,B the steps give N,A,B then N,K,A,B then N,K,A,P,B then N,K,L,A,P,B, leaving
            // PedigreeLong after the first original column.
            if (!sfGridConventional.Columns.Any(c => c.HeaderText == colLongName.HeaderText))
                sfGridConventional.Columns.Insert(2, colLongName);

            // VIP is added only when the binding context is a BullListViewModel whose selected
            // marketing list has DisplayVIPBulls set; a null anywhere in the chain counts as
            // false.
            if (((this.BindingContext as BullListViewModel)?.SelectedMarketingList?.DisplayVIPBulls ?? false))
            {
                GridTextColumn colVIP = new GridTextColumn
                {
                    MappingName = "VIP",
                    HeaderText = TranslationHelper.Translate("VIP"),
                    IsHidden = true
                };

                // Inserting at Columns.Count appends the column at the end.
                if (!sfGridConventional.Columns.Any(c => c.HeaderText == colVIP.HeaderText))
                    sfGridConventional.Columns.Insert(sfGridConventional.Columns.Count, colVIP);
            }

            // Both conditions must hold: the user check and an existing column headed with the
            // translated "Price". Without that column none of the three price columns is added,
            // even for an employee or distributor.
            if (SettingsHelper.IsEitherADorroraEmployeeOrDistributor() && sfGridConventional.Columns.Any(c => c.HeaderText == TranslationHelper.Translate("Price")))
            {

                // The three price columns are appended in turn, so within one call they follow VIP
                // when both blocks run.
                GridTextColumn colConventionalPrice = new GridTextColumn
                {
                    MappingName = "RetailPrice",
                    HeaderText = TranslationHelper.Translate("ConventionalPrice"),
                    IsHidden = true
                };

                if (!sfGridConventional.Columns.Any(c => c.HeaderText == colConventionalPrice.HeaderText))
                    sfGridConventional.Columns.Insert(sfGridConventional.Columns.Count, colConventionalPrice);


                GridTextColumn col501Price = new GridTextColumn
                {
                    MappingName = "RetailPrice501",
                    HeaderText = TranslationHelper.Translate("Price501"),
                    IsHidden = true
                };

                if (!sfGridConventional.Columns.Any(c => c.HeaderText == col501Price.HeaderText))
                    sfGridConventional.Columns.Insert(sfGridConventional.Columns.Count, col501Price);

                GridTextColumn col601Price = new GridTextColumn
                {
                    MappingName = "RetailPrice601",
                    HeaderText = TranslationHelper.Translate("Price601"),
                    IsHidden = true,
                };

                if (!sfGridConventional.Columns.Any(c => c.HeaderText == col601Price.HeaderText))
                    sfGridConventional.Columns.Insert(sfGridConventional.Columns.Count, col601Price);
            }
        }

        /// <summary>
        /// Create columns for export
        /// </summary>
        private void CreateDefaultColumnsForExportSexed()
        {

            // Mirrors CreateDefaultColumnsForExportConventional step for step on sfGridSexed, with
            // the same positions, header checks and conditions, so the two grids get the same
            // extra columns only while both methods are kept in step.
            GridTextColumn colNAAB = new GridTextColumn
            {
                MappingName = "NAABCode",
                HeaderText = TranslationHelper.Translate("NAABCode"),
                IsHidden = true,
            };
            if (!sfGridSexed.Columns.Any(c => c.HeaderText == colNAAB.HeaderText))
                sfGridSexed.Columns.Insert(0, colNAAB);

            GridTextColumn colBullKey = new GridTextColumn
            {
                MappingName = "BullKey",
                HeaderText = TranslationHelper.Translate("BullKey"),
                IsHidden = true,
            };
            if (!sfGridSexed.Columns.Any(c => c.HeaderText == colBullKey.HeaderText))
                sfGridSexed.Columns.Insert(1, colBullKey);

            GridTextColumn colPedigreeLong = new GridTextColumn
            {
                MappingName = "PedigreeLong",
                HeaderText = TranslationHelper.Translate("PedigreeLong"),
                IsHidden = true,
            };
            // Same precondition as the conventional grid: index 3 needs at least three columns
            // present, otherwise the insert throws.
            if (!sfGridSexed.Columns.Any(c => c.HeaderText == colPedigreeLong.HeaderText))
                sfGridSexed.Columns.Insert(3, colPedigreeLong);

            GridTextColumn colLongName = new GridTextColumn
            {
                MappingName = "LongName",
                HeaderText = TranslationHelper.Translate("LongName"),
                IsHidden = true,
            };
            if (!sfGridSexed.Columns.Any(c => c.HeaderText == colLongName.HeaderText))
                sfGridSexed.Columns.Insert(2, colLongName);

            if (((this.BindingContext as BullListViewModel)?.SelectedMarketingList?.DisplayVIPBulls ?? false))
            {
                GridTextColumn colVIP = new GridTextColumn
                {
                    MappingName = "VIP",
                    HeaderText = TranslationHelper.Translate("VIP"),
                    IsHidden = true
                };

                if (!sfGridSexed.Columns.Any(c => c.HeaderText == colVIP.HeaderText))
                    sfGridSexed.Columns.Insert(sfGridSexed.Columns.Count, colVIP);
            }


            // As in the conventional method, the price columns depend on the user check and on an
            // existing translated "Price" column.
            if (SettingsHelper.IsEitherADorroraEmployeeOrDistributor() && sfGridSexed.Columns.Any(c => c.HeaderText == TranslationHelper.Translate("Price")))
            {

                GridTextColumn colConventionalPrice = new GridTextColumn
                {
                    MappingName = "RetailPrice",
                    HeaderText = TranslationHelper.Translate("ConventionalPrice"),
                    IsHidden = true
                };

                if (!sfGridSexed.Columns.Any(c => c.HeaderText == colConventionalPrice.HeaderText))
                    sfGridSexed.Columns.Insert(sfGridSexed.Columns.Count, colConventionalPrice);


                GridTextColumn col501Price = new GridTextColumn
                {
                    MappingName = "RetailPrice501",
                    HeaderText = TranslationHelper.Translate("Price501"),
                    IsHidden = true
                };

                if (!sfGridSexed.Columns.Any(c => c.HeaderText == col501Price.HeaderText))
                    sfGridSexed.Columns.Insert(sfGridSexed.Columns.Count, col501Price);

                GridTextColumn col601Price = new GridTextColumn
                {
                    MappingName = "RetailPrice601",
                    HeaderText = TranslationHelper.Translate("Price601"),
                    IsHidden = true,
                };

                if (!sfGridSexed.Columns.Any(c => c.HeaderText == col601Price.HeaderText))
                    sfGridSexed.Columns.Insert(sfGridSexed.Columns.Count, col601Price);
            }
        }
        #endregion

        #region events

        /// <summary>
        /// Fired when a row of the grid is tapped.
        /// Selects the bull of the tapped row, or refreshes the grid when no row data is present.
        /// </summary>
        /// <param name="sender">The object (command).</param>
        /// <param name="e">Event</param>
        private void sfGridConventional_GridTapped(object sender, GridTappedEventArgs e)
        {
            // Any exception thrown in this handler is caught and ignored, so a failed selection
            // leaves the page as it was and reports nothing.
            try
            {
                if (e.RowData != null)
                {
                    // If RowData is not a BullListDisplayModel, the `as` cast yields null, the
                    // next line throws, and the empty catch absorbs it.
                    var something = e.RowData as BullListDisplayModel;
                    // The bull is identified to the view model by breed, country and registration
                    // number together.
                    vm.SelectBull(something.Breed, something.Country, something.RegistrationNumber);
                }
                else
                {
                    // When the tap carries no row data, the grid is redrawn instead of selecting
                    // anything.
                    sfGridConventional.Refresh();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Toggle the multi select mode of the grid.
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArgs</param>
        private void sfGridConventional_GridLongPressed(object sender, GridLongPressedEventArgs e)
        {
            //if mulitselect is active, deactive it.
            if (isMultiSelectActive)
            {
                isMultiSelectActive = false;
                // Leaving multi-select clears the flag first and hands the rest of restoring the
                // page to OnBack_Clicked.
                OnBack_Clicked();
            }
            else
            {
                // Removing the tap handler stops taps from opening a single bull while rows are
                // being picked. It stays detached until something subscribes it again.
                sfGridConventional.GridTapped -= sfGridConventional_GridTapped;
                btnSelectAll.IsVisible = true;
                btnMultiSelect.IsVisible = false;
                // The multi-select buttons are hidden because the same gesture, or the cancel
                // button, now ends the mode.
                btnMultiSelectAndroidIOS.IsVisible = false;

                //deactivate lblNumberResualts and activate lblMultiSelect
                lblNumberResultsConventional.IsVisible = false;
                lblMultiSelect.IsVisible = true;
                btnFavorite.IsVisible = true;

                //deactivate tabs
                this.SetTabIsEnabled();


                btnSelectAll.Text = TranslationHelper.Translate("SelectAll");
                btnCancel.IsVisible = true;
                // Multiple selection lets the grid hold several selected rows for the select-all
                // and favorite buttons shown above.
                sfGridConventional.SelectionMode = Syncfusion.SfDataGrid.XForms.SelectionMode.Multiple;

                // Filtering is turned off and the filter panel hidden while rows are being
                // selected.
                vm.CanFilter = false;
                vm.IsFiltersVisible = false;

                // The flag is set last; both long-press handlers and MultiSelectClickedCommand
                // read it to decide whether to enter or leave the mode.
                isMultiSelectActive = true;
            }
        }

        /// <summary>
        /// Fired when a row of the grid is tapped.
        /// Selects the bull of the tapped row, or refreshes the grid when no row data is present.
        /// </summary>
        /// <param name="sender">The object (command).</param>
        /// <param name="e">Event</param>
        private void sfGridSexed_GridTapped(object sender, GridTappedEventArgs e)
        {
            try
            {
                if (e.RowData != null)
                {
                    // Same cast and selection path as the conventional tap handler; a failed cast
                    // ends in the empty catch.
                    var something = e.RowData as BullListDisplayModel;
                    vm.SelectBull(something.Breed, something.Country, something.RegistrationNumber);
                }
                else {
                    // When no row data is present, the sexed grid is only redrawn.
                    sfGridSexed.Refresh();
                }
            }
            catch (Exception)
            {
            }
        }


        /// <summary>
        /// Toggle the multi select mode of the grid.
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArgs</param>
        private void sfGridSexed_GridLongPressed(object sender, GridLongPressedEventArgs e)
        {
            //if mulitselect is active, deactive it.
            if (isMultiSelectActive)
            {
                // Leaving multi-select clears the flag and relies on OnBack_Clicked to restore the
                // page.
                isMultiSelectActive = false;
                OnBack_Clicked();
            }
            else
            {
                // Detaching the tap handler keeps taps in multi-select mode from opening a single
                // bull.
                sfGridSexed.GridTapped -= sfGridSexed_GridTapped;
                btnSelectAll.IsVisible = true;
                btnMultiSelect.IsVisible = false;
                btnMultiSelectAndroidIOS.IsVisible = false;

                //deactivate lblNumberResualts and activate lblMultiSelect
                lblNumberResultsSexed.IsVisible = false;
                lblMultiSelect.IsVisible = true;
                btnFavorite.IsVisible = true;


                //deactivate tabs
                this.SetTabIsEnabled();


                btnSelectAll.Text = TranslationHelper.Translate("SelectAll");
                btnCancel.IsVisible = true;
                // Only the sexed grid switches to multiple selection; the conventional grid keeps
                // its current mode.
                sfGridSexed.SelectionMode = Syncfusion.SfDataGrid.XForms.SelectionMode.Multiple;

                vm.CanFilter = false;
                vm.IsFiltersVisible = false;

                isMultiSelectActive = true;
            }
        }


        /// <summary>
        /// Activate the multiSelectMode
        /// </summary>
        private void MultiSelectClickedCommand()
        {
            //if mulitselect is active, deactive it.
            if (isMultiSelectActive)
            {
                isMultiSelectActive = false;
                OnBack_Clicked();
            }
            else
            {
                // A selectedTabView of 1 selects the sexed grid; any other value, including 0,
                // acts on the conventional grid. Only the chosen grid loses its tap handler and
                // count label and gets multiple selection.
                if (vm.selectedTabView == 1)
                {
                    sfGridSexed.GridTapped -= sfGridSexed_GridTapped;

                    //deactivate lblNumberResualts
                    lblNumberResultsSexed.IsVisible = false;
                    sfGridSexed.SelectionMode = Syncfusion.SfDataGrid.XForms.SelectionMode.Multiple;
                }
                else {
                    sfGridConventional.GridTapped -= sfGridConventional_GridTapped;

                    //deactivate lblNumberResualts
                    lblNumberResultsConventional.IsVisible = false;
                    sfGridConventional.SelectionMode = Syncfusion.SfDataGrid.XForms.SelectionMode.Multiple;
                }


                //deactivate tabs
                this.SetTabIsEnabled();

                // The remaining steps match the long-press handlers, so entering the mode from the
                // button or from a long press leaves the page in the same state.
                btnSelectAll.IsVisible = true;
                btnMultiSelect.IsVisible = false;
                btnMultiSelectAndroidIOS.IsVisible = false;
                lblMultiSelect.IsVisible = true;
                btnFavorite.IsVisible = true;

                btnSelectAll.Text = TranslationHelper.Translate("SelectAll");
                btnCancel.IsVisible = true;

                // Filters are disabled for either grid while the mode is active.
                vm.CanFilter = false;
                vm.IsFiltersVisible = false;

                // Setting the flag here makes the next call of this command, or a long press,
                // leave multi-select mode instead.
                isMultiSelectActive = true;
            }
        }
        #endregion
    }
}
