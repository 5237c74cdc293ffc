// Stand-in for the vendor grid cell address (Syncfusion.GridCommon.ScrollAxis.RowColumnIndex).
namespace Syncfusion.GridCommon.ScrollAxis
{
    public struct RowColumnIndex
    {
        public RowColumnIndex(int rowIndex, int columnIndex)
        {
            RowIndex = rowIndex;
            ColumnIndex = columnIndex;
        }

        public int RowIndex { get; set; }

        public int ColumnIndex { get; set; }
    }
}
