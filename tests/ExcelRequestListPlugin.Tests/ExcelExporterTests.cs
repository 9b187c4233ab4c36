/*
 * Checks that ExcelExporter.Save writes a list of RequestItem objects to a workbook under the
 * user's Documents folder. It then reads that file back with NPOI's XSSFWorkbook, compares header
 * and data cells of the first sheet, and deletes the file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ExcelRequestListPlugin;
using NPOI.XSSF.UserModel;
using SolnoRia.ClientFramework.Model;
using Xunit;

public class ExcelExporterTests
{
    [Fact]
    public void The_request_list_is_written_as_a_workbook_in_the_documents_folder()
    {
        var requests = new List<RequestItem>
        {
            new RequestItem("Miller, Anna", new DateTime(2024, 5, 2, 14, 3, 7)) { Order = 1 },
            new RequestItem("Okafor, Ben", new DateTime(2024, 5, 2, 14, 5, 0)) { Order = 2 },
        };

        var file = ExcelExporter.Save(requests);

        Assert.StartsWith(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), file);
        using (var stream = File.OpenRead(file))
        {
            var sheet = new XSSFWorkbook(stream).GetSheetAt(0);
            Assert.Equal("RequestTime", sheet.GetRow(0).GetCell(2).StringCellValue);
            // Row 0 holds the headers, so row 2 is the second request: column 0 is its Order,
            // column 1 its name and column 2 its time.
            Assert.Equal(2, sheet.GetRow(2).GetCell(0).NumericCellValue);
            Assert.Equal("Okafor, Ben", sheet.GetRow(2).GetCell(1).StringCellValue);
            // The time is stored as text, not as an Excel date: 14:05:00 appears as 02:05:00 PM,
            // month first, with five fractional-second digits.
            Assert.Equal("05/02/2024 02:05:00.00000 PM", sheet.GetRow(2).GetCell(2).StringCellValue);
        }
        File.Delete(file);
    }
}
