/*
 * Handles the page's back or cancel action as a three-way toggle: leave the page, leave list-edit
 * mode, or leave multi-select mode. The state it reads, removeTemplate.IsHidden and
 * isMultiSelectActive, lives on the partial page class. Whichever branch runs, the grid then gets
 * a fresh selection controller and is refreshed.
 */
using System;
using Xamarin.Forms;
using Dorrora.Style.Forms;
using Skyline.Forms;
using Syncfusion.SfDataGrid.XForms;
using SelectionMode = Syncfusion.SfDataGrid.XForms.SelectionMode;

namespace Dorrora.DairySireSearch.Views.Bull
{
    public partial class BullFavoritesPage : ContentPage
    {
        private async void ToggleSelectionMode(object sender, EventArgs e)
        {
            try
            {
                // With edit mode off (remove template hidden) and multi-select off, there is
                // nothing to cancel, so the page is popped; the controller reset below still runs
                // afterwards.
                if (removeTemplate.IsHidden && !isMultiSelectActive)
                {
                    await AppNavigation.PopAsync();
                }
                else if (!removeTemplate.IsHidden)
                {
                    // Edit mode is checked before multi-select, so if both are on, this branch
                    // ends both, including clearing isMultiSelectActive at the end.
                    kebabButton.IsVisible = true;
                    removeTemplate.IsHidden = true;
                    btnCancelEdit.IsVisible = false;
                    btnEditList.IsVisible = true;
                    // Removing the handler before adding it keeps exactly one tap handler
                    // attached, however often this runs.
                    sfGrid.GridTapped -= sfGrid_GridTapped;
                    sfGrid.GridTapped += sfGrid_GridTapped;
                    sfGrid.SelectionMode = SelectionMode.Single;
                    // Only this branch clears the selected items; the multi-select branch below
                    // switches to Single without clearing them.
                    sfGrid.SelectedItems.Clear();
                    btnSelectAll.IsVisible = false;
                    sfGrid.GridLongPressed += SfGrid_GridLongPressed;

                    // UWP shows btnMultiSelect and every other platform shows the Android/iOS
                    // variant, so exactly one of the two is visible.
                    if (Device.RuntimePlatform == "UWP")
                    {
                        btnMultiSelect.IsVisible = true;
                        btnMultiSelectAndroidIOS.IsVisible = false;
                    }
                    else
                    {
                        btnMultiSelect.IsVisible = false;
                        btnMultiSelectAndroidIOS.IsVisible = true;
                    }
                    btnCancel.IsVisible = false;
                    lblMultiSelect.IsVisible = false;
                    isMultiSelectActive = false;
                }
                else if (isMultiSelectActive)
                {
                    sfGrid.GridTapped -= sfGrid_GridTapped;
                    sfGrid.GridTapped += sfGrid_GridTapped;
                    sfGrid.SelectionMode = SelectionMode.Single;
                    btnSelectAll.IsVisible = false;
                    if (Device.RuntimePlatform == "UWP")
                    {
                        btnMultiSelect.IsVisible = true;
                        btnMultiSelectAndroidIOS.IsVisible = false;
                    }
                    else
                    {
                        btnMultiSelect.IsVisible = false;
                        btnMultiSelectAndroidIOS.IsVisible = true;
                    }
                    btnEditList.IsVisible = true;
                    btnCancel.IsVisible = false;
                    lblMultiSelect.IsVisible = false;
                    isMultiSelectActive = false;
                }
                // A new controller is built on each call, using the highlight color.
                sfGrid.SelectionController = new CustomSelectionController(sfGrid, DorroraColors.Highlight);
                sfGrid.Refresh();
            }
            catch (Exception ex)
            {
                ex.GetBaseException();
            }
        }
    }
}
