// Stand-in for the vendor data grid's Excel export (Syncfusion.SfDataGrid.XForms.Exporting): writes
// the grid's columns (all but the excluded ones, in grid order, headers in row 1), its rows in display
// order, and its table summaries below them into a workbook of the XlsIO stand-in. Row heights and
// column widths are not written.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Syncfusion.Data;
using Syncfusion.XlsIO;

namespace Syncfusion.SfDataGrid.XForms.Exporting
{
    /// <summary>
    /// ExportToExcel reads only ExcludedColumns and ExportTableSummary from these options.
    /// DefaultRowHeight and DefaultColumnWidth are stored but ignored, while Syncfusion applies
    /// them to the exported rows and columns.
    /// </summary>
    public class DataGridExcelExportingOption
    {
        public bool ExportRowHeight { get; set; } = true;

        public double DefaultRowHeight { get; set; }

        public bool ExportColumnWidth { get; set; } = true;

        public double DefaultColumnWidth { get; set; }

        public bool ExportTableSummary { get; set; } = true;

        public List<string> ExcludedColumns { get; set; } = new List<string>();
    }

    public class DataGridExcelExportingController
    {
        public ExcelEngine ExportToExcel(SfDataGrid dataGrid, DataGridExcelExportingOption option)
        {
            var engine = new ExcelEngine();
            var sheet = engine.Excel.Workbooks.Create(1).Worksheets[0];
            var columns = dataGrid.Columns.Where(c => !option.ExcludedColumns.Contains(c.MappingName)).ToList();
            var rows = dataGrid.View.Records.Select(r => r.Data).ToList();
            for (var c = 0; c < columns.Count; c++)
            {
                sheet[1, c + 1].Text = columns[c].HeaderText ?? columns[c].MappingName;
                for (var r = 0; r < rows.Count; r++)
                    sheet[r + 2, c + 1].Value = CellText(rows[r], columns[c]);
            }
            if (!option.ExportTableSummary)
                return engine;
            var summaryRowIndex = rows.Count + 2;
            foreach (var summaryRow in dataGrid.TableSummaryRows)
            {
                for (var c = 0; c < columns.Count; c++)
                {
                    var summary = summaryRow.SummaryColumns.FirstOrDefault(s => s.MappingName == columns[c].MappingName);
                    if (summary != null)
                        sheet[summaryRowIndex, c + 1].Value = SummaryText(summary, rows);
                }
                summaryRowIndex++;
            }
            return engine;
        }

        static object ValueOf(object row, string propertyName)
        {
            return row?.GetType().GetProperty(propertyName)?.GetValue(row);
        }

        static string CellText(object row, GridColumn column)
        {
            var value = ValueOf(row, column.MappingName);
            if (value is IFormattable formattable && !string.IsNullOrEmpty(column.Format))
                return formattable.ToString(column.Format, CultureInfo.CurrentCulture);
            return value?.ToString();
        }

        /// <summary>
        /// Fills the summary's format ("{Average:0.0}", "{ShortName}"): double summaries from the
        /// column's numbers, custom ones from the properties the app's aggregate sets.
        /// </summary>
        static string SummaryText(GridSummaryColumn summary, IList<object> rows)
        {
            object aggregate = null;
            if (summary.SummaryType == SummaryType.CustomAggregate && summary.CustomAggregate != null)
            {
                var property = rows.FirstOrDefault()?.GetType().GetProperty(summary.MappingName);
                summary.CustomAggregate.CalculateAggregateFunc()(rows, summary.Name, property);
                aggregate = summary.CustomAggregate;
            }
            var numbers = rows.Select(r => ValueOf(r, summary.MappingName))
                .Where(v => v is IConvertible && !(v is string) && !(v is bool))
                .Select(v => Convert.ToDouble(v, CultureInfo.InvariantCulture)).ToList();
            return Regex.Replace(summary.Format ?? string.Empty, @"\{(\w+)(?::([^}]*))?\}", m =>
            {
                object value;
                if (aggregate != null)
                    value = ValueOf(aggregate, m.Groups[1].Value);
                else
                    value = DoubleAggregate(m.Groups[1].Value, numbers);
                if (value is IFormattable formattable && m.Groups[2].Success)
                    return formattable.ToString(m.Groups[2].Value, CultureInfo.CurrentCulture);
                return value?.ToString() ?? string.Empty;
            });
        }

        static object DoubleAggregate(string name, List<double> numbers)
        {
            if (name == "Count")
                return numbers.Count;
            if (numbers.Count == 0)
                return null;
            switch (name)
            {
                case "Average": return numbers.Average();
                case "Sum": return numbers.Sum();
                case "Min": return numbers.Min();
                case "Max": return numbers.Max();
                default: return null;
            }
        }
    }
}
