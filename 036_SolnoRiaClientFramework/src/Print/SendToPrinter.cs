/*
 * Makes unique temporary PDF paths and prints PDF files through PdfiumViewer, deleting each file
 * afterwards.
 */
using System;
using System.Drawing.Printing;
using System.IO;
using PdfiumViewer;
namespace SolnoRia.ClientFramework.Print
{
    public class SendToPrinter
    {
        
        
        public static string CreateFilePath()
        {
            // The Temp folder under the configuration folder is created on first use, and a new
            // GUID name keeps each path distinct.
            string serverFolderPath = Path.Combine(SettingsHelper.CONFIGFILEFOLDER, "Doc", "Client", "Temp");
            if (!System.IO.Directory.Exists(serverFolderPath))
            {
                System.IO.Directory.CreateDirectory(serverFolderPath);
            }
            return Path.Combine(serverFolderPath, $"{Guid.NewGuid()}.pdf");
        }

        public static void Print(string filePath)
        {
            try
            {
                using (var document = PdfDocument.Load(filePath))
                {
                    using (var printDocument = document.CreatePrintDocument())
                    {
                        // A new PrinterSettings targets the default printer, and
                        // StandardPrintController prints without a status dialog.
                        printDocument.PrinterSettings = new PrinterSettings
                        {
                            PrintToFile = false
                        };
                        printDocument.PrintController = new StandardPrintController();
                        printDocument.Print();
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // The file is removed in every case, whether printing succeeded or failed.
                if (File.Exists(filePath))
                {
                    File.Delete(filePath);
                }
            }
        }
    }
}
