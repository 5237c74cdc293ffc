// Stand-in for the vendor data grid (Syncfusion.SfDataGrid.XForms): the setting kinds the app and
// its XAML name.
namespace Syncfusion.SfDataGrid.XForms
{
    public enum SelectionMode { None, Single, SingleDeselect, Multiple }

    public enum NavigationMode { Row, Cell }

    public enum ColumnSizer { None, Star, Auto, LastColumnFill, AutoLastColumnFill, SizeToCells, SizeToHeader }

    public enum AutoGenerateColumnsMode { None, ResetAll, RetainOld }

    public enum EditTapAction { OnTap, OnDoubleTap }

    public enum EditorSelectionBehavior { Default, SelectAll }

    public enum VerticalOverScrollMode { Bounce, None }

    public enum GridLinesVisibility { None, Horizontal, Vertical, Both }

    public enum Position { Top, Bottom }
}
