/*
 * Declares the public preview event handler and the StdCall callback type the native library calls
 * with context, device, status, format, buffer and details pointers.
 */
using System;
using System.Runtime.InteropServices;
using QuasaVo.Devices;

namespace QuasaVo
{
    namespace Biometrics
    {
        public delegate void NBBiometricsScanPreviewEventHandler(
            object sender,
            NBBiometricsScanPreviewEventArgs args);

        /// <summary>
        /// peStatus is by ref, so a callback's write reaches the native caller.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        internal delegate int NBBiometricsScanPreviewProc(
            IntPtr hBiometricContext,
            NBBiometricsStatus eBiometricsStatus,
            IntPtr hDevice,
            ref NBDeviceScanStatus peStatus,
            IntPtr psScanFormat,
            IntPtr pBuffer,
            UIntPtr stBufferSize,
            IntPtr psDetails,
            IntPtr pParam);
    }
}
