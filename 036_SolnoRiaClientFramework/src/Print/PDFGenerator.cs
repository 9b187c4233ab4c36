/*
 * Lays out a paginated PDF on a fixed line grid. Each page starts with a title, and rows are
 * placed by a line counter that CanDraw compares with the page's line limit; a new page opens when
 * a row would not fit. A row's height comes from measuring each cell's text at its width, and
 * cells are drawn into rectangles a whole number of lines high. One XGraphics for the current page
 * is kept in _Graphics and replaced on each new page. Callers draw first, then call DrawFooter,
 * which closes that graphics and stamps every page, then SaveDocument and Dispose.
 */
using System;
using System.Linq;
using SolnoRia.ClientFramework.Print.ArabicUnshaping;
using SolnoRia.ClientFramework.Print.Models;
using PdfSharp.Drawing;
using PdfSharp.Pdf;

namespace SolnoRia.ClientFramework.Print
{
    public class PDFGenerator : IDisposable
    {
        private readonly PdfLayoutConfig _LayoutConfig;
        // PDF Components
        private PdfDocument _Document;
        private PdfPage _Page;
        private XGraphics _Graphics;
        private readonly FontManager _FontManager;
        private readonly XFont _TitleFont;
        private readonly XFont _FooterFont;
        private readonly XPen _ThinPen = new XPen(XColors.Black, 0.5);
        /// <summary>
        /// The next free line on the current page; CreatePage resets it to 1, and each drawn row
        /// adds its line count.
        /// </summary>
        private int _LineNumber;
        private int _PageNumber;


        /// <summary>
        /// Width between the left and right margins of the current page, in points.
        /// </summary>
        public double AvailableWidth => _Page.Width.Point - _LayoutConfig.LeftMargin - _LayoutConfig.RightMargin;
        /// <summary>
        /// The first page and its title are created here, so drawing can start at once.
        /// </summary>
        public PDFGenerator(PdfLayoutConfig layoutConfig)
        {
            _FontManager = new FontManager(layoutConfig.FontFamilyName);
            _LayoutConfig = layoutConfig;
            _TitleFont = _FontManager.TitleFont;
            _FooterFont = _FontManager.FooterFont;
            _Document = new PdfDocument();
            CreatePage();
        }

        #region help for counting lines

        private void IncreaseLine(int lines)
        {
            _LineNumber += lines;
        }

        #endregion
        #region export elements

        /// <summary>
        /// A row that doesn't fit on the rest of the page moves whole to a new page. Every cell
        /// starts at the same y and gets the row's full line count as its height. These cells use
        /// their full AvailableWidth, though CalculateRowLines measured them at AvailableWidth
        /// minus ColumnMargin.
        /// </summary>
        public void DrawARow(RowModel row)
        {
            int lines = CalculateRowLines(row);
            if (!CanDraw(lines))
            {
                CreatePage();
            }
            double height = CalculateHeight(_LineNumber);
            foreach (CellModel cell in row.Cells)
            {
                DrawContent(_FontManager.GetFont(cell.IsBold, cell.IsUnderline, cell.FontSize), cell.Content, cell.X, height, cell.AvailableWidth, lines);
            }
            IncreaseLine(lines);
        }

        /// <summary>
        /// Reserves rowNumber blank lines when they fit; otherwise a new page is started and no
        /// lines are added below its title.
        /// </summary>
        public void DrawEmptyRow(int rowNumber)
        {
            if (CanDraw(rowNumber))
            {
                IncreaseLine(rowNumber);
                return;
            }
            CreatePage();
        }

        /// <summary>
        /// The header is drawn first and drawn again at the top of each new page a body row moves
        /// to. Example with the defaults: a limit of 38, _LineNumber 36 and a 3-line row give 38 -
        /// 36 = 2 &lt; 3, so the header is repeated on a new page before that row.
        /// </summary>
        public void DrawTable(TableModel table)
        {
            int headerLines = CalculateRowLines(table.Header);
            if (!CanDraw(headerLines))
            {
                CreatePage();
            }
            DrawTableRow(table.Header, table.CanDrawHeaderBackground, headerLines);
            // table rows
            foreach (var row in table.Rows)
            {
                int lines = CalculateRowLines(row);
                if (!CanDraw(lines))
                {
                    CreatePage();
                    DrawTableRow(table.Header, table.CanDrawHeaderBackground, headerLines);
                }
                DrawTableRow(row, false, lines);
            }
        }
        private void DrawTableRow(RowModel row, bool canDrawBackgroundColor, int lines)
        {
            double height = CalculateHeight(_LineNumber);
            foreach (CellModel cell in row.Cells)
            {
                if (canDrawBackgroundColor)
                {
                    // The background is filled before the text is drawn, so the text lies on top
                    // of it.
                    this._Graphics.DrawRectangle(new XSolidBrush(_LayoutConfig.TableHeaderBackgroundColor), cell.X, height, cell.AvailableWidth, lines * _LayoutConfig.LineHeight);
                }
                DrawContent(_FontManager.GetFont(cell.IsBold, cell.IsUnderline, cell.FontSize), cell.Content, cell.X, height, cell.AvailableWidth - _LayoutConfig.ColumnMargin, lines);
            }
            IncreaseLine(lines);
        }

        /// <summary>
        /// Draws a rule 2 points below the top of the current line when at least one line remains;
        /// the line counter is not advanced.
        /// </summary>
        public void DrawALine()
        {
            if (CanDraw(1))
            {
                double height = CalculateHeight(_LineNumber) + 2;
                _Graphics.DrawLine(_ThinPen, _LayoutConfig.LeftMargin, height, _Page.Width.Point - _LayoutConfig.RightMargin, height);
            }
        }
        #endregion

        #region help for calculating

        /// <summary>
        /// A row is as tall as its tallest cell. Empty cells count as 0, so a row of empty cells
        /// takes no lines. A row with no cells makes LINQ Max throw.
        /// </summary>
        private int CalculateRowLines(RowModel row)
        {
            return row.Cells.Max(x => CalculateLines(x.Content, _FontManager.GetFont(x.IsBold, x.IsUnderline, x.FontSize), x.AvailableWidth - _LayoutConfig.ColumnMargin));
        }


        /// <summary>
        /// The formatter measures with the current page's graphics, so those graphics must be open.
        /// </summary>
        private int CalculateLines(string content, XFont font, double availableWidth)
        {
            if (string.IsNullOrEmpty(content))
            {
                return 0;
            }
            var formatter = new CoConTextFormatter(_Graphics);
            return formatter.MeasureLines(font, content, availableWidth);
        }
        #endregion
        #region help for drawing page

        private void DrawContent(XFont font, string content, double x, double y, double availableWidth, int lines)
        {
            string contentToDraw = ParseContentByConfiguration(content);
            var formatter = new CoConTextFormatter(_Graphics);

            var xRect = new XRect(x, y, availableWidth, lines * _LayoutConfig.LineHeight);
            formatter.DrawString(contentToDraw, font, XBrushes.Black, xRect);
        }

        private string ParseContentByConfiguration(string content)
        {
            if (_LayoutConfig.IsArabicSupport && IsArabicText(content))
            {
                return ReverseArabicCharacters(content);
            }
            return content;
        }

        /// <summary>
        /// The Arabic text goes through Unshaper's two conversions, and then its characters are
        /// reversed in order.
        /// </summary>
        private string ReverseArabicCharacters(string content)
        {
            return new string(Unshaper.DecodeEncodedNonAsciiCharacters(Unshaper.GetUnShapedUnicode(content)).Reverse().ToArray());
        }

        /// <summary>
        /// One character in U+0600 to U+06FF is enough to treat the whole string as Arabic; null
        /// counts as not Arabic.
        /// </summary>
        private bool IsArabicText(string text)
        {
            foreach (char c in text ?? string.Empty)
            {
                if (c >= 0x0600 && c <= 0x06FF)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// On a fresh page (_LineNumber 1) with the default limit of 38, 37 lines fit.
        /// </summary>
        private bool CanDraw(int lines) => this._LayoutConfig.MaximumLinesPerPage - this._LineNumber >= lines;

        public void DrawFooter()
        {
            // The current page's graphics are closed because a new XGraphics is opened for each
            // page below; _Graphics stays null afterwards, so this must follow all other drawing.
            this._Graphics?.Dispose();
            this._Graphics = null;
            for (int i = 0; i < this._Document.PageCount; i++)
            {
                PdfPage currentPage = this._Document.Pages[i];
                using (XGraphics g = XGraphics.FromPdfPage(currentPage))
                {
                    // Draws a rule at BottomMargin above each page's bottom edge, then the page
                    // number as current/total beside it.
                    g.DrawLine(_ThinPen, _LayoutConfig.LeftMargin, currentPage.Height.Point - _LayoutConfig.BottomMargin, _Page.Width.Point - _LayoutConfig.RightMargin, currentPage.Height.Point - _LayoutConfig.BottomMargin);
                    g.DrawString(
                    $"{(i + 1)}/{_Document.PageCount}",
                    this._FooterFont, XBrushes.Black,
                    new XPoint((currentPage.Width.Point - this._LayoutConfig.LeftMargin - this._LayoutConfig.RightMargin) - 100, (currentPage.Height.Point) - this._LayoutConfig.BottomMargin + 10),
                    XStringFormats.CenterLeft);
                }
            }
        }

        #endregion

        #region page settings

        private void CreatePage()
        {
            _Graphics?.Dispose();
            _Page = _Document.AddPage();
            _Graphics = XGraphics.FromPdfPage(_Page);
            _PageNumber++;

            _LineNumber = 1;
            DrawTitle();
        }
        private void DrawTitle()
        {
            // The MeetingTitle label and the configured title each get the Arabic handling before
            // they are joined.
            string content = $"{ParseContentByConfiguration(LocalTextHelper.GetLocText("MeetingTitle"))}: {ParseContentByConfiguration(_LayoutConfig.Title)}";
            _Graphics.DrawString(content, _TitleFont, XBrushes.Black, new XPoint(_LayoutConfig.LeftMargin, 40));
            _Graphics.DrawLine(_ThinPen, _LayoutConfig.LeftMargin, _LayoutConfig.TitleHeight, _Page.Width.Point - _LayoutConfig.RightMargin, _LayoutConfig.TitleHeight);
        }
        private double CalculateHeight(int line)
        {
            // Turns a line number into a y position: TitleHeight plus LineHeight per line, minus
            // 12 points.
            return _LayoutConfig.TitleHeight + (_LayoutConfig.LineHeight * line) - 12;
        }
        #endregion
        #region save pdf


        /// <summary>
        /// A file already at the path is deleted before saving, so the path is overwritten.
        /// </summary>
        public void SaveDocument(string filePath)
        {
            if (System.IO.File.Exists(filePath))
            {
                System.IO.File.Delete(filePath);
            }

            _Document?.Save(filePath);
        }

        #endregion
        #region release instance
        /// <summary>
        /// _Document is set to null, so a later SaveDocument call does nothing.
        /// </summary>
        public void Dispose()
        {
            _Graphics?.Dispose();
            _Page?.Close();
            _Document?.Close();
            _Document?.Dispose();
            _Document = null;
        }
        #endregion
    }
}
