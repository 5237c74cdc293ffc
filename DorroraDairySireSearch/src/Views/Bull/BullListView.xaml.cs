/*
 * Shows a list of bulls in two Syncfusion data grids, one for the conventional tab and one for the
 * sexed tab. It builds each grid's columns and bottom summary row from the view model's active
 * filters. The constructor wires the buttons to commands, styles both grids and shows the
 * conventional tab first. OnAppearing and OnTabTapped both go through DoOnAppearingThings, which
 * resets the tab labels, makes a fresh summary row, sets the kebab button's visibility and calls
 * PopDataGrid when a rebuild is asked for. Every step picks its grid from vm.selectedTabView, so
 * that value must already name the tab being shown.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Dorrora.DairySireSearch.Helpers;
using Dorrora.DairySireSearch.Models.Filters;
using Dorrora.DairySireSearch.ViewModels.Bull;
using Dorrora.DairySireSearch.ViewModels.Controls;
using Syncfusion.Data;
using Syncfusion.SfDataGrid.XForms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Device = Xamarin.Forms.Device;

namespace Dorrora.DairySireSearch.Views.Bull
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BullListView : ContentPage
    {
        /// <summary>
        /// Summary row at the bottom of the conventional grid. DoOnAppearingThings replaces it with
        /// a new instance, and PopDataGridColumnsConventional fills it and attaches it to the grid.
        /// </summary>
        private GridTableSummaryRow summaryRowConventional;
        /// <summary>
        /// Summary row at the bottom of the sexed grid. DoOnAppearingThings replaces it with a new
        /// instance whenever the sexed tab is current.
        /// </summary>
        private GridTableSummaryRow summaryRowSexed;
        private bool isExporting = false;
        /// <summary>
        /// Set once in the constructor by casting BindingContext with as, so a context of any other
        /// type leaves it null.
        /// </summary>
        private BullListViewModel vm;
        /// <summary>
        /// Counts the tab switches in OnTabTapped that forced a grid rebuild. It is never reset, so
        /// only the first real switch rebuilds.
        /// </summary>
        private int popDataGridCount;
        private bool isMultiSelectActive = false;

        public BullListView()
        {
            this.popDataGridCount = 0;
            NavigationPage.SetHasNavigationBar(this, false);
            NavigationPage.SetHasBackButton(this, false);
            // Must run before anything below touches the grids, buttons or layouts, because
            // loading the XAML creates those named elements.
            this.InitializeComponent();
            ((GridTemplateColumn)sfGridConventional.Columns[0]).CellTemplate = LoadDataTemplate();
            ((GridTemplateColumn)sfGridSexed.Columns[0]).CellTemplate = LoadDataTemplate();

            sfGridConventional.GridStyle = new AlternateRowsGridStyle();
            sfGridSexed.GridStyle = new AlternateRowsGridStyle();

            // Both grids get their own selection controller, built with the same highlight colour,
            // so selected rows look the same on either tab.
            sfGridConventional.SelectionController = new CustomSelectionController(sfGridConventional, Dorrora.Style.Forms.DorroraColors.Highlight);
            sfGridSexed.SelectionController = new CustomSelectionController(sfGridSexed, Dorrora.Style.Forms.DorroraColors.Highlight);

            vm = BindingContext as BullListViewModel;
            kebabButton.IsVisible = true;

            // Bind table view button commands
            btnExportAllExcel.Command = new Xamarin.Forms.Command(() => this.ExportAllTraits(true));
            // The bool picks the export format: true for the Excel buttons and false for the CSV
            // buttons, for both the all-traits and the selected-traits exports.
            btnExportAllCSV.Command = new Xamarin.Forms.Command(() => this.ExportAllTraits(false));
            btnExportSelectedExcel.Command = new Xamarin.Forms.Command(() => this.ExportSelectedTraits(true));
            btnExportSelectedCSV.Command = new Xamarin.Forms.Command(() => this.ExportSelectedTraits(false));
            btnExportGeneticSummary.Command = new Xamarin.Forms.Command(ExportGeneticSummary);
            btnExportBullList.Command = new Xamarin.Forms.Command(ExportBullList);
            btnExportBullDetail.Command = new Xamarin.Forms.Command(ExportBullDetails);
            btnCreateProposal.Command = new Xamarin.Forms.Command(OnCreateProposalClicked);

            // Bind top-level button commands
            btnConventionalTab.Command = new Xamarin.Forms.Command<object>((param) => OnTabTapped(param.ToString()));
            // Both tab buttons share OnTabTapped, which turns the command parameter into a string
            // and compares it with "0" and "1".
            btnSexedTab.Command = new Xamarin.Forms.Command<object>((param) => OnTabTapped(param.ToString()));
            // The page starts on the conventional tab, with its underline and its grid shown and
            // the sexed ones hidden.
            boxViewConventionalTab.IsVisible = true;
            boxViewSexedTab.IsVisible = false;
            stackLayoutConventional.IsVisible = true;
            stackLayoutSexed.IsVisible = false;

            btnBack.Command = new Xamarin.Forms.Command(OnBack_Clicked);
            btnMultiSelect.Command = new Xamarin.Forms.Command(MultiSelectClickedCommand);
            btnMultiSelectAndroidIOS.Command = new Xamarin.Forms.Command(MultiSelectClickedCommand);
            btnCancel.Command = new Xamarin.Forms.Command(OnBack_Clicked);
            btnFavorite.Command = new Xamarin.Forms.Command(OnFavorite_Clicked);

            // Starting summary rows. DoOnAppearingThings swaps in a new row for the current tab
            // before any rebuild fills one.
            summaryRowConventional = new GridTableSummaryRow();
            summaryRowConventional.ShowSummaryInRow = false;
            summaryRowConventional.Position = Syncfusion.SfDataGrid.XForms.Position.Bottom;

            summaryRowSexed = new GridTableSummaryRow();
            summaryRowSexed.ShowSummaryInRow = false;
            summaryRowSexed.Position = Syncfusion.SfDataGrid.XForms.Position.Bottom;

            sfGridSexed.SelectedItems = new ObservableCollection<object>();

            // On UWP the page shows its own multi-select button and a 60-unit row with cancel and
            // select-all. OnAppearing hides cancel and select-all again each time the page
            // appears.
            if (Device.RuntimePlatform == "UWP")
            {
                btnMultiSelect.IsVisible = true;
                btnMultiSelectAndroidIOS.IsVisible = false;
                rowSelectBulls.Height = new GridLength(60);
                btnCancel.IsVisible = true;
                btnSelectAll.IsVisible = true;
            }
            else
            {
                btnMultiSelect.IsVisible = false;
                btnMultiSelectAndroidIOS.IsVisible = true;
            }
        }

        /// <summary>
        /// p is "0" for conventional and "1" for sexed. Any other value changes no visibility and
        /// leaves selectedTabView as it was, but the page is still refreshed below.
        /// </summary>
        public void OnTabTapped(string p)
        {
            // Kept from before the change so the check below can tell a real switch from a tap on
            // the tab already shown.
            var previousTab = vm.selectedTabView;
            if (p == "0")
            {
                boxViewConventionalTab.IsVisible = true;
                boxViewSexedTab.IsVisible = false;
                stackLayoutConventional.IsVisible = true;
                stackLayoutSexed.IsVisible = false;
                vm.selectedTabView = 0;
            }
            else if (p == "1")
            {
                boxViewConventionalTab.IsVisible = false;
                boxViewSexedTab.IsVisible = true;
                stackLayoutConventional.IsVisible = false;
                stackLayoutSexed.IsVisible = true;
                vm.selectedTabView = 1;
            }

            // The first tap that switches tabs forces the grid to be built for the newly shown tab,
            // and other taps only refresh its layout. The counter is never reset, so this happens
            // once per page instance and not once per tab.
            if (popDataGridCount < 1 && vm.selectedTabView != previousTab)
            {
                DoOnAppearingThings(true, true);
                popDataGridCount++;
            }
            else
            {
                // Refreshes the labels, the summary row and the kebab button without rebuilding
                // columns, because the second argument defaults to false. For example, tapping "1"
                // then "0" rebuilds only on the first tap.
                DoOnAppearingThings(true);
            }
        }

        /// <summary>
        /// Waits for the unread-news check on the hamburger menu's view model before the base class
        /// handles appearing.
        /// </summary>
        protected override async void OnAppearing()
        {
            await (hamburgerMenu.BindingContext as DorroraHamburgerMenuButtonViewModel).CheckIfUnreadNewsItemsExist();

            base.OnAppearing();

            // The action menu, select-all and cancel are hidden each time the page appears, so it
            // always opens in its plain state.
            bullListViewModel.IsActionMenuVisible = false;
            btnSelectAll.IsVisible = false;
            btnCancel.IsVisible = false;

            // The company check decides whether the tabs are shown. The view model's flag decides
            // whether the columns are rebuilt.
            if (IsDorroraTheOnlyCompany())
            {
                DoOnAppearingThings(true, vm.DoesDataGridNeedToBePopulated);
            }
            else
            {
                DoOnAppearingThings(false, vm.DoesDataGridNeedToBePopulated);
            }
        }

        /// <summary>
        /// Both parameters have defaults so OnTabTapped can pass only the first. An
        /// InvalidOperationException in any step stops the remaining steps and is ignored.
        /// </summary>
        private void DoOnAppearingThings(bool isDorroraTheOnlyCompany = true, bool doesDataGridNeedToBePopulated = false)
        {
            try
            {
                #region Non-Dorrora Import formatting
                // When data from other companies is present, the conventional label is blanked,
                // the sexed label and both underlines are hidden, and both tabs are disabled.
                if (!isDorroraTheOnlyCompany)
                {
                    lblConventionTab.Text = string.Empty;
                    boxViewSexedTab.IsVisible = false;
                    boxViewConventionalTab.IsVisible = false;
                    lblSexedTab.IsVisible = false;
                    cvConventionalTab.IsEnabled = false;
                    cvSexedTab.IsEnabled = false;
                }
                else
                {
                    lblConventionTab.Text = TranslationHelper.Translate("Conventional");
                    lblSexedTab.IsVisible = true;
                    cvConventionalTab.IsEnabled = true;
                    cvSexedTab.IsEnabled = true;
                }
                
                // A new summary row is created each time the page appears. A rebuild of the grid
                // fills it and puts it in place of the row that is attached.
                if (vm.selectedTabView == 1)
                {
                    summaryRowSexed = new GridTableSummaryRow();
                    summaryRowSexed.ShowSummaryInRow = false;
                    summaryRowSexed.Position = Syncfusion.SfDataGrid.XForms.Position.Bottom;
                    // The kebab button is hidden when the sexed list is empty.
                    if (vm.DisplayBullsSexed.Count == 0)
                    {
                        kebabButton.IsVisible = false;
                    }
                    else
                    {
                        kebabButton.IsVisible = true;
                    }
                }
                else
                {
                    summaryRowConventional = new GridTableSummaryRow();
                    summaryRowConventional.ShowSummaryInRow = false;
                    summaryRowConventional.Position = Syncfusion.SfDataGrid.XForms.Position.Bottom;
                    // On Android an empty conventional list still shows the kebab button.
                    // Elsewhere it is hidden only when vm.Bulls has zero items; a null vm.Bulls
                    // makes ?.Count == 0 false, so the button stays visible.
                    if ((Device.RuntimePlatform == Device.Android) && (vm.DisplayBullsConventional.Count == 0))
                    {
                        kebabButton.IsVisible = true;
                    }
                    else if (vm.Bulls?.Count == 0)
                    {
                        kebabButton.IsVisible = false;
                    }
                    else
                    {
                        kebabButton.IsVisible = true;
                    }
                }
                #endregion

                #region Query Row Height / Populate Data Grid 
                // Adjust all row heights for wrapped text
                if (vm.selectedTabView == 1)
                {
                    // Only the grid of the current tab gets the row-height handler here.
                    sfGridSexed.QueryRowHeight += DataGrid_QueryRowHeight;
                }
                else
                {
                    sfGridConventional.QueryRowHeight += DataGrid_QueryRowHeight;
                }

                // If the multi-select label is showing, the page leaves multi-select through the
                // same handler the back and cancel buttons use.
                if (lblMultiSelect.IsVisible)
                {
                    OnBack_Clicked();
                }

                if (doesDataGridNeedToBePopulated)
                {
                    PopDataGrid();
                }
                #endregion
            }
            catch (InvalidOperationException)
            {

            }
        }

        /// <summary>
        /// Gives every row the same height of 80, whatever its content, so wrapped text has room.
        /// </summary>
        private void DataGrid_QueryRowHeight(object sender, QueryRowHeightEventArgs e)
        {
            e.Height = 80;
        }

        /// <summary>
        /// Rebuilds the current tab's grid in order: clear old columns, insert the index column at
        /// position 1, add trait columns from position 2, size the bull column, then refresh.
        /// </summary>
        private void PopDataGrid()
        {
            try
            {
                #region Clear Data Grid if necessary
                if (vm.selectedTabView == 1)
                {
                    // More than one column means an earlier build added columns beyond column 0,
                    // which holds the bull template set in the constructor.
                    if (sfGridSexed.Columns.Count > 1)
                    {
                        ClearColumns();
                    }
                }
                else
                {
                    if (sfGridConventional.Columns.Count > 1)
                    {
                        ClearColumns();
                    }
                }
                #endregion

                #region Index Column - Start
                // A text search gets no index column. Otherwise the header is the translated code
                // from GetIndexCode(true).
                if (!bullListViewModel.IsTextSearch)
                {
                    GridTextColumn indexColumn = new GridTextColumn
                    {
                        MappingName = "IndexValue",
                        HeaderText = TranslationHelper.Translate(bullListViewModel.GetIndexCode(true)),
                        HeaderCellTextSize = 9,
                        TextAlignment = Xamarin.Forms.TextAlignment.Center
                    };

                    if (vm.selectedTabView == 1)
                    {
                        // The index column and its summary are added only when the grid has no
                        // IndexValue column, so repeated builds don't duplicate them. The summary
                        // averages the column, and the # pattern shows the result with no decimal
                        // places.
                        if (!sfGridSexed.Columns.Any(c => c.MappingName == "IndexValue"))
                        {
                            sfGridSexed.Columns.Insert(1, indexColumn);

                            var sumColumn = new GridSummaryColumn
                            {
                                Name = indexColumn.HeaderText,
                                MappingName = indexColumn.MappingName,
                                Format = "{Average:#}",
                                SummaryType = SummaryType.Int32Aggregate
                            };
                            summaryRowSexed.SummaryColumns.Add(sumColumn);
                        }
                        else
                        {
                            // When the column already exists only its header is updated, so a
                            // changed index renames it and no second summary column is added.
                            sfGridSexed.Columns["IndexValue"].HeaderText = indexColumn.HeaderText;
                        }
                    }
                    else
                    {
                        if (!sfGridConventional.Columns.Any(c => c.MappingName == "IndexValue"))
                        {
                            sfGridConventional.Columns.Insert(1, indexColumn);

                            var sumColumn = new GridSummaryColumn
                            {
                                Name = indexColumn.HeaderText,
                                MappingName = indexColumn.MappingName,
                                Format = "{Average:#}",
                                SummaryType = SummaryType.Int32Aggregate
                            };
                            summaryRowConventional.SummaryColumns.Add(sumColumn);
                        }
                        else
                        {
                            sfGridConventional.Columns["IndexValue"].HeaderText = indexColumn.HeaderText;
                        }
                    }
                }
                #endregion

                #region Trait Columns
                if (vm.selectedTabView == 1)
                {
                    PopDataGridColumnsSexed();
                }
                else
                {
                    PopDataGridColumnsConventional();
                }
                #endregion

                #region Bull # Column
                // Called after all columns are in place because it works from the number of
                // columns.
                SetBullColumnSizerValueBasedOnNumberOfColumns();

                if (vm.selectedTabView == 1)
                {
                    // Refresh redraws the grid with the new columns and summary row.
                    sfGridSexed.Refresh();
                }
                else
                {
                    sfGridConventional.Refresh();
                }
                #endregion
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Adds one column and one summary for each active filter, except the filters named in the
        /// skip list and the trait already shown as the index column.
        /// </summary>
        private void PopDataGridColumnsConventional()
        {
            IEnumerable<FilterItem> filterItems = bullListViewModel.GetFilterItems().Where(filter => filter.IsFilterActive);

            GridColumn indexColumn = sfGridConventional.Columns[0];
            AddSumamryToShortNameColumn();

            // Position 0 holds the bull template and position 1 holds the index column, so trait
            // columns start at 2. colPos moves only when a column is added, which keeps the trait
            // columns side by side.
            int colPos = 2;
            foreach (FilterItem filterItem in filterItems)
            {
                // Filters with these names never get a trait column.
                if (filterItem.Name == "Company" || filterItem.Name == "Breed" || filterItem.Name == "AvailabilityStatus" || filterItem.Name == "MarketingList" || filterItem.Name == "PolledNotPolled" || filterItem.Name == "Genomic vs. Daughter Proven" || filterItem.Name == "RedRedCarrier" || filterItem.Name == "BetaCasein" || filterItem.Name == "KappaCasein" || filterItem.Name == "VIP" || filterItem.Name == "Index")
                {
                    continue;
                }
                else
                {
                    string startColumn = sfGridConventional.Columns["IndexValue"].HeaderText;
                    // Any "Dollars" is removed from the name on the filter item object itself, not
                    // on a local copy of the string.
                    if (filterItem.Name.Contains("Dollars"))
                        filterItem.Name = filterItem.Name.Replace("Dollars", "");
                    // Replaced by its translation so that it can match the translated index header
                    // in the check below.
                    if (filterItem.MappingName == "ICC")
                        filterItem.MappingName = TranslationHelper.Translate("ICC");
                    // Skips the trait that is already the index column. ICC, JPI, PPR and PTI
                    // match on MappingName, while LifetimeNetMerit, LifetimeCheeseMerit and TPI
                    // match on DisplayName. Net merit and cheese merit also match the fixed
                    // headers "NM" and "CM". For example, an "NM" header with a LifetimeNetMerit
                    // filter removes any such column at colPos instead of adding one.
                    if (filterItem.Name == "ICC" && filterItem.MappingName == sfGridConventional.Columns["IndexValue"].HeaderText ||
                        filterItem.Name == "LifetimeNetMerit" && (filterItem.DisplayName == sfGridConventional.Columns["IndexValue"].HeaderText || "NM" == sfGridConventional.Columns["IndexValue"].HeaderText) ||
                        filterItem.Name == "LifetimeCheeseMerit" && (filterItem.DisplayName == sfGridConventional.Columns["IndexValue"].HeaderText || "CM" == sfGridConventional.Columns["IndexValue"].HeaderText) ||
                        filterItem.Name == "TPI" && filterItem.DisplayName == sfGridConventional.Columns["IndexValue"].HeaderText ||     //IndexName Column=>TraitName
                        filterItem.Name == "JPI" && filterItem.MappingName == sfGridConventional.Columns["IndexValue"].HeaderText ||     //Index Column=>Trait
                        filterItem.Name == "PPR" && filterItem.MappingName == sfGridConventional.Columns["IndexValue"].HeaderText ||     //Index Column=>Trait
                        filterItem.Name == "PTI" && filterItem.MappingName == sfGridConventional.Columns["IndexValue"].HeaderText       //Index Column=>Trait
                        )
                    {
                        CheckAndRemoveColumnIfExistsAtIndexConventional(colPos, filterItem);
                        continue;
                    }
                    else
                    {
                        // The column goes in at colPos and gets its summary, then colPos moves on
                        // for the next trait.
                        AddColumnFilterConventional(filterItem, colPos);
                        AddSummaryToColumnConventional(filterItem);
                        colPos++;
                    }
                }
            }

            // Each rebuild fills the row that DoOnAppearingThings created, so it replaces the one
            // attached before.
            sfGridConventional.TableSummaryRows.Clear();
            sfGridConventional.TableSummaryRows.Add(summaryRowConventional);
        }
    }
}
