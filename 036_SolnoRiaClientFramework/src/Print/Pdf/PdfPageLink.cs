using System.Drawing;

namespace SolnoRia.ClientFramework.Print.Pdf
{
    /// <summary>
    /// Represents a clickable area on a PDF page.
    /// </summary>
    public class PdfPageLink
    {
        /// <summary>
        /// Gets the bounds of the clickable area.
        /// </summary>
        public RectangleF Bounds { get; private set; }

        /// <summary>
        /// Gets the target page to which the link refers. This may be <c>null</c>.
        /// </summary>
        public int? TargetPage { get; private set; }

        /// <summary>
        /// Gets the redirection URI to which the link refers. This may be <c>null</c>.
        /// </summary>
        public string Uri { get; private set; }

        /// <summary>
        /// Initializes a new instance of the PdfPageLink class.
        /// </summary>
        public PdfPageLink(RectangleF bounds, int? targetPage, string uri)
        {
            // Nothing is checked: either TargetPage or Uri may be null, and Bounds is a struct, so
            // the passed value is copied.
            Bounds = bounds;
            TargetPage = targetPage;
            Uri = uri;
        }
    }
}
