// Stands in for Syncfusion.Pdf.Parsing.PdfLoadedDocument: a saved PDF read back (with PDFsharp's
// reader) so that PdfDocument.Merge can take its pages.
using System;
using System.IO;
using PdfSharp.Pdf.IO;

namespace Syncfusion.Pdf.Parsing
{
    public class PdfLoadedDocument : IDisposable
    {
        public PdfLoadedDocument(Stream file)
        {
            if (file.CanSeek)
            {
                file.Position = 0;
            }
            var memory = new MemoryStream();
            file.CopyTo(memory);
            Bytes = memory.ToArray();
            PageCount = PdfReader.Open(new MemoryStream(Bytes), PdfDocumentOpenMode.Import).PageCount;
        }

        internal byte[] Bytes { get; }

        internal int PageCount { get; }

        public void Close()
        {
        }

        public void Dispose()
        {
        }
    }
}
