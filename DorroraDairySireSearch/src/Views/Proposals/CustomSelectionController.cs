/*
 * Gives Syncfusion grid rows one selection color, set in the constructor and returned for every
 * row regardless of its index or data.
 */
using Syncfusion.SfDataGrid.XForms;
using Xamarin.Forms;

namespace Dorrora.DairySireSearch.Views.Proposals
{
    public class CustomSelectionController : GridSelectionController
    {
        public CustomSelectionController(SfDataGrid datagrid,Color selectionColor) : base(datagrid)
        {
            SelectionColor = selectionColor;
        }

        public override Color GetSelectionColor(int rowIndex, object rowData)
        {
            return SelectionColor;
        }

    }
}
