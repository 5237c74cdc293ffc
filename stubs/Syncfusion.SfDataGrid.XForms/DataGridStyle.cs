// Stand-in for the vendor data grid (Syncfusion.SfDataGrid.XForms): the grid style whose colours
// the app overrides. The base answers with its own settings; nothing is drawn here.
using Xamarin.Forms;

namespace Syncfusion.SfDataGrid.XForms
{
    /// <summary>
    /// Each getter here returns a fixed value except GetAlternatingRowBackgroundColor, which
    /// returns AlternatingRowColor (Color.Default until set); GridSelectionController likewise
    /// returns SelectionColor for every row.
    /// </summary>
    public class DataGridStyle : BindableObject
    {
        public static readonly BindableProperty AlternatingRowColorProperty =
            BindableProperty.Create(nameof(AlternatingRowColor), typeof(Color), typeof(DataGridStyle), Color.Default);

        public Color AlternatingRowColor
        {
            get => (Color)GetValue(AlternatingRowColorProperty);
            set => SetValue(AlternatingRowColorProperty, value);
        }

        public virtual Color GetAlternatingRowBackgroundColor() => AlternatingRowColor;

        public virtual Color GetRecordBackgroundColor() => Color.White;

        public virtual Color GetRecordForegroundColor() => Color.Black;

        public virtual Color GetHeaderBackgroundColor() => Color.White;

        public virtual Color GetBorderColor() => Color.LightGray;

        public virtual float GetBorderWidth() => 1f;

        public virtual GridLinesVisibility GetGridLinesVisibility() => GridLinesVisibility.Both;

        public virtual Color GetCurrentCellBorderColor() => Color.Default;

        public virtual Color GetSelectionForegroundColor() => Color.Black;
    }

    /// <summary>Gives the colour of selected rows.</summary>
    public class GridSelectionController
    {
        public GridSelectionController(SfDataGrid dataGrid)
        {
            DataGrid = dataGrid;
        }

        protected SfDataGrid DataGrid { get; }

        public Color SelectionColor { get; set; } = Color.Default;

        public virtual Color GetSelectionColor(int rowIndex, object rowData) => SelectionColor;
    }
}
