/*
 * Sets the machine's local clock from a DateTime. It copies each date and time component into a
 * sequentially laid out class and passes that class to the Windows SetLocalTime function in
 * Kernel32.
 */
namespace SolnoRia.ClientFramework
{
    using System;
    using System.Runtime.InteropServices;

    public class SynctTime
    {
        [DllImport("Kernel32.dll")]
        public static extern void SetLocalTime(SystemTime st);

        public static void Set(DateTime time)
        {
            // Every component fits in a ushort. DayOfWeek casts to 0 for Sunday through 6 for
            // Saturday, and Millisecond stays within 0 to 999.
            SetLocalTime(new SystemTime()
            {
                wYear = (ushort) time.Year,
                wMonth = (ushort) time.Month,
                wDayOfWeek = (ushort) time.DayOfWeek,
                wDay = (ushort) time.Day,
                Whour = (ushort) time.Hour,
                wMinute = (ushort) time.Minute,
                wSecond = (ushort) time.Second,
                wMilliseconds = (ushort) time.Millisecond

            });
        }

        /// <summary>
        /// Sequential layout passes the eight ushort fields in declaration order. Because this is a
        /// class, it is marshalled by reference, so reordering the fields would scramble the time
        /// that is set.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public class SystemTime
        {
            public ushort wYear;
            public ushort wMonth;
            public ushort wDayOfWeek;
            public ushort wDay;
            public ushort Whour;
            public ushort wMinute;
            public ushort wSecond;
            public ushort wMilliseconds;
        }
    }
}
