// Stand-in for the vendor data grid (Syncfusion.SfDataGrid.XForms): the table summary rows the bull
// list adds, and the custom aggregate hook (Syncfusion.Data) its summary columns take. They hold
// their settings; no summary is drawn here.
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.Reflection;
using Syncfusion.Data;

namespace Syncfusion.Data
{
    /// <summary>A summary the app computes itself: given the rows, the summary column's name and the mapped property.</summary>
    public interface ISummaryAggregate
    {
        Action<IEnumerable, string, PropertyInfo> CalculateAggregateFunc();
    }
}

namespace Syncfusion.SfDataGrid.XForms
{
    public class GridSummaryColumn
    {
        public string Name { get; set; }

        public string MappingName { get; set; }

        public string Format { get; set; }

        public SummaryType SummaryType { get; set; }

        public ISummaryAggregate CustomAggregate { get; set; }
    }

    public class GridTableSummaryRow
    {
        public bool ShowSummaryInRow { get; set; }

        public Position Position { get; set; }

        public ObservableCollection<GridSummaryColumn> SummaryColumns { get; } = new ObservableCollection<GridSummaryColumn>();
    }
}
