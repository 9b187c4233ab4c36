using System.Collections.Generic;
using System.Linq;
using PdfSharp.Drawing;
using PdfSharp.Drawing.Layout;

namespace SolnoRia.ClientFramework.Print
{
    /// <summary>
    /// Lays text out in lines of a given width on a PDF page: counts the lines a text takes and draws it wrapped
    /// (PDFsharp's XTextFormatter), breaking at spaces and at line breaks.
    /// </summary>
    public class CoConTextFormatter
    {
        private readonly XGraphics _graphics;

        public CoConTextFormatter(XGraphics graphics)
        {
            _graphics = graphics;
        }

        /// <summary>The number of lines the content takes in the width; a word wider than the width takes a line of its own.</summary>
        public int MeasureLines(XFont font, string content, double availableWidth)
        {
            int lines = 0;
            foreach (var paragraph in content.Replace("\r\n", "\n").Split('\n'))
            {
                lines++;
                var line = "";
                foreach (var word in paragraph.Split(' '))
                {
                    var candidate = line.Length == 0 ? word : line + " " + word;
                    if (line.Length > 0 && _graphics.MeasureString(candidate, font).Width > availableWidth)
                    {
                        lines++;
                        line = word;
                    }
                    else
                    {
                        line = candidate;
                    }
                }
            }
            return lines;
        }

        public void DrawString(string text, XFont font, XBrush brush, XRect layoutRectangle)
        {
            new XTextFormatter(_graphics).DrawString(text, font, brush, layoutRectangle, XStringFormats.TopLeft);
        }
    }
}
