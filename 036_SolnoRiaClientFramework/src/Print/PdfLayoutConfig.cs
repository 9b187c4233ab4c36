/*
 * Holds the page geometry, line limit, colours and font choice for PDFGenerator. The constructor
 * stores the title and picks a font family from a culture name, and only ar-SA turns on Arabic
 * text handling. Geometry values are in points; MaximumLinesPerPage counts rows.
 */
using PdfSharp.Drawing;

namespace SolnoRia.ClientFramework.Print
{
    public class PdfLayoutConfig
    {
        public string Title { get; private set; }
        public int MaximumLinesPerPage { get; set; } = 38;
        public double LeftMargin { get; set; } = 10;
        public double RightMargin { get; set; } = 10;
        public double TitleHeight { get; set; } = 60;
        public double LineHeight { get; set; } = 20;
        public double BottomMargin { get; set; } = 30;
        public string FontFamilyName { get; set; } = "Arial";
        public int ColumnMargin { get; private set; } = 5;
        public XColor TableHeaderBackgroundColor { get; set; } = XColors.LightGray;
        public bool IsArabicSupport { get; private set; }

        public PdfLayoutConfig(string title, string cultureInfo)
        {
            Title = title;
            // Every branch sets FontFamilyName, so the Arial default is always replaced; the
            // listed European cultures and any culture not listed get Calibri.
            switch (cultureInfo)
            {
                case "en-GB":
                case "es-ES":
                case "fi-FI":
                case "fr-FR":
                case "it-IT":
                case "nl-BE":
                case "ru-RU":
                case "ro-RO":
                case "vi-VN":
                case "pl-PL":
                case "uk-UA":
                case "de-DE":
                case "lt-LT":
                case "mn-MN":
                case "sl-SI":
                    {
                        FontFamilyName = "Calibri";
                        break;
                    }
                case "ar-SA":
                    FontFamilyName = "Calibri";
                    IsArabicSupport = true;
                    break;
                case "ja-JP":
                    FontFamilyName = "Yu Gothic";
                    break;
                case "ko-KR":
                    FontFamilyName = "Malgun Gothic";
                    break;
                case "zh-CN":
                case "zh-TW":
                    FontFamilyName = "Microsoft Yahei";
                    break;
                default:
                    FontFamilyName = "Calibri";
                    break;
            }
        }
    }
}
