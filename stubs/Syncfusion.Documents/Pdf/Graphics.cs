// Stands in for the Syncfusion.Pdf.Graphics drawing types (PdfGraphics, colours, brushes, pens,
// bitmaps, string formats). What the app draws is recorded on the page and replayed through
// PDFsharp when the document is saved, so page templates and later pages can still be laid out.
using System;
using System.Collections.Generic;
using System.IO;
using PdfSharp.Drawing;
using Syncfusion.Drawing;

namespace Syncfusion.Pdf.Graphics
{
    /// <summary>
    /// Colours, brushes, pens and bitmaps become PDFsharp objects. PdfGraphics keeps each draw call
    /// as a deferred action, and Render replays those actions onto an XGraphics moved to the
    /// surface's origin. TextLayout provides the line breaks and widths used by both text drawing
    /// and grid layout.
    /// </summary>
    public struct PdfColor
    {
        public PdfColor(byte red, byte green, byte blue) : this(red, green, blue, 255) { }

        internal PdfColor(byte red, byte green, byte blue, byte alpha)
        {
            R = red; G = green; B = blue; A = alpha;
        }

        /// <summary>
        /// R, G, B and A are internal in this stub, whereas Syncfusion's PdfColor exposes them as
        /// public properties.
        /// </summary>
        internal byte R { get; }
        internal byte G { get; }
        internal byte B { get; }
        internal byte A { get; }

        internal XColor ToXColor() => XColor.FromArgb(A, R, G, B);
    }

    public abstract class PdfBrush
    {
        internal abstract PdfColor BrushColor { get; }

        internal bool IsVisible => BrushColor.A != 0;

        internal XBrush ToXBrush() => new XSolidBrush(BrushColor.ToXColor());
    }

    public class PdfSolidBrush : PdfBrush
    {
        readonly PdfColor color;

        public PdfSolidBrush(PdfColor color)
        {
            this.color = color;
        }

        internal override PdfColor BrushColor => color;
    }

    public static class PdfBrushes
    {
        public static PdfBrush Black => new PdfSolidBrush(new PdfColor(0, 0, 0));
        public static PdfBrush White => new PdfSolidBrush(new PdfColor(255, 255, 255));
        public static PdfBrush Transparent => new PdfSolidBrush(new PdfColor(0, 0, 0, 0));
    }

    public class PdfPen
    {
        public PdfPen(PdfBrush brush) : this(brush, 1f) { }

        public PdfPen(PdfBrush brush, float width)
        {
            Color = brush.BrushColor;
            Width = width;
        }

        public PdfPen(PdfColor color, float width)
        {
            Color = color;
            Width = width;
        }

        internal PdfColor Color { get; }

        internal float Width { get; }

        internal bool IsVisible => Color.A != 0;

        internal XPen ToXPen() => new XPen(Color.ToXColor(), Width);
    }

    public static class PdfPens
    {
        public static PdfPen Black => new PdfPen(PdfBrushes.Black);
        public static PdfPen White => new PdfPen(PdfBrushes.White);
        public static PdfPen Transparent => new PdfPen(PdfBrushes.Transparent);
    }

    public abstract class PdfImage
    {
        /// <summary>Width in pixels.</summary>
        public abstract int Width { get; }

        /// <summary>Height in pixels.</summary>
        public abstract int Height { get; }

        internal abstract XImage ToXImage();
    }

    /// <summary>
    /// A PNG, JPEG or BMP picture. The bytes are kept and read by PDFsharp each time a document is
    /// written, so one bitmap can go into several documents.
    /// </summary>
    public class PdfBitmap : PdfImage, IDisposable
    {
        byte[] bytes;
        readonly int width;
        readonly int height;

        public PdfBitmap(Stream stream)
        {
            if (stream.CanSeek)
            {
                stream.Position = 0;
            }
            var memory = new MemoryStream();
            stream.CopyTo(memory);
            bytes = memory.ToArray();
            using (var image = ToXImage())
            {
                width = image.PixelWidth;
                height = image.PixelHeight;
            }
        }

        public override int Width => width;

        public override int Height => height;

        internal override XImage ToXImage()
        {
            if (bytes == null)
            {
                throw new ObjectDisposedException(nameof(PdfBitmap));
            }
            return XImage.FromStream(new MemoryStream(bytes));
        }

        public void Dispose()
        {
            bytes = null;
        }
    }

    public enum PdfTextAlignment
    {
        Left,
        Center,
        Right
    }

    public enum PdfVerticalAlignment
    {
        Top,
        Middle,
        Bottom
    }

    public class PdfStringFormat
    {
        public PdfStringFormat() { }

        public PdfStringFormat(PdfTextAlignment alignment, PdfVerticalAlignment lineAlignment)
        {
            Alignment = alignment;
            LineAlignment = lineAlignment;
        }

        public PdfTextAlignment Alignment { get; set; }

        public PdfVerticalAlignment LineAlignment { get; set; }
    }

    /// <summary>
    /// A drawing surface: a page's client area or a page template. Coordinates are points from the
    /// surface's top-left corner.
    /// </summary>
    public class PdfGraphics
    {
        readonly Func<SizeF> clientSize;
        readonly List<Action<XGraphics>> operations = new List<Action<XGraphics>>();

        internal PdfGraphics(Func<SizeF> clientSize)
        {
            this.clientSize = clientSize;
        }

        public SizeF ClientSize => clientSize();

        public void DrawString(string s, PdfFont font, PdfBrush brush, PointF point)
        {
            DrawString(s, font, brush, point.X, point.Y);
        }

        public void DrawString(string s, PdfFont font, PdfBrush brush, float x, float y)
        {
            DrawText(s, font, brush, new RectangleF(x, y, 0, 0), null, false);
        }

        public void DrawString(string s, PdfFont font, PdfBrush brush, RectangleF layoutRectangle)
        {
            DrawString(s, font, brush, layoutRectangle, null);
        }

        public void DrawString(string s, PdfFont font, PdfBrush brush, RectangleF layoutRectangle, PdfStringFormat format)
        {
            DrawText(s, font, brush, layoutRectangle, format, true);
        }

        public void DrawImage(PdfImage image, PointF point, SizeF size)
        {
            DrawImage(image, point.X, point.Y, size.Width, size.Height);
        }

        public void DrawImage(PdfImage image, float x, float y, float width, float height)
        {
            operations.Add(g =>
            {
                using (var xImage = image.ToXImage())
                {
                    g.DrawImage(xImage, x, y, width, height);
                }
            });
        }

        public void DrawRectangle(PdfBrush brush, float x, float y, float width, float height)
        {
            if (brush.IsVisible)
            {
                var xBrush = brush.ToXBrush();
                operations.Add(g => g.DrawRectangle(xBrush, x, y, width, height));
            }
        }

        public void DrawLine(PdfPen pen, PointF point1, PointF point2)
        {
            if (pen.IsVisible)
            {
                var xPen = pen.ToXPen();
                operations.Add(g => g.DrawLine(xPen, point1.X, point1.Y, point2.X, point2.Y));
            }
        }

        /// <summary>
        /// Draws text from the rectangle's top-left corner. A rectangle with a width wraps the text
        /// at word breaks and aligns each line; one with a height also places the block vertically
        /// and cuts off what falls outside it.
        /// </summary>
        internal void DrawText(string s, PdfFont font, PdfBrush brush, RectangleF rect, PdfStringFormat format, bool clip)
        {
            if (string.IsNullOrEmpty(s) || !brush.IsVisible)
            {
                return;
            }
            var lines = TextLayout.Lines(s, font, rect.Width);
            var lineHeight = font.Height;
            float top = rect.Y;
            if (rect.Height > 0 && format != null)
            {
                var spare = rect.Height - lines.Count * lineHeight;
                if (format.LineAlignment == PdfVerticalAlignment.Middle) top += spare / 2;
                if (format.LineAlignment == PdfVerticalAlignment.Bottom) top += spare;
            }
            var xFont = font.XFont;
            var xBrush = brush.ToXBrush();
            var placed = new List<(string Text, double X, double Y)>();
            for (int i = 0; i < lines.Count; i++)
            {
                double x = rect.X;
                if (rect.Width > 0 && format != null && format.Alignment != PdfTextAlignment.Left)
                {
                    var spare = rect.Width - TextLayout.Width(lines[i], font);
                    x += format.Alignment == PdfTextAlignment.Center ? spare / 2 : spare;
                }
                var lineTop = top + i * lineHeight;
                if (clip && rect.Height > 0 && lineTop >= rect.Y + rect.Height)
                {
                    break;
                }
                placed.Add((lines[i], x, lineTop));
            }
            operations.Add(g =>
            {
                var state = g.Save();
                if (clip && rect.Width > 0 && rect.Height > 0)
                {
                    g.IntersectClip(new XRect(rect.X, rect.Y, rect.Width, rect.Height));
                }
                foreach (var line in placed)
                {
                    g.DrawString(line.Text, xFont, xBrush, new XPoint(line.X, line.Y), XStringFormats.TopLeft);
                }
                g.Restore(state);
            });
        }

        /// <summary>Replays what was drawn, with the surface's origin at (x, y) on the page.</summary>
        internal void Render(XGraphics g, double x, double y)
        {
            var state = g.Save();
            g.TranslateTransform(x, y);
            foreach (var operation in operations)
            {
                operation(g);
            }
            g.Restore(state);
        }
    }

    /// <summary>Line breaking and measuring of text with PDFsharp's font metrics.</summary>
    internal static class TextLayout
    {
        static readonly object gate = new object();
        static XGraphics measure;

        internal static float Width(string text, PdfFont font)
        {
            lock (gate)
            {
                measure ??= XGraphics.CreateMeasureContext(new XSize(2000, 2000), XGraphicsUnit.Point, XPageDirection.Downwards);
                return (float)measure.MeasureString(text, font.XFont).Width;
            }
        }

        /// <summary>
        /// The lines of the text: broken at line feeds, and when maxWidth is above zero also at
        /// spaces (or inside a word longer than the width) so that each line fits.
        /// </summary>
        internal static List<string> Lines(string text, PdfFont font, float maxWidth)
        {
            var lines = new List<string>();
            foreach (var paragraph in (text ?? "").Replace("\r\n", "\n").Split('\n'))
            {
                if (maxWidth <= 0 || Width(paragraph, font) <= maxWidth)
                {
                    lines.Add(paragraph);
                    continue;
                }
                var current = "";
                foreach (var word in paragraph.Split(' '))
                {
                    var candidate = current.Length == 0 ? word : current + " " + word;
                    if (Width(candidate, font) <= maxWidth)
                    {
                        current = candidate;
                        continue;
                    }
                    if (current.Length > 0)
                    {
                        lines.Add(current);
                    }
                    current = word;
                    while (current.Length > 1 && Width(current, font) > maxWidth)
                    {
                        int fit = 1;
                        while (fit < current.Length && Width(current.Substring(0, fit + 1), font) <= maxWidth)
                        {
                            fit++;
                        }
                        lines.Add(current.Substring(0, fit));
                        current = current.Substring(fit);
                    }
                }
                lines.Add(current);
            }
            return lines;
        }
    }
}
