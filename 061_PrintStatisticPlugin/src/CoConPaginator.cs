using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;

namespace PrintStatisticPlugin
{
    /// <summary>
    /// Class CoConPaginator to procduce Pages
    /// </summary>
    public class CoConPaginator : DocumentPaginator
    {
        /// <summary>
        /// Delegate DrawHeaderFooter
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="bounds">The bounds.</param>
        /// <param name="pageNr">The page nr.</param>
        public delegate void DrawHeaderFooter(DrawingContext context, Rect bounds, int pageNr);

        /// <summary>
        /// The paginator
        /// </summary>
        private DocumentPaginator paginator;

        /// <summary>
        /// Initializes a new instance of the <see cref="CoConPaginator"/> class.
        /// </summary>
        /// <param name="document">The document.</param>
        /// <param name="pageWidth">Width of the page.</param>
        /// <param name="pageHeight">Height of the page.</param>
        public CoConPaginator(FlowDocument document, double pageWidth, double pageHeight)
        {
            // The source document is copied through a XAML round trip so the copy can be paginated
            // without changing the source document's layout or its page settings.
            System.IO.MemoryStream mem = new System.IO.MemoryStream();
            TextRange oldRange = new TextRange(document.ContentStart, document.ContentEnd);
            // Only content that the XAML text format can save reaches the copy; anything outside
            // that format is dropped.
            oldRange.Save(mem, DataFormats.Xaml);
            // The stream must be rewound before loading, or Load would read from the end and the
            // copy would stay empty.
            mem.Seek(0, System.IO.SeekOrigin.Begin);
            FlowDocument pag = new FlowDocument();
            TextRange newRange = new TextRange(pag.ContentStart, pag.ContentEnd);
            newRange.Load(mem, DataFormats.Xaml);
            // The paginator is taken from the copied document, so every page and count comes from
            // the copy and not from the caller's document.
            this.paginator = ((IDocumentPaginatorSource)pag).DocumentPaginator;
            this.paginator.PageSize = new Size(pageWidth, pageHeight);
            // A maximal column width keeps the text in one column across the page instead of the
            // flow document's automatic multi-column layout.
            pag.ColumnWidth = double.MaxValue;
            pag.PageWidth = pageWidth;
            pag.PageHeight = pageHeight;
            // Five units of horizontal padding on each side and none at top and bottom; for
            // example a 793-wide page leaves 783 for text.
            pag.PagePadding = new Thickness(5, 0, 5, 0);
        }

        /// <summary>
        /// When overridden in a derived class, gets the document element that is composed on the specified page.
        /// </summary>
        /// <param name="pageNumber">The zero-based page number of the document page that is needed.</param>
        /// <returns>The element that is made up on the specified page.</returns>
        public override DocumentPage GetPage(int pageNumber)
        {
            // Page numbers are zero-based and are passed through unchanged to the inner paginator.
            return this.paginator.GetPage(pageNumber);
        }

        /// <summary>
        /// When overridden in a derived class, gets a value indicating whether <see cref="P:System.Windows.Documents.DocumentPaginator.PageCount" /> truly reflects a count of the number of pages the document element being paginated is composed on.
        /// </summary>
        /// <returns>true if the pagination has finished and the <see cref="P:System.Windows.Documents.DocumentPaginator.PageCount" /> value exactly matches the number of numbered pages; false if the pagination is still ongoing and the <see cref="P:System.Windows.Documents.DocumentPaginator.PageCount" /> value might or might not exactly match the number of numbered pages.</returns>
        public override bool IsPageCountValid
        {
            get { return this.paginator.IsPageCountValid; }
        }

        /// <summary>
        /// When overridden in a derived class, gets a count of the number of numbered pages currently formatted.
        /// </summary>
        /// <returns>A count of the number of pages that have been formatted.</returns>
        public override int PageCount
        {
            get { return this.paginator.PageCount; }
        }

        /// <summary>
        /// When overridden in a derived class, gets or sets the suggested size of pages.
        /// </summary>
        /// <returns>A <see cref="T:System.Windows.Size" /> value used as the suggested page size; usually this value is set by the consumer of the <see cref="T:System.Windows.Documents.DocumentPaginator" /> to suggest a size for the paginator to use.</returns>
        public override Size PageSize
        {
            get
            {
                return this.paginator.PageSize;
            }

            set
            {
                // Changing the size here reflows the copied document, so page counts read earlier
                // may no longer hold.
                this.paginator.PageSize = value;
            }
        }

        /// <summary>
        /// When overridden in a derived class, the document element on which paging is performed.
        /// </summary>
        /// <returns>An <see cref="T:System.Windows.Documents.IDocumentPaginatorSource" /> representing the source element made up on the pages generated using the <see cref="T:System.Windows.Documents.DocumentPaginator" />.</returns>
        public override IDocumentPaginatorSource Source
        {
            get { return this.paginator.Source; }
        }
    }
}
