/*
 * Customises numeric cell editing in the Syncfusion data grid: the renderer paints each numeric
 * edit view white before the base renderer initialises it, and DorroraNumericTextBox adds nothing
 * beyond the base numeric text box constructor.
 */
using Syncfusion.SfDataGrid.XForms;
using Syncfusion.SfDataGrid.XForms.Renderers;
using Syncfusion.SfNumericTextBox.XForms;
using System.Drawing;

namespace Dorrora.DairySireSearch.CustomRenderers
{
    public class DorroraGridCellNumericRenderer : GridCellNumericRenderer
    {
        public override void OnInitializeEditView(DataColumnBase dataColumn, SfNumericTextBoxExt view)
        {
            view.BackgroundColor = Color.White;
            base.OnInitializeEditView(dataColumn, view);
        }
    }

    public class DorroraNumericTextBox : SfNumericTextBox
    {
        public DorroraNumericTextBox() : base()
        {
        }
    }
}
