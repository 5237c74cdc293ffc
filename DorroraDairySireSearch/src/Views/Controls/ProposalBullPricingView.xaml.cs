/*
 * Code-behind for a view holding a pricing grid and two pickers, one for currency and one for
 * semen type. On Android, a change in either picker waits briefly and then refreshes the grid's
 * view. When a cell edit ends in column 1 or 2, a value that parses as a negative number is
 * rejected.
 */
using System;
using System.Threading.Tasks;
using Syncfusion.SfDataGrid.XForms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Dorrora.DairySireSearch.Views.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProposalBullPricingView : ContentView
    {
        public ProposalBullPricingView()
        {
            InitializeComponent();
        }


        // [Android] Refresh the grid so the price is shown automatically when the user changes the currency or semen type
        private async void PckrCurrency_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Device.RuntimePlatform == "Android")
            {
                // Yielding first lets the refresh run after the current selection-changed handler
                // has returned.
                await Task.Delay(1);
                PricingGrid?.View?.Refresh();
            }
        }
        /// <summary>
        /// Works the same way as the currency handler.
        /// </summary>
        private async void PckrSemenType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Device.RuntimePlatform == "Android")
            {
                await Task.Delay(1);
                PricingGrid?.View?.Refresh();
            }
        }


        private void PricingGrid_CurrentCellEndEdit(object sender, GridCurrentCellEndEditEventArgs e)
        {
            // Cells in any other column, and edits with no new value, are never checked.
            if ((e.RowColumnIndex.ColumnIndex == 1 || e.RowColumnIndex.ColumnIndex == 2) && e.NewValue != null)
            {
                // Text that does not parse as a number is let through, and zero is allowed.
                if(Double.TryParse(e.NewValue.ToString(), out double value))
                {
                    if(value < 0)
                    {
                        // For example, -5 cancels the edit, while 0 or 12.5 does not.
                        e.Cancel = true;
                    }
                }
            }
        }
    }
}
