using System;
using System.IO;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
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

        /// <summary>The document file fileName is copied from source into the PDF folder.</summary>
        public static void CopyFileToDesireLocation(string source, string fileName)
        {
            Directory.CreateDirectory(PdfFilePath);
            File.Copy(source, PdfFilePath + fileName, true);
        }

        /// <summary>The document file fileName is deleted from the PDF folder, if it is there.</summary>
        public static void DeleteFile(string fileName)
        {
            if (File.Exists(PdfFilePath + fileName))
            {
                File.Delete(PdfFilePath + fileName);
            }
        }

        /// <summary>The folder source with its subfolders is copied into target; files already there are replaced.</summary>
        public static void CopyFolder(string source, string target)
        {
            Directory.CreateDirectory(target);
            foreach (var file in Directory.GetFiles(source))
            {
                File.Copy(file, Path.Combine(target, Path.GetFileName(file)), true);
            }
            foreach (var folder in Directory.GetDirectories(source))
            {
                CopyFolder(folder, Path.Combine(target, Path.GetFileName(folder)));
            }
        }

        /// <summary>Whether the file is an image that can be read; if not and showMessage is set, the user is told.</summary>
        public static bool ImageValidation(string path, bool showMessage)
        {
            try
            {
                BitmapFrame.Create(new Uri(path), BitmapCreateOptions.None, BitmapCacheOption.OnLoad);
                return true;
            }
            catch (Exception)
            {
                if (showMessage)
                {
                    MessageBox.Show(path, "Invalid image", MessageBoxButton.OK, MessageBoxImage.Warning);
                }
                return false;
            }
        }

        /// <summary>The picture scaled to fit width x height, keeping its proportions.</summary>
        public static BitmapSource GetthumbImage(BitmapSource source, int width, int height)
        {
            var scale = Math.Min((double)width / source.PixelWidth, (double)height / source.PixelHeight);
            var thumb = new TransformedBitmap(source, new ScaleTransform(scale, scale));
            thumb.Freeze();
            return thumb;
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
