/*
 * Fluent helpers over NPOI's Word model: each sets one or a few properties on a run, paragraph,
 * table or cell and returns that same object so calls chain. The table helpers build a borderless
 * grid and split a page width evenly over fixed-layout columns.
 */
using NPOI.OpenXmlFormats.Wordprocessing;
using NPOI.XWPF.UserModel;

namespace WordMeetingPlugin.Extensions
{
    public static class WordExtension
    {
        public static XWPFRun ApplyText(this XWPFRun run, string text)
        {
            run.SetText(text);
            return run;
        }

        public static XWPFRun ApplyBold(this XWPFRun run)
        {
            run.IsBold = true;
            return run;
        }

        public static XWPFRun ApplyFontSize(this XWPFRun run, int size)
        {
            run.FontSize = size;
            return run;
        }

        public static XWPFRun ApplyFontFamily(this XWPFRun run, string fontFamily)
        {
            run.FontFamily = fontFamily;
            return run;
        }

        public static XWPFRun ApplyFontColor(this XWPFRun run, string color)
        {
            run.SetColor(color);
            return run;
        }

        /// <summary>
        /// Besides the style, alignment is forced to left and spacing to single automatic lines,
        /// overriding earlier alignment, so ApplyHorizontalAlignment must come afterwards to change
        /// it.
        /// </summary>
        public static XWPFParagraph ApplyStyle(this XWPFParagraph paragraph, string style)
        {
            paragraph.Style = style;
            paragraph.Alignment = ParagraphAlignment.LEFT;
            paragraph.SetSpacingBetween(1d, LineSpacingRule.AUTO);
            return paragraph;
        }

        public static XWPFParagraph ApplyVerticalAlignment(this XWPFParagraph paragraph, TextAlignment align)
        {
            paragraph.VerticalAlignment = align;
            return paragraph;
        }

        public static XWPFParagraph ApplyHorizontalAlignment(this XWPFParagraph paragraph, ParagraphAlignment align = ParagraphAlignment.CENTER)
        {
            paragraph.Alignment = align;
            return paragraph;
        }

        public static XWPFTable CreateNoBorderTable(this XWPFDocument document, int rows, int cols)
        {
            XWPFTable table = document.CreateTable(rows, cols);
            // All six edges, outer and inside, are set to none so the table renders as an
            // invisible layout grid.
            table.SetLeftBorder(XWPFTable.XWPFBorderType.NONE, 0, 0, string.Empty);
            table.SetBottomBorder(XWPFTable.XWPFBorderType.NONE, 0, 0, string.Empty);
            table.SetRightBorder(XWPFTable.XWPFBorderType.NONE, 0, 0, string.Empty);
            table.SetTopBorder(XWPFTable.XWPFBorderType.NONE, 0, 0, string.Empty);
            table.SetInsideHBorder(XWPFTable.XWPFBorderType.NONE, 0, 0, string.Empty);
            table.SetInsideVBorder(XWPFTable.XWPFBorderType.NONE, 0, 0, string.Empty);
            return table;
        }

        public static XWPFTable ApplyTableColumnWidth(this XWPFTable table, int pageWidth, int cols)
        {
            // A fixed layout stops Word from autofitting columns to their content, so the widths
            // set below hold.
            table.GetCTTbl().tblPr.AddNewTblLayout().type = ST_TblLayoutType.@fixed;
            for (int j = 0; j < cols; j++)
            {
                // Integer division drops the remainder: 9000 over 4 columns gives 2250 each, but
                // 9000 over 7 gives 1285, leaving 5 unassigned.
                table.SetColumnWidth(j, System.Convert.ToUInt64(pageWidth / cols));
            }

            return table;
        }

        public static XWPFTableCell ApplyBackgroundColor(this XWPFTableCell cell, string color)
        {
            cell.SetColor(color);
            return cell;
        }

        public static XWPFTableCell ClearParagraph(this XWPFTableCell cell)
        {
            // Removing from the last index down keeps the remaining indices valid as the
            // collection shrinks.
            for (int i = cell.Paragraphs.Count - 1; i >= 0; i--)
                cell.RemoveParagraph(i);
            return cell;
        }
    }
}
