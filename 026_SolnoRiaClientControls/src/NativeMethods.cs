using System;
using System.Runtime.InteropServices;

namespace SolnoRia.ClientControls
{
    /// <summary>The Win32 calls of the controls: freeing the GDI bitmap handles that System.Drawing hands out.</summary>
    internal static class NativeMethods
    {
        [DllImport("gdi32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        internal static extern bool DeleteObject(IntPtr hObject);
    }
}
