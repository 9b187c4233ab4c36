namespace SolnoRia.ClientFramework.Print.Models
{
    /// <summary>
    /// Contains a definition for a cell value on the PDF and its format based on the PDF.
    /// content x, and content available width must all be defined in the points units.
    /// </summary>
    public class CellModel
    {
        /// <summary>
        /// Initializes a cell with its content and format.
        /// </summary>
        /// <param name="content">
        /// content of a cell. trailing white space is removed; null becomes an empty string.
        /// </param>
        /// <param name="isBold">
        /// a flag to identify when a content is bolded or not
        /// </param>
        /// <param name="isUnderline">
        /// a flag to identify when a content is underlined or not
        /// </param>
        /// <param name="fontSize">
        /// a font size to identify the y like in a column or row
        /// Use it to manage line heights to prevent the string overlapps.
        /// </param>
        public CellModel(string content, bool isBold, bool isUnderline, int fontSize = 10)
        {
            // Whitespace-only content also ends up empty, since TrimEnd removes all of it, but
            // leading spaces are kept. Example: "  Total  " becomes "  Total".
            Content = string.IsNullOrEmpty(content) ? string.Empty : content.TrimEnd();
            IsBold = isBold;
            IsUnderline = isUnderline;
            // X and AvailableWidth stay 0 here until RowModel places the cell in a row or the
            // other constructor sets them.
            FontSize = fontSize;
        }

        /// <summary>
        /// a getter. variable access level is private.
        /// </summary>
        public string Content { get; private set; }

        /// <summary>
        /// x position of the cell content.
        /// </summary>
        public double X { get; set; }

        /// <summary>
        /// a getter. initialized though the constructor in order to prevent 
        /// value change unexpectedly
        /// </summary>
        public bool IsBold { get; private set; }

        /// <summary>
        /// a getter. initialized though the constructor in order to prevent 
        /// value change unexpectedly
        /// </summary>
        public bool IsUnderline { get; private set; }

        /// <summary>
        /// available width of the cell content.
        /// </summary>
        public double AvailableWidth { get; set; }

        /// <summary>
        /// font size of the cell content.
        /// </summary>
        public int FontSize { get; set; }

        /// <summary>
        /// overload for initailize AvailableWidth, X.
        /// </summary>
        public CellModel(string content, bool isBold, bool isUnderline, double availableWidth, double x, int fontSize = 10)
            : this(content, isBold, isUnderline, fontSize)
        {
            // Runs after the chained constructor, so content, style and font size are already set.
            X = x;
            AvailableWidth = availableWidth;
        }
    }
}
