// Stands in for the Syncfusion.Pdf.Grid table types (PdfGrid with its columns, rows, cells and
// styles). The grid is laid out here: column widths, wrapped cell text, row heights, borders,
// backgrounds, images and nested grids; drawn on a page it breaks onto the next pages, repeating
// the header rows when asked. The drawing goes through PdfGraphics to PDFsharp.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Syncfusion.Drawing;
using Syncfusion.Pdf.Graphics;

namespace Syncfusion.Pdf.Grid
{
    /// <summary>
    /// Grid content is held in rows whose cells are created on demand, one per column. PdfGrid
    /// works out column widths, then row heights from padding, font and wrapped text, and draws
    /// each row cell by cell through PdfGraphics. When it is drawn on a page, it moves to the next
    /// page whenever the next row would pass the bottom of the client area.
    /// </summary>
    public enum PdfGridImagePosition
    {
        Stretch,
        Center
    }

    public class PdfPaddings
    {
        internal PdfPaddings() : this(0.5f, 0.5f, 0.5f, 0.5f) { }

        public PdfPaddings(float left, float right, float top, float bottom)
        {
            Left = left; Right = right; Top = top; Bottom = bottom;
        }

        public float Left { get; set; }
        public float Right { get; set; }
        public float Top { get; set; }
        public float Bottom { get; set; }
    }

    public class PdfBorders
    {
        public PdfPen Left { get; set; }
        public PdfPen Right { get; set; }
        public PdfPen Top { get; set; }
        public PdfPen Bottom { get; set; }

        public PdfPen All
        {
            set { Left = Right = Top = Bottom = value; }
        }
    }

    public class PdfGridCellStyle
    {
        PdfBorders borders;

        public PdfBorders Borders
        {
            get => borders ??= new PdfBorders();
            set => borders = value;
        }

        public PdfPaddings CellPadding { get; set; }
        public PdfFont Font { get; set; }
        public PdfBrush TextBrush { get; set; }
        public PdfBrush BackgroundBrush { get; set; }
        public PdfStringFormat StringFormat { get; set; }
        public PdfImage BackgroundImage { get; set; }
    }

    public class PdfGridRowStyle
    {
        public PdfBrush BackgroundBrush { get; set; }
    }

    public class PdfGridStyle
    {
        PdfPaddings cellPadding;

        public PdfPaddings CellPadding
        {
            get => cellPadding ??= new PdfPaddings();
            set => cellPadding = value;
        }

        public PdfFont Font { get; set; }
        public PdfBrush TextBrush { get; set; }
    }

    public class PdfGridCell
    {
        PdfGridCellStyle style;

        public object Value { get; set; }

        public PdfGridCellStyle Style
        {
            get => style ??= new PdfGridCellStyle();
            set => style = value;
        }

        public int ColumnSpan { get; set; } = 1;

        PdfStringFormat stringFormat;

        public PdfStringFormat StringFormat => stringFormat ??= new PdfStringFormat();

        internal PdfStringFormat OwnStringFormat => stringFormat;

        public PdfGridImagePosition ImagePosition { get; set; }
    }

    public class PdfGridCellCollection
    {
        readonly PdfGridRow row;
        readonly List<PdfGridCell> cells = new List<PdfGridCell>();

        internal PdfGridCellCollection(PdfGridRow row)
        {
            this.row = row;
        }

        internal int Count => Fill().Count;

        public PdfGridCell this[int index] => Fill()[index];

        /// <summary>There is one cell per column of the grid, however many columns it has now.</summary>
        List<PdfGridCell> Fill()
        {
            while (cells.Count < row.Grid.Columns.Count)
            {
                cells.Add(new PdfGridCell());
            }
            return cells;
        }
    }

    public class PdfGridRow
    {
        float height;
        PdfGridRowStyle style;

        internal PdfGridRow(PdfGrid grid)
        {
            Grid = grid;
            Cells = new PdfGridCellCollection(this);
        }

        internal PdfGrid Grid { get; }

        public PdfGridCellCollection Cells { get; }

        public PdfGridRowStyle Style => style ??= new PdfGridRowStyle();

        /// <summary>The height set, or else the height the cells' content needs.</summary>
        public float Height
        {
            get => height > 0 ? height : Grid.ContentHeight(this, Grid.ColumnWidths(0));
            set => height = value;
        }

        internal bool HasHeight => height > 0;
    }

    public class PdfGridRowCollection
    {
        readonly PdfGrid grid;
        readonly List<PdfGridRow> rows = new List<PdfGridRow>();

        internal PdfGridRowCollection(PdfGrid grid)
        {
            this.grid = grid;
        }

        public int Count => rows.Count;

        public PdfGridRow this[int index] => rows[index];

        public PdfGridRow Add()
        {
            var row = new PdfGridRow(grid);
            rows.Add(row);
            return row;
        }

        internal IEnumerable<PdfGridRow> All => rows;
    }

    public class PdfGridHeaderCollection
    {
        readonly PdfGrid grid;
        readonly List<PdfGridRow> rows = new List<PdfGridRow>();

        internal PdfGridHeaderCollection(PdfGrid grid)
        {
            this.grid = grid;
        }

        public PdfGridRow this[int index] => rows[index];

        public void Add(int count)
        {
            for (int i = 0; i < count; i++)
            {
                rows.Add(new PdfGridRow(grid));
            }
        }

        internal IEnumerable<PdfGridRow> All => rows;
    }

    public class PdfGridColumn
    {
        PdfStringFormat format;

        /// <summary>The width set; zero lets the column share the room the set columns leave.</summary>
        public float Width { get; set; }

        public PdfStringFormat Format => format ??= new PdfStringFormat();

        internal PdfStringFormat OwnFormat => format;
    }

    public class PdfGridColumnCollection
    {
        readonly List<PdfGridColumn> columns = new List<PdfGridColumn>();

        public int Count => columns.Count;

        public PdfGridColumn this[int index] => columns[index];

        public PdfGridColumn Add()
        {
            var column = new PdfGridColumn();
            columns.Add(column);
            return column;
        }

        public void Add(int count)
        {
            for (int i = 0; i < count; i++)
            {
                Add();
            }
        }
    }

    public class PdfGridLayoutFormat
    {
        public PdfLayoutBreakType Break { get; set; }

        public PdfLayoutType Layout { get; set; }
    }

    public class PdfGridLayoutResult
    {
        internal PdfGridLayoutResult(RectangleF bounds)
        {
            Bounds = bounds;
        }

        /// <summary>Where the grid's last part lies on the page it ended on.</summary>
        public RectangleF Bounds { get; }
    }

    public class PdfGridBeginCellLayoutEventArgs : EventArgs
    {
        internal PdfGridBeginCellLayoutEventArgs(int cellIndex)
        {
            CellIndex = cellIndex;
        }

        public int CellIndex { get; }
    }

    public delegate void PdfGridBeginCellLayoutEventHandler(object sender, PdfGridBeginCellLayoutEventArgs args);

    public class PdfGrid
    {
        static readonly PdfFont defaultFont = new PdfStandardFont(PdfFontFamily.Helvetica, 8f);
        PdfPen defaultBorder = PdfPens.Black;

        public PdfGrid()
        {
            Rows = new PdfGridRowCollection(this);
            Headers = new PdfGridHeaderCollection(this);
        }

        public PdfGridColumnCollection Columns { get; } = new PdfGridColumnCollection();

        public PdfGridRowCollection Rows { get; }

        public PdfGridHeaderCollection Headers { get; }

        public PdfGridStyle Style { get; } = new PdfGridStyle();

        public bool RepeatHeader { get; set; }

        /// <summary>
        /// The arguments here carry only the column index and are raised for header rows too;
        /// Syncfusion's arguments also give the row index, bounds, value and graphics, and let a
        /// handler skip the cell.
        /// </summary>
        public event PdfGridBeginCellLayoutEventHandler BeginCellLayout;

        /// <summary>
        /// A DataTable gives one column per table column, a header row of the column names and a
        /// row per table row.
        /// </summary>
        public object DataSource
        {
            // This stub's DataSource can only be set, and any value other than a DataTable is
            // ignored, whereas Syncfusion's DataSource can also be read and also binds lists of
            // objects.
            set
            {
                if (value is DataTable table)
                {
                    Columns.Add(table.Columns.Count);
                    Headers.Add(1);
                    for (int c = 0; c < table.Columns.Count; c++)
                    {
                        Headers[0].Cells[c].Value = table.Columns[c].ColumnName;
                    }
                    foreach (DataRow dataRow in table.Rows)
                    {
                        var row = Rows.Add();
                        for (int c = 0; c < table.Columns.Count; c++)
                        {
                            row.Cells[c].Value = dataRow[c]?.ToString();
                        }
                    }
                }
            }
        }

        public PdfGridLayoutResult Draw(PdfPage page, PointF location)
        {
            return Draw(page, location.X, location.Y, page.Graphics.ClientSize.Width - location.X, null);
        }

        public PdfGridLayoutResult Draw(PdfPage page, float x, float y, float width)
        {
            return Draw(page, x, y, width, null);
        }

        /// <summary>
        /// Draws the grid on the page and, where its rows pass the bottom of the page's client area,
        /// goes on at the top of the next page (added when there is none), with the header rows
        /// again when RepeatHeader is set. That is the one layout the format asks for (Paginate,
        /// FitPage).
        /// </summary>
        public PdfGridLayoutResult Draw(PdfPage page, float x, float y, float width, PdfGridLayoutFormat format)
        {
            var widths = ColumnWidths(width);
            float top = y;
            float cy = y;
            int rowsOnPage = 0;
            foreach (var header in Headers.All)
            {
                cy += DrawRow(page.Graphics, header, x, cy, widths);
            }
            foreach (var row in Rows.All)
            {
                var height = RowHeight(row, widths);
                if (cy + height > page.Graphics.ClientSize.Height && (rowsOnPage > 0 || top > 0))
                {
                    var document = page.Document;
                    var next = document.Pages.IndexOf(page) + 1;
                    page = next < document.Pages.Count ? document.Pages[next] : document.Pages.Add();
                    top = cy = 0;
                    rowsOnPage = 0;
                    if (RepeatHeader)
                    {
                        foreach (var header in Headers.All)
                        {
                            cy += DrawRow(page.Graphics, header, x, cy, widths);
                        }
                    }
                }
                cy += DrawRow(page.Graphics, row, x, cy, widths);
                rowsOnPage++;
            }
            return new PdfGridLayoutResult(new RectangleF(x, top, widths.Sum(), cy - top));
        }

        /// <summary>Draws the whole grid on the graphics, without breaking it across pages.</summary>
        public void Draw(PdfGraphics graphics, PointF location)
        {
            DrawWhole(graphics, location.X, location.Y, graphics.ClientSize.Width - location.X);
        }

        void DrawWhole(PdfGraphics graphics, float x, float y, float width)
        {
            var widths = ColumnWidths(width);
            foreach (var row in Headers.All.Concat(Rows.All))
            {
                y += DrawRow(graphics, row, x, y, widths);
            }
        }

        /// <summary>
        /// Columns with a width keep it; the others share what is left of the room evenly. With no
        /// room given (0) they get no fixed width and their text is not wrapped.
        /// </summary>
        internal float[] ColumnWidths(float room)
        {
            var widths = new float[Columns.Count];
            var set = 0f;
            var shared = 0;
            for (int i = 0; i < widths.Length; i++)
            {
                widths[i] = Columns[i].Width;
                if (widths[i] > 0) set += widths[i]; else shared++;
            }
            if (shared > 0 && room > 0)
            {
                var share = Math.Max(0, room - set) / shared;
                for (int i = 0; i < widths.Length; i++)
                {
                    if (widths[i] <= 0) widths[i] = share;
                }
            }
            return widths;
        }

        float RowHeight(PdfGridRow row, float[] widths) => row.HasHeight ? row.Height : ContentHeight(row, widths);

        internal float ContentHeight(PdfGridRow row, float[] widths)
        {
            float height = 0;
            for (int c = 0; c < widths.Length; c += Span(row.Cells[c], c, widths.Length))
            {
                var cell = row.Cells[c];
                var padding = Padding(cell);
                var inner = Math.Max(0, SpanWidth(widths, c, Span(cell, c, widths.Length)) - padding.Left - padding.Right);
                float content = 0;
                if (cell.Value is PdfGrid nested)
                {
                    content = nested.Headers.All.Concat(nested.Rows.All).Sum(r => nested.RowHeight(r, nested.ColumnWidths(inner)));
                }
                else if (cell.Value != null)
                {
                    var font = Font(cell);
                    content = TextLayout.Lines(cell.Value.ToString(), font, inner).Count * font.Height;
                }
                height = Math.Max(height, content + padding.Top + padding.Bottom);
            }
            return height;
        }

        float DrawRow(PdfGraphics graphics, PdfGridRow row, float x, float y, float[] widths)
        {
            var height = RowHeight(row, widths);
            var cx = x;
            for (int c = 0; c < widths.Length;)
            {
                var cell = row.Cells[c];
                var span = Span(cell, c, widths.Length);
                var width = SpanWidth(widths, c, span);
                BeginCellLayout?.Invoke(this, new PdfGridBeginCellLayoutEventArgs(c));
                DrawCell(graphics, row, cell, new RectangleF(cx, y, width, height), Columns[c]);
                cx += width;
                c += span;
            }
            return height;
        }

        void DrawCell(PdfGraphics graphics, PdfGridRow row, PdfGridCell cell, RectangleF bounds, PdfGridColumn column)
        {
            var style = cell.Style;
            var background = style.BackgroundBrush ?? row.Style.BackgroundBrush;
            if (background != null)
            {
                graphics.DrawRectangle(background, bounds.X, bounds.Y, bounds.Width, bounds.Height);
            }
            var padding = Padding(cell);
            var inner = new RectangleF(bounds.X + padding.Left, bounds.Y + padding.Top,
                Math.Max(0, bounds.Width - padding.Left - padding.Right), Math.Max(0, bounds.Height - padding.Top - padding.Bottom));
            if (style.BackgroundImage != null)
            {
                DrawImage(graphics, style.BackgroundImage, inner, cell.ImagePosition);
            }
            if (cell.Value is PdfGrid nested)
            {
                nested.DrawWhole(graphics, inner.X, inner.Y, inner.Width);
            }
            else if (cell.Value != null)
            {
                var format = cell.OwnStringFormat ?? style.StringFormat ?? column.OwnFormat ?? new PdfStringFormat();
                graphics.DrawText(cell.Value.ToString(), Font(cell), style.TextBrush ?? Style.TextBrush ?? PdfBrushes.Black, inner, format, true);
            }
            var borders = style.Borders;
            DrawBorder(graphics, borders.Top, bounds.X, bounds.Y, bounds.X + bounds.Width, bounds.Y);
            DrawBorder(graphics, borders.Bottom, bounds.X, bounds.Y + bounds.Height, bounds.X + bounds.Width, bounds.Y + bounds.Height);
            DrawBorder(graphics, borders.Left, bounds.X, bounds.Y, bounds.X, bounds.Y + bounds.Height);
            DrawBorder(graphics, borders.Right, bounds.X + bounds.Width, bounds.Y, bounds.X + bounds.Width, bounds.Y + bounds.Height);
        }

        void DrawBorder(PdfGraphics graphics, PdfPen pen, float x1, float y1, float x2, float y2)
        {
            graphics.DrawLine(pen ?? defaultBorder, new PointF(x1, y1), new PointF(x2, y2));
        }

        /// <summary>Stretch fills the cell's inner area; Center fits the image inside it, centred.</summary>
        static void DrawImage(PdfGraphics graphics, PdfImage image, RectangleF area, PdfGridImagePosition position)
        {
            if (position == PdfGridImagePosition.Center && image.Width > 0 && image.Height > 0)
            {
                var scale = Math.Min(area.Width / image.Width, area.Height / image.Height);
                var width = image.Width * scale;
                var height = image.Height * scale;
                graphics.DrawImage(image, area.X + (area.Width - width) / 2, area.Y + (area.Height - height) / 2, width, height);
            }
            else
            {
                graphics.DrawImage(image, area.X, area.Y, area.Width, area.Height);
            }
        }

        PdfPaddings Padding(PdfGridCell cell) => cell.Style.CellPadding ?? Style.CellPadding;

        PdfFont Font(PdfGridCell cell) => cell.Style.Font ?? Style.Font ?? defaultFont;

        static int Span(PdfGridCell cell, int column, int count) => Math.Max(1, Math.Min(cell.ColumnSpan, count - column));

        static float SpanWidth(float[] widths, int column, int span)
        {
            float width = 0;
            for (int i = column; i < column + span; i++)
            {
                width += widths[i];
            }
            return width;
        }
    }
}
