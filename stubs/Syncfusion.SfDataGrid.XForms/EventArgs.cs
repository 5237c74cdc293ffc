// Stand-in for the vendor data grid (Syncfusion.SfDataGrid.XForms): the event data of the grid
// events the app handles.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Syncfusion.GridCommon.ScrollAxis;
using Xamarin.Forms;

namespace Syncfusion.SfDataGrid.XForms
{
    /// <summary>
    /// Each event object carries only what its constructor takes. QueryCellStyleEventArgs has just
    /// the column index, while Syncfusion's also gives the row index and the row data.
    /// GridCurrentCellEndEditEventArgs has no old value, which Syncfusion's has.
    /// </summary>
    public class GridTappedEventArgs : EventArgs
    {
        public GridTappedEventArgs(RowColumnIndex rowColumnIndex, object rowData)
        {
            RowColumnIndex = rowColumnIndex;
            RowData = rowData;
        }

        public RowColumnIndex RowColumnIndex { get; }

        public object RowData { get; }
    }

    public class GridLongPressedEventArgs : GridTappedEventArgs
    {
        public GridLongPressedEventArgs(RowColumnIndex rowColumnIndex, object rowData) : base(rowColumnIndex, rowData)
        {
        }
    }

    public delegate void GridLongPressedEventHandler(object sender, GridLongPressedEventArgs e);

    public class GridCurrentCellDoubleTappedEventArgs : GridTappedEventArgs
    {
        public GridCurrentCellDoubleTappedEventArgs(RowColumnIndex rowColumnIndex, object rowData) : base(rowColumnIndex, rowData)
        {
        }
    }

    public class GridSelectionChangingEventArgs : CancelEventArgs
    {
        public GridSelectionChangingEventArgs(IList<object> addedItems, IList<object> removedItems)
        {
            AddedItems = addedItems;
            RemovedItems = removedItems;
        }

        public IList<object> AddedItems { get; }

        public IList<object> RemovedItems { get; }
    }

    public class GridSelectionChangedEventArgs : EventArgs
    {
        public GridSelectionChangedEventArgs(IList<object> addedItems, IList<object> removedItems)
        {
            AddedItems = addedItems;
            RemovedItems = removedItems;
        }

        public IList<object> AddedItems { get; }

        public IList<object> RemovedItems { get; }
    }

    public class DataGridSortColumnsChangedEventArgs : EventArgs
    {
        public DataGridSortColumnsChangedEventArgs(IList<SortColumnDescription> addedItems, IList<SortColumnDescription> removedItems)
        {
            AddedItems = addedItems;
            RemovedItems = removedItems;
        }

        public IList<SortColumnDescription> AddedItems { get; }

        public IList<SortColumnDescription> RemovedItems { get; }
    }

    public class QueryRowHeightEventArgs : EventArgs
    {
        public QueryRowHeightEventArgs(int rowIndex, double height)
        {
            RowIndex = rowIndex;
            Height = height;
        }

        public int RowIndex { get; }

        public double Height { get; set; }

        public bool Handled { get; set; }
    }

    public class DataGridCellStyle
    {
        public Color BackgroundColor { get; set; } = Color.Default;

        public Color ForegroundColor { get; set; } = Color.Default;
    }

    public class QueryCellStyleEventArgs : EventArgs
    {
        public QueryCellStyleEventArgs(int columnIndex)
        {
            ColumnIndex = columnIndex;
        }

        public int ColumnIndex { get; }

        public DataGridCellStyle Style { get; } = new DataGridCellStyle();

        public bool Handled { get; set; }
    }

    public class GridCurrentCellBeginEditEventArgs : CancelEventArgs
    {
        public GridCurrentCellBeginEditEventArgs(RowColumnIndex rowColumnIndex)
        {
            RowColumnIndex = rowColumnIndex;
        }

        public RowColumnIndex RowColumnIndex { get; }
    }

    public class GridCurrentCellEndEditEventArgs : CancelEventArgs
    {
        public GridCurrentCellEndEditEventArgs(RowColumnIndex rowColumnIndex, object newValue)
        {
            RowColumnIndex = rowColumnIndex;
            NewValue = newValue;
        }

        public RowColumnIndex RowColumnIndex { get; }

        public object NewValue { get; }
    }

    public class ValueChangedEventArgs : EventArgs
    {
        public ValueChangedEventArgs(RowColumnIndex rowColumnIndex, object rowData, object newValue)
        {
            RowColumnIndex = rowColumnIndex;
            RowData = rowData;
            NewValue = newValue;
        }

        public RowColumnIndex RowColumnIndex { get; }

        public object RowData { get; }

        public object NewValue { get; }
    }
}
