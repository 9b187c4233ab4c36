/*
 * Defines the badge choice values and exposes the Windows print spooler call that makes a printer,
 * named by string, the default.
 */
using System.Security.Cryptography;
using System.Runtime.InteropServices;

namespace SolnoRia.App.OperatorsTool
{
    public enum BadgeSelection
    {
        None = 0,                           // No selected option
        PrimaryBadge = 1,                   // Primary badge
        BackupBadge = 2,                    // Backup badge
        AuthorityBadge = 3                  // Authority badge
    };

    public static class CoConPrinters
    {
        /// <summary>
        /// Returns false on failure; SetLastError lets the caller read the error code with
        /// Marshal.GetLastWin32Error.
        /// </summary>
        [DllImport("winspool.drv", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern bool SetDefaultPrinter(string Name);

    }
}
