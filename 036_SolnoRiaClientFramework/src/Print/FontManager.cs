/*
 * Builds PdfSharp fonts of one family: the title and footer fonts are made once in the
 * constructor, and GetFont makes a new font on each call from bold and underline flags and a size.
 */
using PdfSharp.Drawing;

namespace SolnoRia.ClientFramework.Print
{
    public class FontManager
    {
        private readonly string _FontFamilyName;
        public XFont TitleFont { get; }
        public XFont FooterFont { get; }

        public FontManager(string fontFamilyName)
        {
            _FontFamilyName = fontFamilyName;
            TitleFont = new XFont(_FontFamilyName, 15, XFontStyleEx.Bold);
            FooterFont = new XFont(_FontFamilyName, 10, XFontStyleEx.Regular);
        }
        /// <summary>
        /// Underline is combined with Bold when both flags are set; with neither flag the Regular
        /// style is used.
        /// </summary>
        public XFont GetFont(bool isBold, bool isUnderline, int fontSize)
        {
            if (isUnderline)
            {
                return isBold
                    ? new XFont(_FontFamilyName, fontSize, XFontStyleEx.Bold | XFontStyleEx.Underline)
                    : new XFont(_FontFamilyName, fontSize, XFontStyleEx.Underline);
            }
            return isBold
                ? new XFont(_FontFamilyName, fontSize, XFontStyleEx.Bold)
                : new XFont(_FontFamilyName, fontSize, XFontStyleEx.Regular);
        }
    }
}
