/*
 * Edits a proposal's per-bull semen type, units and price in a data grid, and passes each edit to
 * the page's view model for recalculation. The constructor takes the view model from the binding
 * context set in XAML, then sets up grid styling, selection highlighting and the numeric cell
 * renderer. Grid events route column 1 edits to semen-type recalculation, column 2 edits to units
 * and column 3 edits to price. On Android, picker changes trigger a delayed grid refresh. A side
 * action menu slides in and out, and the view model's visibility flag is set to match.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Syncfusion.Licensing;
using Syncfusion.SfDataGrid.XForms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Dorrora.DairySireSearch.ViewModels.Proposals;
using Skyline.Forms;
using Dorrora.Style.Forms;
using Dorrora.DairySireSearch.Models;
using Dorrora.DairySireSearch.Helpers;
using Dorrora.DairySireSearch.CustomRenderers;

namespace Dorrora.DairySireSearch.Views.Proposals
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProposalPricingView : ContentPage
    {
        /// <summary>
        /// Cast from BindingContext with "as", so it is null if the context is another type, and
        /// every later use would then throw NullReferenceException.
        /// </summary>
        ProposalPricingViewModel vm;

        public ProposalPricingView()
        {
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
            NavigationPage.SetHasBackButton(this, false);

            // This has to follow InitializeComponent, because the binding context declared in XAML
            // is assigned there.
            vm = BindingContext as ProposalPricingViewModel;

            PricingGrid.GridStyle = new PricingGridColor();

            PricingGrid.QueryCellStyle += PricingGrid_QueryCellStyle;



            PricingGrid.SelectionController = new CustomSelectionController(PricingGrid, DorroraColors.Highlight);

            // Replaces the grid's own renderer under the "Numeric" key with the custom one; the
            // old entry is removed first so the key is free for Add.
            PricingGrid.CellRenderers.Remove("Numeric");
            PricingGrid.CellRenderers.Add("Numeric", new DorroraGridCellNumericRenderer());
        }

        protected override async void OnAppearing()
        {
            // Awaited before base.OnAppearing and the average calculation, so both run only after
            // the unread-news check finishes.
            await (hamburgerMenu.BindingContext as ViewModels.Controls.DorroraHamburgerMenuButtonViewModel).CheckIfUnreadNewsItemsExist();

            base.OnAppearing();
            vm.CaclulateAverage();
        }

        private void PricingGrid_CurrentCellBeginEdit(object sender, GridCurrentCellBeginEditEventArgs e)
        {
        }

        private void PricingGrid_ValueChanged(object sender, Syncfusion.SfDataGrid.XForms.ValueChangedEventArgs e)
        {
            // Column 2 holds units and column 3 holds price. The new value is parsed from its
            // string form, so an edit of 12 becomes 12.0 and is sent as ("Units", 12.0, row); text
            // that is not numeric makes double.Parse throw.
            if (e.RowColumnIndex.ColumnIndex == 2 && e.NewValue != null)
            {
                double newUnitValue = double.Parse(e.NewValue.ToString());
                int index = e.RowColumnIndex.RowIndex;
                ProposalBullDisplayModel rowData = e.RowData as ProposalBullDisplayModel;

                Tuple<string, object, ProposalBullDisplayModel> tupleUnit = new Tuple<string, object, ProposalBullDisplayModel>("Units", newUnitValue, rowData);
                vm.EvaluateAndRecalculate(tupleUnit);

            }
            else if (e.RowColumnIndex.ColumnIndex == 3 && e.NewValue != null)
            {
                double newPriceValue = double.Parse(e.NewValue.ToString());
                int index = e.RowColumnIndex.RowIndex;
                ProposalBullDisplayModel rowData = e.RowData as ProposalBullDisplayModel;

                Tuple<string, object, ProposalBullDisplayModel> tuple = new Tuple<string, object, ProposalBullDisplayModel>("Price", newPriceValue, rowData);
                vm.EvaluateAndRecalculate(tuple);

                // Of these edits, only price changes are reported to analytics.
                Microsoft.AppCenter.Analytics.Analytics.TrackEvent("Proposals_PriceChanged");
            }
        }

        private void PricingGrid_CurrentCellEndEdit(object sender, GridCurrentCellEndEditEventArgs e)
        {
            // Column 1 is the semen type, which is sent with its row index rather than its row
            // object.
            if (e.RowColumnIndex.ColumnIndex == 1)
            {
                var newSelectedItem = e.NewValue;
                int rowIndex = e.RowColumnIndex.RowIndex;
                Tuple<string, int> tuple = new Tuple<string, int>(newSelectedItem.ToString(), rowIndex);
                vm.EvaluateAndRecalculateBasedOnSemenType(tuple);
            }
        }


        private async void PckrCurrency_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Device.RuntimePlatform == Device.Android)
            {
                // Uses the same Android workaround as the semen type picker below; the
                // null-conditionals skip the refresh when the grid or its view is not yet set.
                await Task.Delay(1);
                PricingGrid?.View?.Refresh();
            }
        }

        private void PricingGrid_QueryCellStyle(object sender, QueryCellStyleEventArgs e)
        {
            // Changes the style of the units and price cells on QueryCellStyle event
            if (e.ColumnIndex == 3 || e.ColumnIndex == 2)
            {
                e.Style.BackgroundColor = Color.White;
                e.Style.ForegroundColor = Color.Black;
            }
            // Marked handled for every cell, while only the units and price columns get explicit
            // colours.
            e.Handled = true;
        }

        private async void PckrSemenType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Android crashes when picker updates the grid unless you call this
            // https://github.com/SyncfusionExamples/Xamarin.Forms-SfDataGrid/issues/382
            if (Device.RuntimePlatform == Device.Android)
            {
                await Task.Delay(1);
                PricingGrid?.View?.Refresh();
            }

        }

        /// <summary>
        /// Fails if any price is null or zero. Units must be either all positive or all zero/null:
        /// units [5, 0] fail, [0, null] pass and [-1] fails. An empty list passes both checks.
        /// </summary>
        private async Task<bool> CheckIsPricingAnimalsValid()
        {
            var animals = vm.PricingAnimals;

            if (animals.Any(x => x.Price.GetValueOrDefault() == 0))
            {
                await AppNavigation.DisplayAlert(TranslationHelper.Translate("PricingError"), TranslationHelper.Translate("PricingPriceErrorMessage"), TranslationHelper.Translate("Ok"));
                return false;
            }

            if (!animals.All(x => x.Units.GetValueOrDefault() > 0) && !animals.All(x => x.Units.GetValueOrDefault() == 0))
            {
                await AppNavigation.DisplayAlert(TranslationHelper.Translate("PricingError"), TranslationHelper.Translate("PricingUnitsErrorMessage"), TranslationHelper.Translate("Ok"));
                return false;
            }



            return true;
        }

        private void ShowActionMenu_Tapped(object sender, EventArgs e)
        {
            AnimateActionMenuIn();
            vm.IsActionMenuVisible = true;
        }

        private void AnimateActionMenuIn()
        {
            ActionMenuGrid.IsVisible = true;
            // The menu starts one page width to the right and slides to x = 0 over 400 ms.
            ActionMenuGrid.TranslationX = this.Width;
            ActionMenuGrid.TranslateTo(0, 0, 400, Easing.SpringOut);
        }

        public void AnimateActionMenuOut()
        {
            // The slide is started without being awaited, so the next line hides the menu
            // immediately.
            ActionMenuGrid.TranslateTo(this.Width, 0, 400, Easing.SpringOut);
            ActionMenuGrid.IsVisible = false;
        }

        /********************Event Handler********************/

        async void CloseActionMenuTapped(object sender, EventArgs e)
        {
            await Task.Delay(100);
            AnimateActionMenuOut();
            vm.IsActionMenuVisible = false;
        }
    }

    /// <summary>
    /// Colours the current-cell border with the alert colour and selected text with black; the
    /// constructor assigns it to the grid.
    /// </summary>
    public class PricingGridColor : DataGridStyle
    {
        public override Color GetCurrentCellBorderColor()
        {
            return Dorrora.Style.Forms.DorroraColors.Alert;
        }

        public override Color GetSelectionForegroundColor()
        {
            return Dorrora.Style.Forms.DorroraColors.Black;
        }
    }
}
