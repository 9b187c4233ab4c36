/*
 * Declares the StdCall callback type for device scan previews; peStatus is by ref, so writes reach
 * the native caller.
 */
using System;
using System.Runtime.InteropServices;

namespace QuasaVo
{
    namespace Devices
    {
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        internal delegate int NBDeviceScanPreviewProc(
            IntPtr hDevice,
            ref NBDeviceScanStatus peStatus,
            IntPtr psScanFormat,
            IntPtr pBuffer,
            UIntPtr stBufferSize,
            IntPtr psDetails,
            IntPtr pParam);
    }
}
