using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;

namespace SolnoRia.ClientFramework.Print.Pdf {
    /// <summary>
    /// Represents a PDF document.
    /// </summary>
    public interface IPdfDocument : IDisposable {
        /// <summary>
        /// Gets the number of pages in the document.
        /// </summary>
        int PageCount { get; }

        /// <summary>
        /// Gets the bookmarks contained within the document.
        /// </summary>
        PdfBookmarkCollection Bookmarks { get; }

        /// <summary>
        /// Gets the sizes of every page within the document.
        /// </summary>
        IList<SizeF> PageSizes { get; }

        /// <summary>
        /// Default Render method.
        /// </summary>
        /// <param name="page">The zero-based page to render.</param>
        /// <param name="graphics">The graphics object to render to.</param>
        /// <param name="dpiX">The horizontal resolution at which to render.</param>
        /// <param name="dpiY">The vertical resolution at which to render.</param>
        /// <param name="bounds">The bounds, in points, of the portion of the page to render.</param>
        /// <param name="forPrinting">Whether the target is a printer.</param>
        void Render(int page, Graphics graphics, float dpiX, float dpiY, Rectangle bounds, bool forPrinting);

        /// <summary>
        /// Render the PDF page.
        /// </summary>
        /// <remarks>
        /// If an error is encountered, no image will be drawn. If you need specific error information, try
        /// PdfDocument extension methods.
        /// 
        /// For transparent background,
        ///  PdfRenderFlags.Transparent should be used and then
        ///  graphics.CompositingMode = CompositingMode.SourceOver
        /// 
        /// Station             PrintCompatible         PrintUnCompatible
        /// --------------------------------------------------------------
        /// Transparent         same as screen          transparent nearly
        /// Opaque              same as screen          same as screen
        /// </remarks>
        /// <param name="page">The zero-based page to render. Use <see cref="PdfDocument.PageCount" /> to get the number of available pages.</param>
        /// <param name="graphics">The graphics object to render to.</param>
        /// <param name="dpiX">The horizontal resolution at which to render.</param>
        /// <param name="dpiY">The vertical resolution at which to render.</param>
        /// <param name="bounds">The bounds, in points, of the portion of the page to render.</param>
        /// <param name="flags">Rendering flags, control how the page is rendered.</param>
        /// <seealso cref="PdfRenderFlags"/>
        void Render(int page, Graphics graphics, float dpiX, float dpiY, Rectangle bounds, PdfRenderFlags flags);

        /// <summary>
        /// Render the PDF page.
        /// </summary>
        /// <param name="page">The zero-based page to render.</param>
        /// <param name="dpiX">The horizontal resolution at which to render.</param>
        /// <param name="dpiY">The vertical resolution at which to render.</param>
        /// <param name="forPrinting">Whether the target is a printer.</param>
        /// <returns>
        /// Image will be null if the page was not found or if the page failed to render.
        /// </returns>
        Image Render(int page, float dpiX, float dpiY, bool forPrinting);

        /// <summary>
        /// Render the PDF page.
        /// </summary>
        /// <remarks>
        /// If an error is encountered, no image will be returned. If you need specific error information, try
        /// PdfDocument extension methods.
        /// 
        /// For transparent background,
        ///  PdfRenderFlags.Transparent should be used and then
        ///  graphics.CompositingMode = CompositingMode.SourceOver
        /// 
        /// Station             PrintCompatible         PrintUnCompatible
        /// --------------------------------------------------------------
        /// Transparent         same as screen          transparent nearly
        /// Opaque              same as screen          same as screen
        /// </remarks>
        /// <param name="page">The zero-based page to render.</param>
        /// <param name="dpiX">The horizontal resolution at which to render.</param>
        /// <param name="dpiY">The vertical resolution at which to render.</param>
        /// <param name="flags">Rendering flags, control how the page is rendered.</param>
        /// <returns>
        /// Image will be null if the page was not found or if the page failed to render.
        /// </returns>
        /// <seealso cref="PdfRenderFlags"/>
        Image Render(int page, float dpiX, float dpiY, PdfRenderFlags flags);

        /// <summary>
        /// Render the PDF page.
        /// </summary>
        /// <param name="page">The zero-based page to render.</param>
        /// <param name="width">The target width in pixels.</param>
        /// <param name="height">The target height in pixels.</param>
        /// <param name="dpiX">The logical horizontal resolution.</param>
        /// <param name="dpiY">The logical vertical resolution.</param>
        /// <param name="forPrinting">Whether the target is a printer.</param>
        /// <returns>
        /// Image will be null if the page was not found or if the page failed to render.
        /// </returns>
        Image Render(int page, int width, int height, float dpiX, float dpiY, bool forPrinting);

        /// <summary>
        /// Render the PDF page.
        /// </summary>
        /// <remarks>
        /// If an error is encountered, no image will be returned. If you need specific error information, try
        /// PdfDocument extension methods.
        /// 
        /// For transparent background,
        ///  PdfRenderFlags.Transparent should be used and then
        ///  graphics.CompositingMode = CompositingMode.SourceOver
        /// 
        /// Station             PrintCompatible         PrintUnCompatible
        /// --------------------------------------------------------------
        /// Transparent         same as screen          transparent nearly
        /// Opaque              same as screen          same as screen
        /// </remarks>
        /// <param name="page">The zero-based page to render.</param>
        /// <param name="width">The target width in pixels.</param>
        /// <param name="height">The target height in pixels.</param>
        /// <param name="dpiX">The logical horizontal resolution.</param>
        /// <param name="dpiY">The logical vertical resolution.</param>
        /// <param name="flags">Rendering flags, control how the page is rendered.</param>
        /// <returns>
        /// Image will be null if the page was not found or if the page failed to render.
        /// </returns>
        /// <seealso cref="PdfRenderFlags"/>
        Image Render(int page, int width, int height, float dpiX, float dpiY, PdfRenderFlags flags);

        /// <summary>
        /// Render the PDF page.
        /// </summary>
        /// <remarks>
        /// If an error is encountered, no image will be returned. If you need specific error information, try
        /// PdfDocument extension methods.
        /// 
        /// For transparent background,
        ///  PdfRenderFlags.Transparent should be used and then
        ///  graphics.CompositingMode = CompositingMode.SourceOver
        /// 
        /// Station             PrintCompatible         PrintUnCompatible
        /// --------------------------------------------------------------
        /// Transparent         same as screen          transparent nearly
        /// Opaque              same as screen          same as screen
        /// </remarks>
        /// <param name="page">The zero-based page to render.</param>
        /// <param name="width">The target width in pixels.</param>
        /// <param name="height">The target height in pixels.</param>
        /// <param name="dpiX">The logical horizontal resolution.</param>
        /// <param name="dpiY">The logical vertical resolution.</param>
        /// <param name="rotate">The rotation to perform.</param>
        /// <param name="flags">Rendering flags, control how the page is rendered.</param>
        /// <returns>
        /// Image will be null if the page was not found or if the page failed to render.
        /// </returns>
        /// <seealso cref="PdfRenderFlags"/>
        Image Render(int page, int width, int height, float dpiX, float dpiY, PdfRotation rotate, PdfRenderFlags flags);

        /// <summary>
        /// Save the document a file.
        /// </summary>
        /// <param name="path">The path.</param>
        void Save(string path);

        /// <summary>
        /// Save the document a stream.
        /// </summary>
        /// <remarks>
        /// When using the stream overload to save the document the stream
        /// is wrapped in a custom class that enables PDFium to write
        /// the document to the target stream. This wrapper class is passed
        /// directly to PDFium, as a consequence PDFium will cache
        /// written blocks internally (4096 bytes at a time).
        /// 
        /// This behavior may cause buffer related exceptions when the
        /// stream is closed immediately after this method call.
        /// Wrapping the stream in a BufferedStream instance and flushing the
        /// buffered stream before closing it will most likely resolve this.
        /// </remarks>
        /// <param name="stream"></param>
        void Save(Stream stream);

        /// <summary>
        /// Search entire document for a specific text.
        /// </summary>
        /// <param name="text">Text to search for.</param>
        /// <param name="matchCase">Whether the search should be case sensitive.</param>
        /// <param name="wholeWord">Whether to match only if the text is the entire word.</param>
        /// <returns>A list of matches in all pages for the search text.</returns>
        PdfMatches Search(string text, bool matchCase, bool wholeWord);

        /// <summary>
        /// Search page for a specific text.
        /// </summary>
        /// <param name="text">Text to search for.</param>
        /// <param name="matchCase">Whether the search should be case sensitive</param>
        /// <param name="wholeWord">Whether to match only if the text is the entire word.</param>
        /// <param name="page">Page to search in (0-based index).</param>
        /// <returns>A list of matches in the page for the search text.</returns>
        PdfMatches Search(string text, bool matchCase, bool wholeWord, int page);

        /// <summary>
        /// Search range of pages for a specific text.
        /// </summary>
        /// <param name="text">Text to search for.</param>
        /// <param name="matchCase">Whether the search should be case sensitive.</param>
        /// <param name="wholeWord">Whether to match only if the text is the entire word.</param>
        /// <param name="startPage">The start page to search in (0-based index).</param>
        /// <param name="endPage">The end page to search in (0-based index).</param>
        /// <returns>A list of matches in the page for the search text.</returns>
        PdfMatches Search(string text, bool matchCase, bool wholeWord, int startPage, int endPage);

        /// <summary>
        /// Create a PrintDocument for this instance.
        /// </summary>
        /// <remarks>
        /// If the document is disposed using the Dispose method, your
        /// PrintDocument instance will no longer be usable.
        /// </remarks>
        /// <returns>
        /// A PrintDocument.
        /// </returns>
        PrintDocument CreatePrintDocument();

        /// <summary>
        /// Create a PrintDocument for this instance and
        /// the provided print mode.
        /// </summary>
        /// <remarks>
        /// If the document is disposed using the Dispose method, your
        /// PrintDocument instance will no longer be usable.
        /// </remarks>
        /// <param name="printMode">The print mode to use for printing.</param>
        /// <returns>
        /// A PrintDocument.
        /// </returns>
        PrintDocument CreatePrintDocument(PdfPrintMode printMode);

        /// <summary>
        /// Create a PrintDocument for this instance and
        /// the provided settings.
        /// </summary>
        /// <remarks>
        /// If the document is disposed using the Dispose method, your
        /// PrintDocument instance will no longer be usable.
        /// The options in the settings parameter will be used as initial values
        /// but can still be changed by the user via the PrintDialog.
        /// </remarks>
        /// <param name="settings">The print settings to use for the PrintDocument</param>
        /// <returns>
        /// A PrintDocument.
        /// </returns>
        PrintDocument CreatePrintDocument(PdfPrintSettings settings);

        /// <summary>
        /// Gets all displayable links contained on the specified page.
        /// The area reserved for the page on screen/paper is passed via the
        /// <paramref name="size"/> parameter and used for translation of the bounds
        /// of each link.
        /// </summary>
        /// <param name="page">The zero-based page number.</param>
        /// <param name="size">The size of the page on screen/on paper.</param>
        /// <returns>All displayable links contained on the selected page.</returns>
        PdfPageLinks GetPageLinks(int page, Size size);

        /// <summary>
        /// Deletes the specified page from the document.
        /// </summary>
        /// <param name="page">The zero-based page number.</param>
        void DeletePage(int page);

        /// <summary>
        /// Rotates the specified page.
        /// </summary>
        /// <param name="page">The zero-based page number.</param>
        /// <param name="rotation">The new rotation for the page.</param>
        void RotatePage(int page, PdfRotation rotation);

        /// <summary>
        /// Gets information about the document.
        /// </summary>
        /// <returns>Information about the document.</returns>
        PdfInformation GetInformation();

        /// <summary>
        /// Gets text from the specified page.
        /// </summary>
        /// <param name="page">The zero-based page number.</param>
        /// <returns></returns>
        string GetPdfText(int page);

        /// <summary>
        /// Gets the text from the region identified by <see cref="PdfTextSpan.CharIndex"/> and <see cref="PdfTextSpan.CharCount"/>.
        /// </summary>
        /// <param name="textSpan">
        /// Text span containing the page number and character index and count.
        /// Character index and character count are zero-based.
        /// </param>
        /// <returns>Text.</returns>
        string GetPdfText(PdfTextSpan textSpan);

        /// <summary>
        /// Returns the bounds of the specified characters.
        /// </summary>
        /// <remarks>
        /// A single character may have multiple bounding boxes. In all other cases
        /// there will be only one bounds per character. The height of the bounding
        /// box will be the height of the font.
        /// </remarks>
        /// <param name="textSpan">
        /// Text span containing the page number and character index and count.
        /// Character index and count are zero-based.
        /// </param>
        /// <returns></returns>
        IList<PdfRectangle> GetTextBounds(PdfTextSpan textSpan);

        /// <summary>
        /// Transforms screen/paper coordinates to page coordinates in PDF units (1/72th inches).
        /// </summary>
        /// <param name="page">The page on which the points lie.</param>
        /// <param name="point">A point in screen/paper space</param>
        /// <returns>A point in PDF space</returns>
        PointF PointToPdf(int page, Point point);

        /// <summary>
        /// Transforms page coordinates in PDF units (1/72th inches) to screen/paper coordinates.
        /// </summary>
        /// <param name="page">The page on which the points lie.</param>
        /// <param name="point">A point in PDF space.</param>
        /// <returns>A point in screen/paper space</returns>
        Point PointFromPdf(int page, PointF point);

        /// <summary>
        /// Transforms a rectangle in screen/paper coordinates to page coordinates
        /// in PDF units (1/72th inches).
        /// </summary>
        /// <param name="page">The page on which the points lie.</param>
        /// <param name="rect">A rectangle in screen/paper space.</param>
        /// <returns>A rectangle in PDF space.</returns>
        RectangleF RectangleToPdf(int page, Rectangle rect);

        /// <summary>
        /// Transforms a rectangle in page coordinates in PDF units (1/72th inches)
        /// to screen/paper coordinates.
        /// </summary>
        /// <param name="page">The page on which the points lie.</param>
        /// <param name="rect">A rectangle in PDF space.</param>
        /// <returns>A rectangle in screen/paper space.</returns>
        Rectangle RectangleFromPdf(int page, RectangleF rect);
    }
}
