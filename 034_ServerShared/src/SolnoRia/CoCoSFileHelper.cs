using System;
using System.IO;
using PdfSharp.Pdf.IO;

namespace SolnoRia
{
    /// <summary>
    /// Files of the applications on this machine: the folder that keeps the documents' PDF files
    /// (a document's file is PdfFilePath + its FileName), and what the document code asks of them.
    /// </summary>
    public static class CoCoSFileHelper
    {
        public static readonly string PdfFilePath = Path.Combine(SettingsHelper.CONFIGFILEFOLDER, "Pdf") + Path.DirectorySeparatorChar;

        /// <summary>
        /// The page count of a PDF file; 0 while the file is not there.
        /// </summary>
        public static int GetNoOfPagesPdf(string path)
        {
            if (!File.Exists(path))
            {
                return 0;
            }
            using (var document = PdfReader.Open(path, PdfDocumentOpenMode.Import))
            {
                return document.PageCount;
            }
        }

        /// <summary>
        /// Whether the room service, the program that holds the connection to the central unit's ERS, is installed
        /// beside this program.
        /// </summary>
        public static bool IsErsInstalled()
        {
            return File.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "RoomService.exe"));
        }
    }
}
