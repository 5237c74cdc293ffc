/*
 * Code-behind for a page that lists saved filters in a Syncfusion data grid and switches between a
 * browse mode and an edit mode. The only record of which mode is active is
 * removeTemplate.IsHidden. In edit mode, tapping a row deletes that filter; otherwise the tap
 * selects it through the view model. The back and cancel buttons share one handler, which either
 * leaves edit mode or pops the page. While the page is visible, it subscribes the view model to
 * filter-sync completion and removes that subscription when the page disappears.
 */
using FFImageLoading.Forms;
using Dorrora.DairySireSearch.Converters;
using Dorrora.DairySireSearch.Models;
using Dorrora.DairySireSearch.Repository;
using Dorrora.DairySireSearch.ViewModels.Controls;
using Dorrora.DairySireSearch.ViewModels.Filters;
using Dorrora.DairySireSearch.Views.Controls;
using Dorrora.DairySireSearch.Views.Shared;
using Dorrora.Style.Forms;
using Microsoft.AppCenter.Analytics;
using Skyline.Forms;
using Syncfusion.SfDataGrid.XForms;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Dorrora.DairySireSearch.Views.Filters
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SavedFiltersPage : ContentPage
    {
        /// <summary>
        /// Grid style with fixed colours for alternating rows and the header row.
        /// </summary>
        public class AlternateRowsGridStyle : DataGridStyle
        {
            public AlternateRowsGridStyle()
            {
            }

            public override Color GetAlternatingRowBackgroundColor()
            {
                return Color.FromHex("#f9f9f9");
            }

            public override Color GetHeaderBackgroundColor()
            {
                return Color.FromHex("#E1E0E0");
            }
        }
        public SavedFiltersPage()
        {
            /** hide the XF page title bar **/
            NavigationPage.SetHasNavigationBar(this, false);
            NavigationPage.SetHasBackButton(this, false);

            InitializeComponent();

            this.sfGrid.GridStyle = new AlternateRowsGridStyle();

            // Selected rows are drawn in the shared highlight colour.
            this.sfGrid.SelectionController = new CustomSelectionController(this.sfGrid, DorroraColors.Highlight);

            btnBack.Command = new Command(OnBackClickedCommand);
            btnEditList.Command = new Command(OnEditClickCommand);
            // Cancel reuses the back handler: in edit mode removeTemplate is visible, so the
            // handler leaves edit mode instead of navigating away.
            btnCancelEdit.Command = new Command(OnBackClickedCommand);

            btnBack.IsVisible = true;
        }

        private void OnEditClickCommand()
        {
            removeTemplate.IsHidden = false;
            btnCancelEdit.IsVisible = true;
            btnEditList.IsVisible = false;
            btnBack.IsVisible = true;

            // Refresh makes the grid redraw with the remove column now showing.
            sfGrid.Refresh();
        }

        private async void OnBackClickedCommand()
        {
            try
            {
                // A hidden remove column means browse mode, so back leaves the page.
                if (removeTemplate.IsHidden == true)
                    await AppNavigation.PopAsync();

                else if (removeTemplate.IsHidden == false)
                {
                    removeTemplate.IsHidden = true;
                    btnCancelEdit.IsVisible = false;
                    btnEditList.IsVisible = true;
                    btnBack.IsVisible = true;
                }

                // Runs in both branches, so the grid is refreshed even after the pop.
                sfGrid.Refresh();
            }
            catch (Exception e)
            {
                // Exceptions are swallowed here; the base exception is fetched but not used.
                e.GetBaseException();
            }
        }

        protected override async void OnAppearing()
        {
            // The unread-news check is awaited before base.OnAppearing runs.
            await (hamburgerMenu.BindingContext as DorroraHamburgerMenuButtonViewModel).CheckIfUnreadNewsItemsExist();
            base.OnAppearing();
            PopDataGrid();

            if (sfGrid != null)
            {
                // Clears the selection so a row chosen on an earlier visit is not still
                // highlighted on return.
                sfGrid.ClearValue(SfDataGrid.SelectedItemProperty);
            }

            // Paired with the removal in OnDisappearing, so repeated appearances do not stack
            // duplicate handlers.
            Services.AppSyncService.Instance.FiltersSyncComplete += savedFilterViewModel.Instance_SyncComplete;
        }

        protected override void OnDisappearing()
        {
            Services.AppSyncService.Instance.FiltersSyncComplete -= savedFilterViewModel.Instance_SyncComplete;
            base.OnDisappearing();
        }

        void PopDataGrid()
        {
        }

        private async void sfGrid_GridTapped(object sender, GridTappedEventArgs e)
        {
            try
            {
                // A visible remove column means edit mode, so the tap deletes the tapped filter.
                if (!removeTemplate.IsHidden)
                {
                    SavedFilterViewModel vm = savedFilterViewModel;
                    SavedFilter savedFilter = (e.RowData as SavedFilter);

                    Analytics.TrackEvent("SavedFilter_SavedFilterRemoved");
                    await AppRepository.Instance.SavedFilterRepository.RemoveSavedFilter(savedFilter);

                    // The list is reloaded after the removal; if it is now empty, the back handler
                    // runs while still in edit mode and only switches back to browse mode.
                    await vm.LoadData();

                    if (vm.IsNothingInListTextDisplayed)
                    {
                        OnBackClickedCommand();
                    }
                }
                else
                {
                    SavedFilterViewModel vm = savedFilterViewModel;
                    SavedFilter savedFilter = (e.RowData as SavedFilter);

                    // When the tapped row's data is not a SavedFilter, the cast yields null and
                    // the tap is ignored.
                    if (savedFilter != null)
                    {
                        vm.SelectFilter(savedFilter);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors from removal or reloading are swallowed, so the page stays open.
                ex.GetBaseException();
            }
        }
    }
}
