/*
 * Builds an .xlsx workbook from a request list and writes it to the user's Documents folder,
 * returning the full path. Row 0 is a bold header row, and each request then gets one row: its
 * order as a number, its name, and its request time as formatted text.
 */
using SolnoRia.ClientFramework.Service;
using SolnoRia.ClientFramework.Share;
using NPOI.HSSF.Util;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using System;
using System.Collections.Generic;
using System.IO;

namespace ExcelRequestListPlugin
{
    public class ExcelExporter
    {
        public static string Save(List<SolnoRia.ClientFramework.Model.RequestItem> requestList)
        {
            IWorkbook workbook = new XSSFWorkbook();
            ISheet sheet = workbook.CreateSheet();
            sheet.FitToPage = true;

            IFont font = workbook.CreateFont();
            font.IsBold = true;

            ICellStyle cellStyle = workbook.CreateCellStyle();
            cellStyle.SetFont(font);
            IRow row = sheet.CreateRow(0);

            row.CreateCell(0).SetCellValue("Order");
            row.CreateCell(1).SetCellValue("Name");
            row.CreateCell(2).SetCellValue("RequestTime");
            row.GetCell(0).CellStyle = cellStyle;
            row.GetCell(1).CellStyle = cellStyle;
            row.GetCell(2).CellStyle = cellStyle;
            // Row i holds requestList[i - 1] because row 0 is the header, so an empty list gives a
            // sheet with only the header.
            for (int i = 1; i < requestList.Count + 1; i++)
            {

                IRow dataRow = sheet.CreateRow(i);
                dataRow.CreateCell(0).SetCellValue((double)requestList[i - 1].Order);
                dataRow.CreateCell(1).SetCellValue(requestList[i - 1].Name);
                // The time is stored as text rather than as a date cell, and "hh" with "tt" gives
                // a 12-hour clock with AM/PM.
                dataRow.CreateCell(2).SetCellValue(requestList[i - 1].RequestTime.ToString("MM/dd/yyyy hh:mm:ss.fffff tt"));
            }
            // Auto-sizing runs after every row exists, so each width fits the longest value in its
            // column.
            sheet.AutoSizeColumn(0);
            sheet.AutoSizeColumn(1);
            sheet.AutoSizeColumn(2);

            String fileName = KnownFolders.GetPath(KnownFolder.Documents) + "\\" + RandomFileNameByTimestamp();
            // File.Create replaces any existing file with the same name, so two exports within the
            // same second overwrite each other.
            using (FileStream fs = File.Create(fileName))
            {
                workbook.Write(fs);
            }
            return fileName;


        }

        private static string RandomFileNameByTimestamp()
        {
            // The fields are not zero-padded, and DateTime.Now is read once per field, so a second
            // boundary crossed mid-call can mix values.
            return string.Format("{0}-{1}-{2}-{3}-{4}-{5}.xlsx", DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Second);
        }



    }
}
