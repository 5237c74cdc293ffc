// Stands in for the Syncfusion.XlsIO spreadsheet calls (ExcelEngine, IApplication, IWorkbook,
// IWorksheet, IRange, IName and styles). The workbooks are ClosedXML workbooks, written as xlsx
// by ClosedXML or as separated text; see Syncfusion.XlsIO.Implementation for the work.
using System;
using System.Collections;
using System.IO;
using Syncfusion.XlsIO.Implementation;

namespace Syncfusion.XlsIO
{
    /// <summary>
    /// Only one version is listed here. Syncfusion's ExcelVersion also names older formats such as
    /// Excel97to2003.
    /// </summary>
    public enum ExcelVersion
    {
        Excel2013
    }

    public enum ExcelHAlign
    {
        HAlignCenter,
        HAlignRight
    }

    public interface IApplication
    {
        ExcelVersion DefaultVersion { set; }
        IWorkbooks Workbooks { get; }
    }

    public interface IWorkbooks
    {
        IWorkbook this[int index] { get; }
        IWorkbook Create(int numberOfSheets);
    }

    public interface IWorkbook
    {
        IWorksheets Worksheets { get; }
        void SaveAs(Stream stream);
        void SaveAs(Stream stream, string separator);
        void Close();
    }

    public interface IWorksheets
    {
        IWorksheet this[int index] { get; }
    }

    public interface IWorksheet
    {
        IRange this[int row, int column] { get; }
        IRange this[int row, int column, int lastRow, int lastColumn] { get; }
        IRange Range { get; }
        IRange UsedRange { get; }
        IRange[] Rows { get; }
        IRange[] Columns { get; }
        INames Names { get; }
        int ImportData(IEnumerable arrObject, int firstRow, int firstColumn, bool isFieldNameShown);
        void InsertRow(int index);
        void DeleteColumn(int index);
    }

    public interface IRange
    {
        IRange this[string name] { get; }
        IRange this[int row, int column, int lastRow, int lastColumn] { get; }
        string Text { get; set; }
        string Value { get; set; }
        IStyle CellStyle { get; }
        IRange[] Columns { get; }
        int LastRow { get; }
        int LastColumn { get; }
        void Clear(bool isClearFormat);
    }

    public interface IStyle
    {
        IFont Font { get; }
        ExcelHAlign HorizontalAlignment { set; }
    }

    public interface IFont
    {
        bool Bold { set; }
    }

    public interface IName
    {
        string Name { get; }
        IRange RefersToRange { set; }
    }

    public interface INames
    {
        IName Add(string name);
        bool Contains(string name);
        void Remove(string name);
    }

    public class Application : IApplication
    {
        /// <summary>ClosedXML writes the one xlsx format, which every listed version reads.</summary>
        public ExcelVersion DefaultVersion { set { } }

        public IWorkbooks Workbooks { get; } = new WorkbooksImpl();
    }

    public class ExcelEngine : IDisposable
    {
        public IApplication Excel { get; } = new Application();

        public void Dispose()
        {
            ((WorkbooksImpl)Excel.Workbooks).CloseAll();
        }
    }
}
