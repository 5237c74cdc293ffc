// Stands in for the Syncfusion.Pdf document types (PdfDocument, pages, page settings, page
// templates, composite fields, merging). Saving hands the pages on to PDFsharp: each page's
// drawing is replayed inside its margins, the document's top and bottom templates on every page.
using System;
using System.Collections.Generic;
using System.IO;
using PdfSharp.Drawing;
using PdfSharp.Pdf.IO;
using Syncfusion.Drawing;
using Syncfusion.Pdf.Graphics;
using Syncfusion.Pdf.Parsing;

namespace Syncfusion.Pdf
{
    public enum PdfPageOrientation
    {
        Portrait
    }

    public enum PdfLayoutType
    {
        Paginate
    }

    public enum PdfLayoutBreakType
    {
        FitPage
    }

    public class PdfMargins
    {
        /// <summary>
        /// Left and Right can be set only through All here, and Top and Bottom only inside this
        /// assembly; the Syncfusion class lets each side be set on its own.
        /// </summary>
        public float Left { get; private set; } = 40;
        internal float Top { get; set; } = 40;
        public float Right { get; private set; } = 40;
        internal float Bottom { get; set; } = 40;

        public float All
        {
            set { Left = Top = Right = Bottom = value; }
        }

        internal PdfMargins Copy() => new PdfMargins { Left = Left, Top = Top, Right = Right, Bottom = Bottom };
    }

    /// <summary>Settings for pages added from now on: A4 in points, 40pt margins by default.</summary>
    public class PdfPageSettings
    {
        public PdfPageOrientation Orientation { get; set; }

        public PdfMargins Margins { get; } = new PdfMargins();

        /// <summary>
        /// The page size is fixed at A4 here and Orientation is never read; the Syncfusion settings
        /// let the page size be changed.
        /// </summary>
        public float Width { get; } = 595f;

        internal float Height { get; } = 842f;
    }

    public class PdfPageTemplateElement
    {
        public PdfPageTemplateElement(RectangleF bounds)
        {
            Bounds = bounds;
            Graphics = new PdfGraphics(() => Bounds.Size);
        }

        public RectangleF Bounds { get; }

        public PdfGraphics Graphics { get; }
    }

    public class PdfDocumentTemplate
    {
        public PdfPageTemplateElement Top { get; set; }

        public PdfPageTemplateElement Bottom { get; set; }
    }

    /// <summary>
    /// Has no members here, unlike the Syncfusion page label.
    /// </summary>
    public class PdfPageLabel
    {
    }

    public class PdfPage
    {
        readonly PdfMargins margins;

        internal PdfPage(PdfDocument document, float width, float height, PdfMargins margins)
        {
            Document = document;
            Width = width;
            Height = height;
            this.margins = margins;
            Graphics = new PdfGraphics(() => new SizeF(
                Width - margins.Left - margins.Right,
                Height - margins.Top - margins.Bottom - TemplateHeight(Document.Template.Top) - TemplateHeight(Document.Template.Bottom)));
        }

        /// <summary>A page taken whole from a loaded document by PdfDocument.Merge.</summary>
        internal PdfPage(byte[] source, int index)
        {
            Source = source;
            SourceIndex = index;
        }

        public PdfGraphics Graphics { get; }

        internal PdfDocument Document { get; }

        internal float Width { get; }

        internal float Height { get; }

        internal byte[] Source { get; }

        internal int SourceIndex { get; }

        static float TemplateHeight(PdfPageTemplateElement template) => template?.Bounds.Height ?? 0;

        internal void Render(PdfSharp.Pdf.PdfPage target)
        {
            target.Width = XUnit.FromPoint(Width);
            target.Height = XUnit.FromPoint(Height);
            var top = Document.Template.Top;
            var bottom = Document.Template.Bottom;
            using (var g = XGraphics.FromPdfPage(target))
            {
                var clientTop = margins.Top + TemplateHeight(top);
                Graphics.Render(g, margins.Left, clientTop);
                top?.Graphics.Render(g, margins.Left + top.Bounds.X, margins.Top);
                bottom?.Graphics.Render(g, margins.Left + bottom.Bounds.X, clientTop + Graphics.ClientSize.Height);
            }
        }
    }

    public class PdfPageCollection
    {
        readonly PdfDocument document;
        readonly List<PdfPage> pages = new List<PdfPage>();

        internal PdfPageCollection(PdfDocument document)
        {
            this.document = document;
        }

        internal int Count => pages.Count;

        internal PdfPage this[int index] => pages[index];

        public PdfPage Add()
        {
            var settings = document.PageSettings;
            var page = new PdfPage(document, settings.Width, settings.Height, settings.Margins.Copy());
            pages.Add(page);
            return page;
        }

        public int IndexOf(PdfPage page) => pages.IndexOf(page);

        internal void AddImported(PdfPage page) => pages.Add(page);

        internal void Clear() => pages.Clear();
    }

    public class PdfDocument
    {
        public PdfDocument()
        {
            Pages = new PdfPageCollection(this);
        }

        public PdfPageSettings PageSettings { get; } = new PdfPageSettings();

        public PdfPageCollection Pages { get; }

        public PdfDocumentTemplate Template { get; } = new PdfDocumentTemplate();

        /// <summary>Appends every page of the loaded documents, in order.</summary>
        public static void Merge(PdfDocument dest, PdfLoadedDocument[] sourceDocuments)
        {
            foreach (var source in sourceDocuments)
            {
                for (int i = 0; i < source.PageCount; i++)
                {
                    dest.Pages.AddImported(new PdfPage(source.Bytes, i));
                }
            }
        }

        /// <summary>Writes the document as PDF to the stream, which is left open.</summary>
        public void Save(Stream stream)
        {
            var output = new PdfSharp.Pdf.PdfDocument();
            var opened = new Dictionary<byte[], PdfSharp.Pdf.PdfDocument>();
            for (int i = 0; i < Pages.Count; i++)
            {
                var page = Pages[i];
                if (page.Source != null)
                {
                    if (!opened.TryGetValue(page.Source, out var source))
                    {
                        source = PdfReader.Open(new MemoryStream(page.Source), PdfDocumentOpenMode.Import);
                        opened[page.Source] = source;
                    }
                    output.AddPage(source.Pages[page.SourceIndex]);
                }
                else
                {
                    page.Render(output.AddPage());
                }
            }
            output.Save(stream, false);
        }

        /// <summary>
        /// The completely argument is ignored here and only the page list is emptied.
        /// </summary>
        public void Close(bool completely)
        {
            Pages.Clear();
        }
    }

    /// <summary>A line of text drawn into given bounds, as on a page template.</summary>
    public class PdfCompositeField
    {
        readonly PdfFont font;
        readonly PdfBrush brush;
        readonly string text;

        public PdfCompositeField(PdfFont font, PdfBrush brush, string text)
        {
            this.font = font;
            this.brush = brush;
            this.text = text;
        }

        public RectangleF Bounds { get; set; }

        public void Draw(PdfGraphics graphics, PointF location)
        {
            // The text is drawn exactly as given: this stub takes no automatic fields, so no page
            // number or other field value is filled in.
            graphics.DrawText(text, font, brush, new RectangleF(location.X, location.Y, Bounds.Width, Bounds.Height), null, true);
        }
    }
}
