// Stand-in for the vendor data grid (Syncfusion.SfDataGrid.XForms): cell renderers and the numeric
// cell editor. A renderer here only prepares the editor view for the cell being edited.
using System.Collections.Generic;
using Syncfusion.SfDataGrid.XForms.Renderers;

namespace Syncfusion.SfDataGrid.XForms
{
    /// <summary>The editor of a numeric cell.</summary>
    public class SfNumericTextBoxExt : Syncfusion.SfNumericTextBox.XForms.SfNumericTextBox
    {
    }

    /// <summary>The cell being edited: its row and column.</summary>
    public class DataColumnBase
    {
        internal DataColumnBase(object rowData, GridColumn gridColumn)
        {
            RowData = rowData;
            GridColumn = gridColumn;
        }

        public object RowData { get; }

        public GridColumn GridColumn { get; }
    }

    public class GridCellRendererCollection : Dictionary<string, GridCellRendererBase>
    {
    }
}

namespace Syncfusion.SfDataGrid.XForms.Renderers
{
    public abstract class GridCellRendererBase
    {
    }

    public class GridCellNumericRenderer : GridCellRendererBase
    {
        /// <summary>Puts the cell's current value into the editor.</summary>
        public virtual void OnInitializeEditView(DataColumnBase dataColumn, SfNumericTextBoxExt view)
        {
            view.Value = dataColumn.RowData?.GetType().GetProperty(dataColumn.GridColumn.MappingName)?.GetValue(dataColumn.RowData);
        }
    }
}
