// Stand-in for PdfiumViewer's PdfDocument (the library is not served): a PDF file opened to read its page count,
// through PDFsharp.
using System;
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

        public int PageCount => _document.PageCount;

        public static PdfDocument Load(string path)
        {
            return new PdfDocument(PdfReader.Open(path, PdfDocumentOpenMode.Import));
        }

        public void Dispose()
        {
            _document.Dispose();
        }
    }
}
