// Stand-in for PdfiumViewer's PdfDocument: the document is read with PDFsharp, which counts its pages; no renderer is
// at hand, so the print document sends each page to the printer blank.
using System;
using System.Drawing.Printing;
using System.IO;
using PdfSharp.Pdf.IO;

namespace PdfiumViewer
{
    public class PdfDocument : IDisposable
    {
        private readonly PdfSharp.Pdf.PdfDocument _document;

        private PdfDocument(PdfSharp.Pdf.PdfDocument document)
        {
            _document = document;
        }

        public static PdfDocument Load(string path)
        {
            using (var stream = File.OpenRead(path))
                return new PdfDocument(PdfReader.Open(stream, PdfDocumentOpenMode.Import));
        }

        public int PageCount => _document.PageCount;

        /// <summary>A print document of PageCount pages.</summary>
        public PrintDocument CreatePrintDocument()
        {
            var printDocument = new PrintDocument();
            var page = 0;
            printDocument.BeginPrint += (s, e) => page = 0;
            printDocument.PrintPage += (s, e) => e.HasMorePages = ++page < PageCount;
            return printDocument;
        }

        public void Dispose() => _document.Dispose();
    }
}
