// Stand-in for the vendor data grid (Syncfusion.SfDataGrid.XForms): sort descriptions, the custom
// comparers a grid sorts a column with, and the grid's view of its rows in display order.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Syncfusion.Data;

namespace Syncfusion.SfDataGrid.XForms
{
    public class SortColumnDescription
    {
        public string ColumnName { get; set; }

        public ListSortDirection SortDirection { get; set; }
    }

    /// <summary>A comparer of whole rows, used for the column whose mapping name is PropertyName.</summary>
    public class SortComparer
    {
        public string PropertyName { get; set; }

        public IComparer<object> Comparer { get; set; }
    }

    /// <summary>One row of the grid.</summary>
    public class RecordEntry
    {
        public RecordEntry(object data)
        {
            Data = data;
        }

        public object Data { get; }
    }

    /// <summary>The grid's rows in display order: the source items sorted by the sort descriptions.</summary>
    public class GridRecordsView
    {
        readonly SfDataGrid grid;
        readonly List<RecordEntry> records = new List<RecordEntry>();

        internal GridRecordsView(SfDataGrid grid)
        {
            this.grid = grid;
        }

        public IReadOnlyList<RecordEntry> Records => records;

        /// <summary>Reads the source again and sorts it.</summary>
        public void Refresh()
        {
            records.Clear();
            if (grid.ItemsSource is IEnumerable source)
                records.AddRange(Sort(source.Cast<object>()).Select(item => new RecordEntry(item)));
        }

        IEnumerable<object> Sort(IEnumerable<object> items)
        {
            IOrderedEnumerable<object> ordered = null;
            foreach (var description in grid.SortColumnDescriptions)
            {
                var comparer = ComparerFor(description);
                ordered = ordered == null ? items.OrderBy(item => item, comparer) : ordered.ThenBy(item => item, comparer);
            }
            return ordered ?? items;
        }

        IComparer<object> ComparerFor(SortColumnDescription description)
        {
            var descending = description.SortDirection == ListSortDirection.Descending;
            var custom = grid.SortComparers.FirstOrDefault(c => c.PropertyName == description.ColumnName)?.Comparer;
            if (custom is ISortDirection directed)
            {
                // The comparer flips its own results for the direction it is told.
                directed.SortDirection = description.SortDirection;
                return custom;
            }
            if (custom != null)
                return descending ? Comparer<object>.Create((x, y) => custom.Compare(y, x)) : custom;

            return Comparer<object>.Create((x, y) =>
            {
                var result = Comparer.Default.Compare(ValueOf(x, description.ColumnName), ValueOf(y, description.ColumnName));
                return descending ? -result : result;
            });
        }

        static object ValueOf(object item, string propertyName)
        {
            return item?.GetType().GetProperty(propertyName)?.GetValue(item);
        }
    }
}
