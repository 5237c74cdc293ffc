using Syncfusion.SfDataGrid.XForms;

namespace Dorrora.DairySireSearch.Views.Bull
{
    /// <summary>
    /// Grid helpers for the trait grids of the bull detail views.
    /// </summary>
    public static class SfDataGridHelpers
    {
        /// <summary>
        /// The height of the given row, fitted to its content by the grid.
        /// </summary>
        public static double GetRowHeight(SfDataGrid grid, int rowIndex)
        {
            return grid.GetRowHeight(rowIndex);
        }
    }
}
