/*
 * Deletes each name that the FTP server lists for the /doc directory, one DeleteFile call at a
 * time.
 */
using FluentFTP;

namespace SolnoRia.Processor.Extensions
{
    public static class FluentFTPClientExtensions
    {
        public static void DeleteAllDocumentsInPlixus(this FtpClient ftpClient)
        {
            // Each name is passed to DeleteFile exactly as the listing returned it.
            foreach (var filename in ftpClient.GetNameListing("/doc"))
            {
                ftpClient.DeleteFile(filename);
            }
        }
    }
}
