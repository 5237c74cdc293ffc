// Stands in for the Syncfusion.XlsIO.Implementation classes behind the XlsIO interfaces: each
// workbook, sheet, range and name is a ClosedXML one. Rows and columns are 1-based as in Excel;
// the Rows and Columns arrays are 0-based and run from the sheet's first row and column.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using ClosedXML.Excel;

namespace Syncfusion.XlsIO.Implementation
{
    internal class WorkbooksImpl : IWorkbooks
    {
        readonly List<WorkbookImpl> workbooks = new List<WorkbookImpl>();

        public IWorkbook this[int index] => workbooks[index];

        public IWorkbook Create(int numberOfSheets)
        {
            var workbook = new WorkbookImpl(numberOfSheets);
            workbooks.Add(workbook);
            return workbook;
        }

        internal void CloseAll()
        {
            foreach (var workbook in workbooks)
            {
                workbook.Close();
            }
        }
    }

    internal class WorkbookImpl : IWorkbook, IWorksheets
    {
        readonly XLWorkbook book = new XLWorkbook();
        readonly List<WorksheetImpl> sheets = new List<WorksheetImpl>();

        internal WorkbookImpl(int numberOfSheets)
        {
            for (int i = 1; i <= numberOfSheets; i++)
            {
                sheets.Add(new WorksheetImpl(book.AddWorksheet("Sheet" + i)));
            }
        }

        public IWorksheets Worksheets => this;

        public IWorksheet this[int index] => sheets[index];

        public void SaveAs(Stream stream)
        {
            book.SaveAs(stream);
        }

        /// <summary>Writes the first sheet's used range as text, the cells parted by the separator.</summary>
        public void SaveAs(Stream stream, string separator)
        {
            var sheet = sheets[0];
            var used = (RangeImpl)sheet.UsedRange;
            using (var writer = new StreamWriter(stream, new UTF8Encoding(false), 1024, true))
            {
                for (int r = 1; r <= used.LastRow; r++)
                {
                    var fields = new List<string>();
                    for (int c = 1; c <= used.LastColumn; c++)
                    {
                        var text = sheet.Sheet.Cell(r, c).GetFormattedString();
                        if (text.Contains(separator) || text.Contains('"') || text.Contains('\n') || text.Contains('\r'))
                        {
                            text = "\"" + text.Replace("\"", "\"\"") + "\"";
                        }
                        fields.Add(text);
                    }
                    writer.Write(string.Join(separator, fields) + "\r\n");
                }
            }
        }

        public void Close()
        {
            book.Dispose();
        }
    }

    internal class WorksheetImpl : IWorksheet
    {
        // Rows inserted at or below the end of the data belong to the used range, as in Excel's
        // own bookkeeping, though they hold nothing yet.
        int insertedLastRow;

        internal WorksheetImpl(IXLWorksheet sheet)
        {
            Sheet = sheet;
            Names = new NamesImpl(this);
        }

        internal IXLWorksheet Sheet { get; }

        public IRange this[int row, int column] => new RangeImpl(this, row, column, row, column);

        public IRange this[int row, int column, int lastRow, int lastColumn] => new RangeImpl(this, row, column, lastRow, lastColumn);

        public IRange Range => new RangeImpl(this, 1, 1, XLHelper.MaxRowNumber, XLHelper.MaxColumnNumber);

        public IRange UsedRange
        {
            get
            {
                // The used range here always starts at row 1 and column 1, even when the first
                // filled cell lies further down or right. In Syncfusion, the used range begins at
                // the first used row and column.
                var lastRow = Math.Max(Sheet.LastRowUsed(XLCellsUsedOptions.All)?.RowNumber() ?? 0, insertedLastRow);
                var lastColumn = Sheet.LastColumnUsed(XLCellsUsedOptions.All)?.ColumnNumber() ?? 0;
                return new RangeImpl(this, 1, 1, lastRow, lastColumn);
            }
        }

        public IRange[] Rows
        {
            get
            {
                var used = UsedRange;
                // Rows always start at sheet row 1, so rows above the first filled row are
                // included. In Syncfusion, this array starts at the used range's first row.
                return Enumerable.Range(1, used.LastRow).Select(r => (IRange)new RangeImpl(this, r, 1, r, used.LastColumn)).ToArray();
            }
        }

        public IRange[] Columns
        {
            get
            {
                var used = UsedRange;
                return Enumerable.Range(1, used.LastColumn).Select(c => (IRange)new RangeImpl(this, 1, c, used.LastRow, c)).ToArray();
            }
        }

        public INames Names { get; }

        /// <summary>
        /// Writes one row per object, one column per public property in declaration order, with the
        /// property names above when asked. Numbers, dates and yes/no values keep their type.
        /// </summary>
        public int ImportData(IEnumerable arrObject, int firstRow, int firstColumn, bool isFieldNameShown)
        {
            var items = arrObject.Cast<object>().ToList();
            if (items.Count == 0)
            {
                return 0;
            }
            var properties = items[0].GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.CanRead && p.GetIndexParameters().Length == 0).ToList();
            var row = firstRow;
            if (isFieldNameShown)
            {
                for (int c = 0; c < properties.Count; c++)
                {
                    Sheet.Cell(row, firstColumn + c).Value = properties[c].Name;
                }
                row++;
            }
            foreach (var item in items)
            {
                for (int c = 0; c < properties.Count; c++)
                {
                    Sheet.Cell(row, firstColumn + c).Value = CellValue(properties[c].GetValue(item));
                }
                row++;
            }
            return items.Count;
        }

        static XLCellValue CellValue(object value)
        {
            switch (value)
            {
                case null: return Blank.Value;
                case string text: return text;
                case bool flag: return flag;
                case DateTime date: return date;
                case byte or sbyte or short or ushort or int or uint or long or ulong or float or double or decimal:
                    return Convert.ToDouble(value, CultureInfo.InvariantCulture);
                default: return value.ToString();
            }
        }

        public void InsertRow(int index)
        {
            var lastRow = UsedRange.LastRow;
            Sheet.Row(index).InsertRowsAbove(1);
            insertedLastRow = index <= lastRow ? lastRow + 1 : Math.Max(lastRow, index);
        }

        public void DeleteColumn(int index)
        {
            Sheet.Column(index).Delete();
        }
    }

    internal class RangeImpl : IRange, IStyle, IFont
    {
        readonly WorksheetImpl sheet;

        internal RangeImpl(WorksheetImpl sheet, int row, int column, int lastRow, int lastColumn)
        {
            this.sheet = sheet;
            Row = row;
            Column = column;
            LastRow = lastRow;
            LastColumn = lastColumn;
        }

        internal int Row { get; }

        internal int Column { get; }

        public int LastRow { get; }

        public int LastColumn { get; }

        IXLRange XL => sheet.Sheet.Range(Row, Column, LastRow, LastColumn);

        IEnumerable<IXLCell> Cells => XL.Cells(false);

        IXLCell First => sheet.Sheet.Cell(Row, Column);

        public IRange this[string name]
        {
            get
            {
                var range = sheet.Sheet.Range(name).RangeAddress;
                return new RangeImpl(sheet, range.FirstAddress.RowNumber, range.FirstAddress.ColumnNumber, range.LastAddress.RowNumber, range.LastAddress.ColumnNumber);
            }
        }

        public IRange this[int row, int column, int lastRow, int lastColumn] => new RangeImpl(sheet, row, column, lastRow, lastColumn);

        /// <summary>The shown text of the first cell; set, the text is stored as text.</summary>
        public string Text
        {
            get => First.GetFormattedString();
            set
            {
                foreach (var cell in Cells)
                {
                    cell.Value = value;
                }
            }
        }

        /// <summary>Set, text that reads as a number is stored as a number, other text as text.</summary>
        public string Value
        {
            get
            {
                var value = First.Value;
                return value.IsNumber ? value.GetNumber().ToString(CultureInfo.CurrentCulture) : First.GetFormattedString();
            }
            set
            {
                foreach (var cell in Cells)
                {
                    if (string.IsNullOrEmpty(value))
                        cell.Value = Blank.Value;
                    else if (double.TryParse(value, NumberStyles.Float, CultureInfo.CurrentCulture, out var number))
                        cell.Value = number;
                    else
                        cell.Value = value;
                }
            }
        }

        public IStyle CellStyle => this;

        public IFont Font => this;

        public bool Bold
        {
            set => XL.Style.Font.Bold = value;
        }

        public ExcelHAlign HorizontalAlignment
        {
            set => XL.Style.Alignment.Horizontal = value == ExcelHAlign.HAlignCenter ? XLAlignmentHorizontalValues.Center : XLAlignmentHorizontalValues.Right;
        }

        public IRange[] Columns => Enumerable.Range(Column, LastColumn - Column + 1).Select(c => (IRange)new RangeImpl(sheet, Row, c, LastRow, c)).ToArray();

        public void Clear(bool isClearFormat)
        {
            if (LastRow >= Row && LastColumn >= Column)
            {
                XL.Clear(isClearFormat ? XLClearOptions.All : XLClearOptions.Contents);
            }
        }
    }

    /// <summary>Names of the sheet; a name becomes a ClosedXML defined name once it refers to a range.</summary>
    internal class NamesImpl : INames
    {
        readonly WorksheetImpl sheet;
        readonly Dictionary<string, NameImpl> names = new Dictionary<string, NameImpl>(StringComparer.OrdinalIgnoreCase);

        internal NamesImpl(WorksheetImpl sheet)
        {
            this.sheet = sheet;
        }

        public IName Add(string name)
        {
            if (names.ContainsKey(name))
            {
                throw new ArgumentException($"The name '{name}' already exists.", nameof(name));
            }
            var added = new NameImpl(sheet, name);
            names.Add(name, added);
            return added;
        }

        public bool Contains(string name) => names.ContainsKey(name);

        public void Remove(string name)
        {
            if (names.Remove(name) && sheet.Sheet.DefinedNames.Contains(name))
            {
                sheet.Sheet.DefinedNames.Delete(name);
            }
        }
    }

    internal class NameImpl : IName
    {
        readonly WorksheetImpl sheet;

        internal NameImpl(WorksheetImpl sheet, string name)
        {
            this.sheet = sheet;
            Name = name;
        }

        public string Name { get; }

        public IRange RefersToRange
        {
            set
            {
                var range = (RangeImpl)value;
                if (sheet.Sheet.DefinedNames.Contains(Name))
                {
                    sheet.Sheet.DefinedNames.Delete(Name);
                }
                sheet.Sheet.DefinedNames.Add(Name, sheet.Sheet.Range(range.Row, range.Column, range.LastRow, range.LastColumn));
            }
        }
    }
}
