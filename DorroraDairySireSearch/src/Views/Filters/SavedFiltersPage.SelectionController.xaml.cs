/*
 * Nested in SavedFiltersPage, this Syncfusion grid selection controller paints every selected row
 * in a single color passed to its constructor.
 */
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using Syncfusion.SfDataGrid.XForms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Dorrora.DairySireSearch.Views.Filters
{
    public partial class SavedFiltersPage : ContentPage
    {
        public class CustomSelectionController : GridSelectionController
        {
            public CustomSelectionController(SfDataGrid datagrid, Color selectionColor) : base(datagrid)
            {
                SelectionColor = selectionColor;
            }

            /// <summary>
            /// The row index and row data play no part, so every row gets the constructor's color.
            /// </summary>
            public override Color GetSelectionColor(int rowIndex, object rowData)
            {
                return SelectionColor;
            }
        }
    }
}
