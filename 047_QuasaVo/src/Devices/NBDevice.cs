/*
 * Wraps one native finger-scanning device handle from the NBBiometrics library and exposes its
 * queries, parameters, scans, template capture, image conversion and sessions. The static
 * ConnectToSpi, ConnectToUart and internal Connect factories obtain a raw handle, hand it to an
 * owning NBDevice, and destroy the handle themselves if the wrapper is never created; Dispose
 * destroys owned handles. Most instance members pass Handle to a P/Invoke and route the returned
 * int status through NBErrors.RequireNoErr. Scan and ScanEx pin a managed buffer sized from a scan
 * format's Width and Height. Buffers the library allocates are copied into managed arrays and
 * released with NBDeviceFree. ScanEx and CaptureAndExtract turn native preview callbacks into
 * calls to a managed handler through NBDeviceScanPreviewCallback.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using QuasaVo;
using QuasaVo.System;

namespace QuasaVo.Devices
{
    #region Devices
    /// <summary>
    /// Sealed wrapper over a native device handle; two instances compare equal when they hold the
    /// same handle and report the same Id, and GetHashCode combines the same two values.
    /// </summary>
    public sealed class NBDevice : NBObject, IEquatable<NBDevice>
    {
        #region Interop
		#region Members

        // Skip the next finger not removed step
        public const UInt32 ScanSkipFingerNotRemovedStatusFlag = 0x00000008;

        public const UInt32 ConnectToSpiSkipGpioInitFlag = 0x00000002;

        /// <summary>
        /// Numeric parameter identifiers, of the UInt32 type that GetParameter and SetParameter
        /// take as their parameter argument; they are passed to the library unchanged.
        /// </summary>
        public const UInt32 NB_DEVICE_PARAMETER_SUBTRACT_BACKGROUND = 105;
        public const UInt32 NB_DEVICE_PARAMETER_IMAGE_TYPE = 110;
        /// <summary>
        /// Blob parameter identifiers, of the UInt32 type that SetBlobParameter and
        /// GetBlobParameter take.
        /// </summary>
        public const UInt32 NB_DEVICE_BLOB_PARAMETER_CALIBRATION_DATA = 201;
        public const UInt32 NB_DEVICE_BLOB_PARAMETER_SET_CDK = 202;

		/// <summary>
		/// Native entry points. All use StdCall and return an int status; the A-suffixed ones
		/// marshal strings as ANSI. The ref IntPtr phDevice argument of the connect functions
		/// receives the new handle.
		/// </summary>
		[DllImport("NBBiometrics", EntryPoint="NBDeviceConnectA", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Ansi)]
        private static extern int NBDeviceConnectA(
			ref NBDeviceInfoAData psDeviceInfo,
			UInt32 uiFlags,
			ref IntPtr phDevice);

        [DllImport("NBBiometrics", EntryPoint = "NBDeviceConnectExA", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        private static extern int NBDeviceConnectExA(
            ref NBDeviceInfoExAData psDeviceInfo,
            UInt32 uiFlags,
            ref IntPtr phDevice);

        [DllImport("NBBiometrics", EntryPoint="NBDeviceConnectToSpiA", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Ansi)]
        private static extern int NBDeviceConnectToSpiA(
            string szSpiName,
			Int32 iAwakePin,
			Int32 iResetPin,
			UInt32 uiFlags,
			ref IntPtr phDevice);

        [DllImport("NBBiometrics", EntryPoint="NBDeviceConnectToSpiExA", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Ansi)]
        private static extern int NBDeviceConnectToSpiExA(
            string szSpiName,
			Int32 iAwakePi,
			Int32 iResetPin,
			Int32 iChipSelectPin,
			UInt32 uiFlags,
			ref IntPtr phDevice);		

        [DllImport("NBBiometrics", EntryPoint="NBDeviceConnectToUart", CallingConvention=CallingConvention.StdCall)]
        private static extern int NBDeviceConnectToUart(
            Int32 iPort,
            UInt32 uiFlags,
            ref IntPtr phDevice);

		[DllImport("NBBiometrics", EntryPoint="NBDeviceDestroy", CallingConvention=CallingConvention.StdCall)]
        private static extern int NBDeviceDestroy(
			IntPtr hDevice);

		[DllImport("NBBiometrics", EntryPoint="NBDeviceGetState", CallingConvention=CallingConvention.StdCall)]
        private static extern int NBDeviceGetState(
			IntPtr hDevice,
			out NBDeviceState peDeviceState);

		[DllImport("NBBiometrics", EntryPoint="NBDeviceReset", CallingConvention=CallingConvention.StdCall)]
        private static extern int NBDeviceReset(IntPtr hDevice);

		[DllImport("NBBiometrics", EntryPoint="NBDeviceGetType", CallingConvention=CallingConvention.StdCall)]
        private static extern int NBDeviceGetType(
			IntPtr hDevice,
			out NBDeviceType peDeviceType);

		[DllImport("NBBiometrics", EntryPoint="NBDeviceGetConnectionType", CallingConvention=CallingConvention.StdCall)]
        private static extern int NBDeviceGetConnectionType(
			IntPtr hDevice,
			out NBDeviceConnectionType peConnectionType);

		[DllImport("NBBiometrics", EntryPoint="NBDeviceGetFirmwareVersion", CallingConvention=CallingConvention.StdCall)]
        private static extern int NBDeviceGetFirmwareVersion(
			IntPtr hDevice,
			out NBVersionData psVersion);

		/// <summary>
		/// The string getters take a caller buffer with its capacity and report the string length
		/// through puiValueLength; the properties below call each one twice, first with a null
		/// buffer and zero capacity to learn that length.
		/// </summary>
		[DllImport("NBBiometrics", EntryPoint="NBDeviceGetIdA", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Ansi)]
        private static extern int NBDeviceGetIdA(
			IntPtr hDevice,
			IntPtr szValue,
			UInt32 uiValueLength,
			out UInt32 puiValueLength);

		[DllImport("NBBiometrics", EntryPoint="NBDeviceGetManufacturerA", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Ansi)]
        private static extern int NBDeviceGetManufacturerA(
			IntPtr hDevice,
			IntPtr szValue,
			UInt32 uiValueLength,
			out UInt32 puiValueLength);

		[DllImport("NBBiometrics", EntryPoint="NBDeviceGetModelA", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Ansi)]
        private static extern int NBDeviceGetModelA(
			IntPtr hDevice,
			IntPtr szValue,
			UInt32 uiValueLength,
			out UInt32 puiValueLength);

		[DllImport("NBBiometrics", EntryPoint="NBDeviceGetSerialNumberA", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Ansi)]
        private static extern int NBDeviceGetSerialNumberA(
			IntPtr hDevice,
			IntPtr szValue,
			UInt32 uiValueLength,
			out UInt32 puiValueLength);

        [DllImport("NBBiometrics", EntryPoint = "NBDeviceGetModuleSerialNumberA", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        private static extern int NBDeviceGetModuleSerialNumberA(
            IntPtr hDevice,
            IntPtr szValue,
            UInt32 uiValueLength,
            out UInt32 puiValueLength);

		[DllImport("NBBiometrics", EntryPoint="NBDeviceGetProductA", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Ansi)]
        private static extern int NBDeviceGetProductA(
			IntPtr hDevice,
			IntPtr szValue,
			UInt32 uiValueLength,
			out UInt32 puiValueLength);
		
		[DllImport("NBBiometrics", EntryPoint="NBDeviceGetParameter", CallingConvention=CallingConvention.StdCall)]
        private static extern int NBDeviceGetParameter(
			IntPtr hDevice,
			UInt32 uiParameter,
			out Int32 piValue);

		[DllImport("NBBiometrics", EntryPoint="NBDeviceSetParameter", CallingConvention=CallingConvention.StdCall)]
        private static extern int NBDeviceSetParameter(
			IntPtr hDevice,
			UInt32 uiParameter,
			Int32 iValue);

		[DllImport("NBBiometrics", EntryPoint="NBDeviceIsScanFormatSupported", CallingConvention=CallingConvention.StdCall)]
        private static extern int NBDeviceIsScanFormatSupported(
			IntPtr hDevice,
			NBDeviceScanFormat eScanFormat,
			out bool pbIsSupported);

		/// <summary>
		/// Writes scan format values into a caller array of uiScanFormatsLength entries and reports
		/// the count; SupportedScanFormats calls it first with a null array to size that array.
		/// </summary>
		[DllImport("NBBiometrics", EntryPoint="NBDeviceGetSupportedScanFormats", CallingConvention=CallingConvention.StdCall)]
        private static extern int NBDeviceGetSupportedScanFormats(
			IntPtr hDevice,
			IntPtr areScanFormats,
			UInt32 uiScanFormatsLength,
			out UInt32 puiCount);

		[DllImport("NBBiometrics", EntryPoint="NBDeviceGetScanFormatInfo", CallingConvention=CallingConvention.StdCall)]
        private static extern int NBDeviceGetScanFormatInfo(
			IntPtr hDevice,
			NBDeviceScanFormat eScanFormat,
			out NBDeviceScanFormatInfoData psScanFormatInfo);

		[DllImport("NBBiometrics", EntryPoint="NBDeviceGetFingerDetectValue", CallingConvention=CallingConvention.StdCall)]
        private static extern int NBDeviceGetFingerDetectValue(
			IntPtr hDevice,
			NBDeviceFingerDetectType eDetectType,
			out int piValue);
		
		[DllImport("NBBiometrics", EntryPoint="NBDeviceSetLedState", CallingConvention=CallingConvention.StdCall)]
        private static extern int NBDeviceSetLedState(
			IntPtr hDevice,
			NBDeviceLedState eLedState);

		[DllImport("NBBiometrics", EntryPoint="NBDeviceEnterStopMode", CallingConvention=CallingConvention.StdCall)]
        private static extern int NBDeviceEnterStopMode(
			IntPtr hDevice,
			NBDeviceStopMode eStopMode,
			UInt32 uiFingerDetectionCount);

		[DllImport("NBBiometrics", EntryPoint="NBDeviceIsScanRunning", CallingConvention=CallingConvention.StdCall)]
        private static extern int NBDeviceIsScanRunning(
			IntPtr hDevice,
			out bool pbValue);

		[DllImport("NBBiometrics", EntryPoint="NBDeviceCancelScan", CallingConvention=CallingConvention.StdCall)]
        private static extern int NBDeviceCancelScan(IntPtr hDevice);

		/// <summary>
		/// Writes the image into the caller's buffer of stBufferSize bytes; the outcome of the scan
		/// itself comes back through peStatus, separately from the int result.
		/// </summary>
		[DllImport("NBBiometrics", EntryPoint="NBDeviceScan", CallingConvention=CallingConvention.StdCall)]
        private static extern int NBDeviceScan(
			IntPtr hDevice,
			NBDeviceScanFormat eScanFormat,
			IntPtr pBuffer,
			UIntPtr stBufferSize,
			UInt32 uiFlags,
			out NBDeviceScanStatus peStatus);

		/// <summary>
		/// Adds a timeout and a preview callback to NBDeviceScan; pParam is an opaque value for the
		/// callback, and this class always passes IntPtr.Zero because the handler travels in a
		/// closure instead.
		/// </summary>
		[DllImport("NBBiometrics", EntryPoint="NBDeviceScanEx", CallingConvention=CallingConvention.StdCall)]
        private static extern int NBDeviceScanEx(
			IntPtr hDevice,
			NBDeviceScanFormat eScanFormat,
			Int32 iTimeout,
            [MarshalAs(UnmanagedType.FunctionPtr)]
            NBDeviceScanPreviewProc pPreviewProc,
			IntPtr pParam,
			IntPtr pBuffer,
			UIntPtr stBufferSize,
			UInt32 uiFlags,
			out NBDeviceScanStatus peStatus);

		/// <summary>
		/// Unlike the scan calls, the library allocates the output buffer here and returns it with
		/// its size; the caller releases it with NBDeviceFree.
		/// </summary>
		[DllImport("NBBiometrics", EntryPoint="NBDeviceCaptureAndExtract", CallingConvention=CallingConvention.StdCall)]
        private static extern int NBDeviceCaptureAndExtract(
			IntPtr hDevice,
			Int32 iTimeout,
            [MarshalAs(UnmanagedType.FunctionPtr)]
            NBDeviceScanPreviewProc pPreviewProc,
			IntPtr pParam,
			out IntPtr pBuffer,
			out UIntPtr stBufferSize,
			out NBDeviceScanStatus peStatus);

		/// <summary>
		/// The converted output is allocated by the library and returned through ppOutData and
		/// pstOutSize, to be released with NBDeviceFree.
		/// </summary>
		[DllImport("NBBiometrics", EntryPoint="NBDeviceConvertImage", CallingConvention=CallingConvention.StdCall)]
        private static extern int NBDeviceConvertImage(
			IntPtr pImage,
			UInt32 uiWidth,
			UInt32 uiHeight,
			UInt32 uiDataDpi,
			NBDeviceEncodeFormat eFormat,
			float fCompressionRatio,
			NBDeviceFingerPosition eFingerPosition,
			UInt32 uiFlags,
			out IntPtr ppOutData,
			out UIntPtr pstOutSize);

        [DllImport("NBBiometrics", EntryPoint = "NBDeviceSetBlobParameter", CallingConvention = CallingConvention.StdCall)]
        private static extern int NBDeviceSetBlobParameter(
            IntPtr hDevice,
            UInt32 uiParameter,
            IntPtr pBlob,
            UInt32 stBlobSize);

        /// <summary>
        /// Returns a library-allocated blob with its size; GetBlobParameter copies it and then
        /// releases it with NBDeviceFree.
        /// </summary>
        [DllImport("NBBiometrics", EntryPoint = "NBDeviceGetBlobParameter", CallingConvention = CallingConvention.StdCall)]
        private static extern int NBDeviceGetBlobParameter(
            IntPtr hDevice,
            UInt32 uiParameter,
            out IntPtr ppBlob,
            out UIntPtr pstBlobSize);

        [DllImport("NBBiometrics", EntryPoint = "NBDeviceGenerateCalibrationData", CallingConvention = CallingConvention.StdCall)]
        private static extern int NBDeviceGenerateCalibrationData(
            IntPtr hDevice,
            out IntPtr ppBlob,
            out UIntPtr pstBlobSize);

        /// <summary>
        /// Returns a pointer to a library-owned capabilities structure that GetCapabilities reads
        /// with PtrToStructure and then passes to NBDeviceFree.
        /// </summary>
        [DllImport("NBBiometrics", EntryPoint = "NBDeviceGetCapabilities", CallingConvention = CallingConvention.StdCall)]
        private static extern int NBDeviceGetCapabilities(
            IntPtr hDevice,
            out IntPtr ppsDeviceCapabilites);

        [DllImport("NBBiometrics", EntryPoint = "NBDeviceOpenSession", CallingConvention = CallingConvention.StdCall)]
        private static extern int NBDeviceOpenSession(
            IntPtr hDevice,
            IntPtr pKeyId,
            UInt32 stKeyIdSize,
            IntPtr pKey,
            UInt32 stKeySize);

        [DllImport("NBBiometrics", EntryPoint = "NBDeviceCloseSession", CallingConvention = CallingConvention.StdCall)]
        private static extern int NBDeviceCloseSession(
            IntPtr hDevice);

        /// <summary>
        /// The open flag comes back in a pointer-sized out value; IsSessionOpen converts it to int
        /// and treats nonzero as open.
        /// </summary>
        [DllImport("NBBiometrics", EntryPoint = "NBDeviceIsSessionOpen", CallingConvention = CallingConvention.StdCall)]
        private static extern int NBDeviceIsSessionOpen(
            IntPtr hDevice,
            out IntPtr pbIsSessionOpen);

        [DllImport("NBBiometrics", EntryPoint = "NBDeviceSetCustomScanFormat", CallingConvention = CallingConvention.StdCall)]
        private static extern int NBDeviceSetCustomScanFormat(
            IntPtr hDevice,
            UInt32 uiHorizontalOrigin,
            UInt32 uiVerticalOrigin,
            UInt32 uiWidth,
            UInt32 uiHeight,
            UInt32 uiHorizontalResolution,
            UInt32 uiVerticalResolution);

        [DllImport("NBBiometrics", EntryPoint = "NBDeviceFree", CallingConvention = CallingConvention.StdCall)]
        private static extern int NBDeviceFree(
            IntPtr pData);

        /// <summary>
        /// Takes no device handle and 16-bit dimensions; the quality score comes back in a
        /// pointer-sized out value.
        /// </summary>
        [DllImport("NBBiometrics", EntryPoint = "NBDeviceImageQuality", CallingConvention = CallingConvention.StdCall)]
        private static extern int NBDeviceImageQuality(
            IntPtr pImage,
            UInt16 uiWidth,
            UInt16 uiHeight,
            UInt16 uiDataDpi,
            NBDeviceImageQualityAlgorithm eQuality,
            out IntPtr piQualityScore);

		#endregion
		#endregion

		

        #region Constructor
        /// <summary>
        /// Create a <see cref="NBDevice"/> with an existing handle.
        /// </summary>
        /// <param name="hHandle">Handle to an existing device</param>
        public NBDevice(IntPtr hHandle, bool ownsHandle) : base( hHandle, ownsHandle) { }

        /// <summary>
        /// Create a <see cref="NBDevice"/> with an existing handle.
        /// </summary>
        /// <param name="hHandle">Handle to an existing device</param>
        public NBDevice(IntPtr hHandle) : this(hHandle, true) { }
        #endregion

		#region Properties
        public NBDeviceState State
		{
			get
			{
				NBDeviceState deviceState;

                // Each read of this and the other properties makes a fresh native call; nothing is
                // cached on the managed side.
                NBErrors.RequireNoErr(NBDeviceGetState(Handle, out deviceState));

				return deviceState;
			}
		}

        public NBDeviceType Type
		{
			get
			{
				NBDeviceType deviceType;
                
				NBErrors.RequireNoErr(NBDeviceGetType(Handle, out deviceType));
				
				return deviceType;
			}
		}

		public NBDeviceConnectionType ConnectionType
		{
			get
			{
				NBDeviceConnectionType connectionType;
                
				NBErrors.RequireNoErr(NBDeviceGetConnectionType(Handle, out connectionType));
				
				return connectionType;
			}
		}

		public Version FirmwareVersion
		{
			get
			{
				NBVersionData data;

				NBErrors.RequireNoErr(NBDeviceGetFirmwareVersion(Handle, out data));

				// The native version structure is converted to a System.Version by its own
				// ToVersion method.
				return data.ToVersion();
			}
		}

		public string Id
		{
			get
			{
				UInt32 length;

				// First call: null buffer, zero capacity, only to learn the string length.
				NBErrors.RequireNoErr(NBDeviceGetIdA(Handle, IntPtr.Zero, 0, out length));

				// One extra byte beyond the reported length leaves room for the terminator; for a
				// reported length of 8, 9 bytes are allocated and capacity 9 is passed below.
				IntPtr pString = Marshal.AllocHGlobal((int)length + 1);
                
				try
				{
					// The second call overwrites length with the value it reports, and that value,
					// not the first one, bounds the conversion on the next line.
					NBErrors.RequireNoErr(NBDeviceGetIdA(Handle, pString, length + 1, out length));

					// Reading exactly length bytes keeps the terminator out of the returned
					// string; the finally block frees the unmanaged buffer whether this succeeds
					// or throws.
					return Marshal.PtrToStringAnsi(pString, (int)length);
				}
				finally
				{
					Marshal.FreeHGlobal(pString);
				}
			}
		}

		public string Manufacturer
		{
			get
			{
				UInt32 length;

				// Same two-call length, allocate, fetch and free sequence as Id.
				NBErrors.RequireNoErr(NBDeviceGetManufacturerA(Handle, IntPtr.Zero, 0, out length));

				IntPtr pString = Marshal.AllocHGlobal((int)length + 1);
                
				try
				{
					NBErrors.RequireNoErr(NBDeviceGetManufacturerA(Handle, pString, length + 1, out length));

					return Marshal.PtrToStringAnsi(pString, (int)length);
				}
				finally
				{
					Marshal.FreeHGlobal(pString);
				}

			}
		}
		
		public string Model
		{
			get
			{
				UInt32 length;

				// Same two-call sequence as Id.
				NBErrors.RequireNoErr(NBDeviceGetModelA(Handle, IntPtr.Zero, 0, out length));

				IntPtr pString = Marshal.AllocHGlobal((int)length + 1);
                
				try
				{
					NBErrors.RequireNoErr(NBDeviceGetModelA(Handle, pString, length + 1, out length));

					return Marshal.PtrToStringAnsi(pString, (int)length);
				}
				finally
				{
					Marshal.FreeHGlobal(pString);
				}

			}
		}
		
		public string SerialNumber
		{

			get
			{
				UInt32 length;

				// Same two-call sequence as Id; ToString reads this together with Manufacturer and
				// Model.
				NBErrors.RequireNoErr(NBDeviceGetSerialNumberA(Handle, IntPtr.Zero, 0, out length));

				IntPtr pString = Marshal.AllocHGlobal((int)length + 1);
                
				try
				{
					NBErrors.RequireNoErr(NBDeviceGetSerialNumberA(Handle, pString, length + 1, out length));

					return Marshal.PtrToStringAnsi(pString, (int)length);
				}
				finally
				{
					Marshal.FreeHGlobal(pString);
				}

			}

        }

        public string ModuleSerialNumber
        {
            get
            {
                UInt32 length;

                // Same two-call sequence as Id, using the module serial number getter.
                NBErrors.RequireNoErr(NBDeviceGetModuleSerialNumberA(Handle, IntPtr.Zero, 0, out length));

                IntPtr pString = Marshal.AllocHGlobal((int)length + 1);

                try
                {
                    NBErrors.RequireNoErr(NBDeviceGetModuleSerialNumberA(Handle, pString, length + 1, out length));

                    return Marshal.PtrToStringAnsi(pString, (int)length);
                }
                finally
                {
                    Marshal.FreeHGlobal(pString);
                }

            }
        }

		public string Product
		{
			get
			{
				UInt32 length;

				// Same two-call sequence as Id.
				NBErrors.RequireNoErr(NBDeviceGetProductA(Handle, IntPtr.Zero, 0, out length));

				IntPtr pString = Marshal.AllocHGlobal((int)length + 1);
                
				try
				{
					NBErrors.RequireNoErr(NBDeviceGetProductA(Handle, pString, length + 1, out length));

					return Marshal.PtrToStringAnsi(pString, (int)length);
				}
				finally
				{
					Marshal.FreeHGlobal(pString);
				}

			}
		}


		public NBDeviceScanFormatInfo[] SupportedScanFormats
		{
			get
			{

                UInt32 count;
                // Count-only call with a null array and zero capacity.
                NBErrors.RequireNoErr(NBDeviceGetSupportedScanFormats(Handle, IntPtr.Zero, 0, out count));

                // Capacity comes from the first count; with a count of zero the list stays empty
                // and an empty array is returned without a second native call.
                var formats = new List<NBDeviceScanFormatInfo>((int)count);

                if(count > 0)
                {
                    var scanFormats = new Int32[count];
                    // Pinning keeps the array from moving while the library writes into it through
                    // the raw address; the finally block releases the pin even if the second call
                    // throws.
                    var pFormats = GCHandle.Alloc(scanFormats, GCHandleType.Pinned);
                    try
                    {
                        // The second call may report a different count, so count is overwritten
                        // here.
                        NBErrors.RequireNoErr(NBDeviceGetSupportedScanFormats(Handle, 
                            pFormats.AddrOfPinnedObject(), count, out count));

                        // Bounding by both the array length and the second count keeps the loop
                        // inside the array; if the first call reported 3 and the second 5, only 3
                        // entries are read.
                        for (int i = 0; i < Math.Min(scanFormats.Length, count); i++)
                        {
                            // Each format value costs one more native call to fetch its details,
                            // so reading this property makes two calls plus one per format.
                            formats.Add(GetScanFormatInfo(((NBDeviceScanFormat)scanFormats[i])));
                        }
                    }
                    finally
                    {
                        pFormats.Free();
                    }
                }
									
				return formats.ToArray();
			}
		}

		public bool IsScanRunning
		{
			get
			{
				bool val;

				NBErrors.RequireNoErr(NBDeviceIsScanRunning(Handle, out val));

				return val;
			}
		}
        #endregion
        #region Methods

        #region Private Calls
        public void Reset()
		{
			NBErrors.RequireNoErr(NBDeviceReset(Handle));
		}

        private bool IsScanFormatSupported(NBDeviceScanFormat scanFormat)
        {
            bool val;

            NBErrors.RequireNoErr(NBDeviceIsScanFormatSupported(Handle,
                scanFormat, out val));

            return val;
        }

        /// <summary>
        /// Turns a format value into its NBDeviceScanFormatInfo; the Scan and ScanEx overloads that
        /// take a format value use this to learn the Width and Height they need for sizing the
        /// buffer.
        /// </summary>
        private NBDeviceScanFormatInfo GetScanFormatInfo(NBDeviceScanFormat scanFormat)
        {
            NBDeviceScanFormatInfoData data;

            NBErrors.RequireNoErr(NBDeviceGetScanFormatInfo(Handle, scanFormat, out data));

            return new NBDeviceScanFormatInfo(data);
        }

        #endregion

        #region Device Parameters
		public int GetParameter(UInt32 parameter)
		{
			int val;

			NBErrors.RequireNoErr(NBDeviceGetParameter(Handle, parameter, out val));

			return val;
		}

		public void SetParameter(UInt32 parameter, int value)
		{
			NBErrors.RequireNoErr(NBDeviceSetParameter(Handle, parameter, value));
		}

        /// <summary>
        /// A null blob sends a null pointer with size 0. An empty array takes the copy path with
        /// size 0.
        /// </summary>
        public void SetBlobParameter(UInt32 uiParameter, Byte[] pBlob)
        {
            if(pBlob == null)
            {
                IntPtr ptr = new IntPtr(0);
                NBErrors.RequireNoErr(NBDeviceSetBlobParameter(Handle, uiParameter, ptr, 0));
            }
            else
            {
                // The bytes are copied into unmanaged memory so the native call gets a fixed
                // address; the copy is freed in the finally block after the call.
                IntPtr unmanagedPointer = Marshal.AllocHGlobal(pBlob.Length);
                Marshal.Copy(pBlob, 0, unmanagedPointer, pBlob.Length);
                try
                {
                    NBErrors.RequireNoErr(NBDeviceSetBlobParameter(Handle, uiParameter, unmanagedPointer, (UInt32)pBlob.Length));
                }
                finally
                {
                    Marshal.FreeHGlobal(unmanagedPointer);
                }
            }
        }

        public Byte[] GetBlobParameter(UInt32 uiParameter)
        {
            // ptr starts as zero so the finally block has a defined value to pass to NBDeviceFree
            // even when the native call fails before filling it.
            IntPtr ptr = new IntPtr(0);
            UIntPtr blobsize = new UIntPtr(0);
            Byte[] data = null;
            try
            {
                NBErrors.RequireNoErr(NBDeviceGetBlobParameter(Handle, uiParameter, out ptr, out blobsize));
                // The native size_t length becomes the array length; a size of 0 gives an empty
                // array rather than null.
                data = new Byte[(UInt64)blobsize];
                // When the library returns a null pointer the array is left zero-filled; the copy
                // length goes through UInt32 to Int32 as Marshal.Copy requires.
                if(ptr != IntPtr.Zero)
                    Marshal.Copy(ptr,data,0,(Int32)(UInt32)blobsize);
            }
            finally
            {
                // The library-owned blob is released after the copy, also when the native call or
                // the copy throws.
                NBErrors.RequireNoErr(NBDeviceFree(ptr));
                
            }

            return data;
        }

        /// <summary>
        /// Same allocate, copy and NBDeviceFree sequence as GetBlobParameter, using the calibration
        /// generation call.
        /// </summary>
        public Byte[] GenerateCalibrationData()
        {
            IntPtr ptr = new IntPtr(0);
            UIntPtr blobsize = new UIntPtr(0);
            Byte[] data = null;
            try
            {
                NBErrors.RequireNoErr(NBDeviceGenerateCalibrationData(Handle, out ptr, out blobsize));
                data = new Byte[(UInt64)blobsize];
                if (ptr != IntPtr.Zero)
                    Marshal.Copy(ptr, data, 0, (Int32)(UInt32)blobsize);
            }
            finally
            {
                NBErrors.RequireNoErr(NBDeviceFree(ptr));
            }

            return data;
        }

        #endregion


        #region Device Actions
		public int GetFingerDetectValue()
		{
			// Uses DefaultFingerDetectType, which is Enhanced.
			return GetFingerDetectValue(DefaultFingerDetectType);
		}

		public int GetFingerDetectValue(NBDeviceFingerDetectType detectType)
		{
			int value;

			NBErrors.RequireNoErr(NBDeviceGetFingerDetectValue(Handle, detectType, out value));

			return value;
		}
		
		public NBDeviceScanResult Scan()
		{
			// Takes the first entry of SupportedScanFormats, which queries every format's details
			// first; with no supported formats, LINQ First throws InvalidOperationException.
			return Scan(SupportedScanFormats.First());
		}

		public NBDeviceScanResult Scan(NBDeviceScanFormat scanFormat)
		{
			return Scan(scanFormat, 0);
		}

		public NBDeviceScanResult Scan(NBDeviceScanFormat scanFormat, uint flags)
		{
			// Resolves the format to its info so the full overload knows the image dimensions.
			return Scan(GetScanFormatInfo(scanFormat), flags);
		}

		public NBDeviceScanResult Scan(NBDeviceScanFormatInfo scanFormatInfo)
		{
            return Scan(scanFormatInfo, 0);
		}
        
		public NBDeviceScanResult Scan(NBDeviceScanFormatInfo scanFormatInfo, uint flags)
		{
			// The format info is required because its Width and Height decide the buffer size.
			if (scanFormatInfo == null)
            {
                throw new ArgumentNullException("scanFormatInfo");
            }

            // The buffer gets one byte per pixel; a 300 by 400 format gives 120000 bytes, and that
            // same size is passed to the native call.
            uint imageSize = scanFormatInfo.Height * scanFormatInfo.Width;
            byte[] image = new byte[imageSize];
            // Pinned so the library writes straight into the managed array, which then becomes the
            // result image with no extra copy.
            GCHandle pImage = GCHandle.Alloc(image, GCHandleType.Pinned);

			try
            {
                NBDeviceScanStatus status;

                NBErrors.RequireNoErr(NBDeviceScan(Handle, scanFormatInfo.Format, pImage.AddrOfPinnedObject(),
                    new UIntPtr(imageSize), flags, out status));

                // Only the int return code is checked; the scan status is stored in the result, so
                // a call that completes with a non-success status still returns a result.
                return new NBDeviceScanResult(status, scanFormatInfo, image);
            }
            finally
            {
                pImage.Free();
            }
		}

        public NBDeviceScanResult ScanEx()
        {
            // The ScanEx overloads fill in defaults and chain to the four-argument form: timeout
            // ScanTimeoutInfinite, no preview handler, flags 0, and the first supported format.
            return ScanEx(ScanTimeoutInfinite);
        }

        public NBDeviceScanResult ScanEx(int timeout)
        {
            return ScanEx(timeout, null);
        }

        public NBDeviceScanResult ScanEx(int timeout, NBDeviceScanPreviewEventHandler previewEvent)
        {
            // Same first-format choice as Scan(), with the same exception when the device lists no
            // formats.
            return ScanEx(SupportedScanFormats.First(), timeout, previewEvent);
        }

        public NBDeviceScanResult ScanEx(NBDeviceScanFormat scanFormat)
        {
            return ScanEx(scanFormat, ScanTimeoutInfinite);
        }

        public NBDeviceScanResult ScanEx(NBDeviceScanFormatInfo scanFormatInfo)
        {
            return ScanEx(scanFormatInfo, ScanTimeoutInfinite);
        }

        public NBDeviceScanResult ScanEx(NBDeviceScanFormat scanFormat, NBDeviceScanPreviewEventHandler previewEvent)
        {
            return ScanEx(scanFormat, ScanTimeoutInfinite, previewEvent);
        }

        public NBDeviceScanResult ScanEx(NBDeviceScanFormatInfo scanFormatInfo, NBDeviceScanPreviewEventHandler previewEvent)
        {
            return ScanEx(scanFormatInfo, ScanTimeoutInfinite, previewEvent);
        }

        public NBDeviceScanResult ScanEx(NBDeviceScanFormat scanFormat, int timeout)
        {
            return ScanEx(scanFormat, timeout, null);
        }

        public NBDeviceScanResult ScanEx(NBDeviceScanFormatInfo scanFormatInfo, int timeout)
        {
            return ScanEx(scanFormatInfo, timeout, null);
        }

        public NBDeviceScanResult ScanEx(NBDeviceScanFormat scanFormat, int timeout, NBDeviceScanPreviewEventHandler previewEvent)
        {
            return ScanEx(scanFormat, timeout, previewEvent, 0);
        }

        public NBDeviceScanResult ScanEx(NBDeviceScanFormat scanFormat, int timeout, NBDeviceScanPreviewEventHandler previewEvent, UInt32 flags)
        {
            // Converts the format value to its info before the full overload sizes the buffer.
            return ScanEx(GetScanFormatInfo(scanFormat), timeout, previewEvent, flags);
        }

        public NBDeviceScanResult ScanEx(NBDeviceScanFormatInfo scanFormatInfo, int timeout, NBDeviceScanPreviewEventHandler previewEvent)
        {
            return ScanEx(scanFormatInfo, timeout, previewEvent, 0);
        }

        public NBDeviceScanResult ScanEx(NBDeviceScanFormatInfo scanFormatInfo, int timeout, NBDeviceScanPreviewEventHandler previewEvent, UInt32 flags)
        {
            if (scanFormatInfo == null)
            {
                throw new ArgumentNullException("scanFormatInfo");
            }

            // Same one-byte-per-pixel sizing as Scan.
            uint imageSize = scanFormatInfo.Height * scanFormatInfo.Width;
            byte[] image = new byte[imageSize];
            
            // The anonymous delegate captures previewEvent and forwards each native preview to the
            // static callback, ignoring the native pParam.
            Devices.NBDeviceScanPreviewProc _callbackdelegate = new NBDeviceScanPreviewProc(
                delegate(
                        IntPtr hDevice,
                        ref NBDeviceScanStatus peStatus,
                        IntPtr psScanFormat,
                        IntPtr pBuffer,
                        UIntPtr stBufferSize,
                        IntPtr psDetails,
                        IntPtr pParam)
                {
                    // previewEvent is not null whenever this runs, because the delegate is passed
                    // to the library only when a handler exists.
                    return NBDeviceScanPreviewCallback(hDevice, ref peStatus, psScanFormat, pBuffer, stBufferSize, psDetails, previewEvent);
                });

            GCHandle pImage = GCHandle.Alloc(image, GCHandleType.Pinned);

			try
            {
                NBDeviceScanStatus status;

                // With no handler a null callback goes down, so the library gets no preview
                // function.
                NBErrors.RequireNoErr(NBDeviceScanEx(Handle, scanFormatInfo.Format, timeout,
                    (previewEvent != null ? _callbackdelegate : null), IntPtr.Zero, pImage.AddrOfPinnedObject(),
                    new UIntPtr(imageSize), flags, out status));

                // Keeps the delegate reachable until the native call has returned, so it cannot be
                // collected while the library may still invoke it.
                GC.KeepAlive(_callbackdelegate);

                // As in Scan, the scan status travels in the result rather than being checked
                // here.
                return new NBDeviceScanResult(status, scanFormatInfo, image);
            }
            finally
            {
                pImage.Free();
            }
		}
        /// <summary>
        /// Captures and extracts in one native call; no format or buffer is supplied because the
        /// library allocates and sizes the output itself.
        /// </summary>
        public NBDeviceExtractResult CaptureAndExtract(int timeout, NBDeviceScanPreviewEventHandler previewEvent)
        {
            NBDeviceScanStatus status;

            IntPtr buf = new IntPtr(0);
            UIntPtr bufSize = new UIntPtr(0);
            NBDeviceExtractResult result;

            // Same closure over previewEvent as in ScanEx.
            Devices.NBDeviceScanPreviewProc _callbackdelegate = new NBDeviceScanPreviewProc(
                delegate(
                        IntPtr hDevice,
                        ref NBDeviceScanStatus peStatus,
                        IntPtr psScanFormat,
                        IntPtr pBuffer,
                        UIntPtr stBufferSize,
                        IntPtr psDetails,
                        IntPtr pParam)
                {
                    return NBDeviceScanPreviewCallback(hDevice, ref peStatus, psScanFormat, pBuffer, stBufferSize, psDetails, previewEvent);
                });


            // Null callback when there is no handler; pParam is zero since the handler is carried
            // by the closure.
            NBErrors.RequireNoErr(NBDeviceCaptureAndExtract(Handle, timeout, (previewEvent != null? _callbackdelegate : null),
                ((IntPtr)0), out buf, out bufSize, out status));

            // Keeps the callback delegate alive until the native call has returned.
            GC.KeepAlive(_callbackdelegate);

            // The returned size sets the array length; a zero size or null pointer leaves an empty
            // or zero-filled array.
            Byte[] data = new Byte[(UInt64)bufSize];
            if (buf != IntPtr.Zero)
            {
                Marshal.Copy(buf, data, 0, (Int32)(UInt32)bufSize);
            }

            // Releases the library-owned output after it has been copied.
            NBErrors.RequireNoErr(NBDeviceFree(buf));

            // The extracted bytes are paired with the scan status; as with scanning, that status
            // is not checked here.
            result = new NBDeviceExtractResult(status, data);
           
            return result;
        }
		
		public void CancelScan()
		{
			NBErrors.RequireNoErr(NBDeviceCancelScan(Handle));
		}

		public void EnterStopMode(NBDeviceStopMode stopMode)
		{
			// Defaults the finger detection count to 0.
			EnterStopMode(stopMode, 0);
		}

		public void EnterStopMode(NBDeviceStopMode stopMode, uint fingerDetectionCount)
		{
			NBErrors.RequireNoErr(NBDeviceEnterStopMode(Handle, stopMode, fingerDetectionCount));
		}

		public void SetLedState(NBDeviceLedState ledState)
		{
			NBErrors.RequireNoErr(NBDeviceSetLedState(Handle, ledState));
		}

		/// <summary>
		/// Converts a raw image through the library; the input is copied to unmanaged memory and
		/// the converted output, allocated by the library, is copied back into a new array.
		/// </summary>
		public byte[] ConvertImage(byte[] image, uint width, uint height, uint dataDpi, NBDeviceEncodeFormat format, 
            uint compressionRatio, NBDeviceFingerPosition fingerPosition, uint flags)
		{
            if (image == null)
            {
                throw new ArgumentNullException("image");
            }

            IntPtr outputData = new IntPtr(0);
            UIntPtr outputSize = new UIntPtr(0);
            IntPtr imagecp = Marshal.AllocHGlobal(image.Length);
            try
            {
                Marshal.Copy(image, 0, imagecp, image.Length);
                NBErrors.RequireNoErr(NBDeviceConvertImage(imagecp, width, height,
                    dataDpi, format, (float)compressionRatio, fingerPosition, flags, out outputData, out outputSize));
                // The image variable is reused for the output, whose length comes from the size
                // the library reported.
                image = new Byte[(UInt64)outputSize];
                Marshal.Copy(outputData, image, 0, (Int32)(UInt32)outputSize);
                return image;
            }
            finally
            {
                // Frees the input copy, then releases the library-owned output.
                Marshal.FreeHGlobal(imagecp);
                NBErrors.RequireNoErr(NBDeviceFree(outputData));
            }
		}

        /// <summary>
        /// Static because the native call needs no device handle.
        /// </summary>
        public static int GetImageQuality(byte[] image, uint width, uint height, uint dataDpi, NBDeviceImageQualityAlgorithm algorithm)
        {
            IntPtr qualityScore = new IntPtr(0);
            IntPtr imagecp = Marshal.AllocHGlobal(image.Length);
            Marshal.Copy(image, 0, imagecp, image.Length);
            try
            {
                // Width, height and DPI are narrowed to 16 bits, so each must lie in 0..65535; in
                // the default unchecked context 70000 becomes 4464.
                NBErrors.RequireNoErr(NBDeviceImageQuality(imagecp, (UInt16)width, (UInt16)height, (UInt16)dataDpi, algorithm, out qualityScore));

                // The score arrives in a pointer-sized value and is read as an int.
                return qualityScore.ToInt32();
            }
            finally
            {
                Marshal.FreeHGlobal(imagecp);
            }
        }

        public DeviceCapabilities GetCapabilities()
        {
            DeviceCapabilities deviceCapabilities;
            IntPtr outPtr = new IntPtr(0);

            try
            {
                NBErrors.RequireNoErr(NBDeviceGetCapabilities(Handle, out outPtr));
                // Reads the capabilities structure the library returned into a managed copy.
                deviceCapabilities = (DeviceCapabilities)Marshal.PtrToStructure(outPtr, typeof(DeviceCapabilities));
            }
            catch
            {
                // Any exception from the native call or the structure read yields a default
                // DeviceCapabilities instead of propagating.
                deviceCapabilities = new DeviceCapabilities();
            }
            finally
            {
                // Releases the library pointer in every case; unlike the other frees, its status
                // is not passed to RequireNoErr.
                NBDeviceFree(outPtr);
            }

            return deviceCapabilities;
        }
		
        /// <summary>
        /// Both the key ID and the key are copied into unmanaged memory and passed with their byte
        /// lengths; the copies are freed once the native call returns or throws.
        /// </summary>
        public void OpenSession(byte[] keyID, byte[] key)
        {
            if (keyID == null)
            {
                throw new ArgumentNullException(@"KeyID is NULL");
            }
            if (key == null)
            {
                throw new ArgumentNullException(@"Key is NULL");
            }
            uint keyIDLength = (uint)keyID.Length;
            uint keyLength = (uint)key.Length;
            IntPtr pkeyID = Marshal.AllocHGlobal(keyID.Length);
            IntPtr pkey = Marshal.AllocHGlobal(key.Length);
            Marshal.Copy(keyID, 0, pkeyID, keyID.Length);
            Marshal.Copy(key, 0, pkey, key.Length);

            try
            {
                NBErrors.RequireNoErr(NBDeviceOpenSession(Handle, pkeyID, keyIDLength, pkey, keyLength));
            }
            finally
            {
                Marshal.FreeHGlobal(pkeyID);
                Marshal.FreeHGlobal(pkey);
            }
        }

        public void CloseSession()
        {
            NBErrors.RequireNoErr(NBDeviceCloseSession(Handle));
        }

        public bool IsSessionOpen()
        {
            IntPtr sessionOpen = new IntPtr(0);
            NBErrors.RequireNoErr(NBDeviceIsSessionOpen(Handle, out sessionOpen));
            // Convert.ToBoolean maps any nonzero value to true and zero to false.
            return Convert.ToBoolean((int)sessionOpen);
        }

        public void SetCustomScanFormat(uint horizontalOrigin, uint verticalOrigin, uint width, uint height, uint horizontalResolution, uint verticalResolution)
        {
            NBErrors.RequireNoErr(NBDeviceSetCustomScanFormat(Handle, horizontalOrigin, verticalOrigin, width, height, horizontalResolution, verticalResolution));
        }

		#endregion
		#endregion
		#region Static Methods
		
		public static NBDevice ConnectToSpi(string spiName, int awakePin, int resetPin)
		{
			// The u suffix selects the uint flags overload; a plain 0 would bind to the int
			// chipSelectPin overload instead.
			return ConnectToSpi(spiName, awakePin, resetPin, 0u);
		}

		public static NBDevice ConnectToSpi(string spiName, int awakePin, int resetPin, uint flags)
		{
			// ptr stays zero until the native call fills it.
			IntPtr ptr = IntPtr.Zero;
			try
			{
                // If the native call writes a handle and still reports an error, the finally block
                // below destroys that handle.
                NBErrors.RequireNoErr(NBDeviceConnectToSpiA(spiName, awakePin, resetPin, flags, ref ptr));
                var device = new NBDevice(ptr);
                // Clearing ptr moves ownership to the new wrapper, so the finally block destroys
                // the handle only when no wrapper was created.
                ptr = IntPtr.Zero;
                
                return device;
			}
			finally
			{
				if(ptr != IntPtr.Zero)
				{
					Destroy(ptr);
				}
			}
		}

        public static NBDevice ConnectToUart(int port, uint flags)
        {
            IntPtr ptr = IntPtr.Zero;
            try
            {
                // Same ownership hand-off and cleanup sequence as ConnectToSpi.
                NBErrors.RequireNoErr(NBDeviceConnectToUart(port, flags, ref ptr));
                var device = new NBDevice(ptr);
                ptr = IntPtr.Zero;

                return device;
            }
            finally
            {
                if (ptr != IntPtr.Zero)
                {
                    Destroy(ptr);
                }
            }
        }

        /// <summary>
        /// Passed as the timeout by every ScanEx overload that omits one.
        /// </summary>
        public const Int32 ScanTimeoutInfinite = -1;

        /// <summary>
        /// Detection type used by the parameterless GetFingerDetectValue.
        /// </summary>
        public const NBDeviceFingerDetectType DefaultFingerDetectType = NBDeviceFingerDetectType.Enhanced;
        public const Int32 DefaultFingerDetectThreshold = 40;



		public static NBDevice ConnectToSpi(string spiName, int awakePin, int resetPin, int chipSelectPin)
		{
			// Flags default to 0; the int chip-select argument keeps this on the five-argument
			// overload.
			return ConnectToSpi(spiName, awakePin, resetPin, chipSelectPin, 0);
		}

		public static NBDevice ConnectToSpi(string spiName, int awakePin, int resetPin, int chipSelectPin, uint flags)
		{
			IntPtr ptr = IntPtr.Zero;
			try
			{
                // The chip-select variant uses the Ex entry point; ownership is handed off as in
                // ConnectToSpi.
                NBErrors.RequireNoErr(NBDeviceConnectToSpiExA(spiName, awakePin, resetPin, chipSelectPin, flags, ref ptr));
                var device = new NBDevice(ptr);
                ptr = IntPtr.Zero;

                return device;
			}
			finally
			{
				if(ptr != IntPtr.Zero)
				{
					Destroy(ptr);
				}
			}
		}

		#endregion
		#region Protected Methods
		
		protected override void Dispose(bool disposing)
		{
			// Only owning wrappers destroy the handle; the non-owning wrappers made for preview
			// callbacks leave it to the instance that owns it.
			if (this.Handle != IntPtr.Zero && this.OwnsHandle)
			{
				Destroy(this.Handle);
			}
		}

		#endregion
		#region Private Methods
		
		/// <summary>
		/// Static so the factories can release a raw handle before any wrapper exists.
		/// </summary>
		private static void Destroy(IntPtr pPointer)
		{
			NBErrors.RequireNoErr(NBDeviceDestroy(pPointer));
		}

		#endregion
		#region Internal Methods
		internal static NBDevice Connect(string path, int fileDescriptor, int vendorId, int productId, uint flags)
		{
            IntPtr ptr = IntPtr.Zero;
			try
			{
                // Packs the path, file descriptor and vendor and product IDs into the native info
                // structure, which is passed by reference.
                NBDeviceInfoExAData devInfo = new NBDeviceInfoExAData { szPath = path, iFileDescriptor = fileDescriptor, iVendorId = vendorId, iProductId = productId };
				NBErrors.RequireNoErr(NBDeviceConnectExA(ref devInfo, flags, ref ptr));

                var device = new NBDevice(ptr);
                ptr = IntPtr.Zero;

                return device;
			}
			finally
			{
				if(ptr != IntPtr.Zero)
				{
					Destroy(ptr);
				}
			}
        }

        internal static NBDevice Connect(NBDeviceInfoAData data, uint flags)
        {
            IntPtr ptr = IntPtr.Zero;
			try
			{
				// Takes a caller-built info structure; ownership is handed off as in the other
				// factories.
				NBErrors.RequireNoErr(NBDeviceConnectA(ref data, flags, ref ptr));

                var device = new NBDevice(ptr);
                ptr = IntPtr.Zero;

                return device;
			}
			finally
			{
				if(ptr != IntPtr.Zero)
				{
					Destroy(ptr);
				}
			}
		}

        // Callback function
        private static int NBDeviceScanPreviewCallback(IntPtr hDevice
                                                             ,ref NBDeviceScanStatus peStatus
                                                             ,IntPtr psScanFormat
                                                             ,IntPtr pBuffer
                                                             ,UIntPtr uiBufferSize
                                                             ,IntPtr psDetails
                                                             ,NBDeviceScanPreviewEventHandler previewEvent)
        {
            // Runs on each native preview; any exception is turned into an error code instead of
            // being thrown back across the native boundary.
            try
            {
                // The preview frame is copied, so the handler's array stays valid after the native
                // buffer goes away.
                Byte[] image = new Byte[(UInt64)uiBufferSize];
                
                Marshal.Copy(pBuffer, image, 0, image.Length);

                // The scan format and preview details are read from native structures into managed
                // copies.
                NBDeviceScanFormatInfoData scanInfoData = (NBDeviceScanFormatInfoData)Marshal.PtrToStructure(psScanFormat, typeof(NBDeviceScanFormatInfoData));

                NBDeviceScanPreviewDetailsData previewDetailsData = (NBDeviceScanPreviewDetailsData)Marshal.PtrToStructure(psDetails, typeof(NBDeviceScanPreviewDetailsData));


                // Non-owning wrapper, so disposing the handler's device does not destroy the
                // handle the scan is still using.
                NBDevice device = new NBDevice(hDevice, false);

                NBDeviceScanPreviewEventArgs e = new NBDeviceScanPreviewEventArgs(device, peStatus, new NBDeviceScanFormatInfo(scanInfoData), image, previewDetailsData);

                // The handler runs synchronously; whatever status it sets on e is written back to
                // the native status before returning.
                previewEvent(device, e);

                peStatus = e.Status;  // Updated the reference after calling event-handler method.
                
                return NBErrors.Ok;
            }
            catch (Exception ex)
            {
                // NBErrors.SetLast records the exception and its return value becomes the
                // callback's result code.
                return NBErrors.SetLast(ex);
            }
        }
        #endregion
        #region Overridden Methods
        public override string ToString()
		{
			// Makes three native two-call string queries each time it runs.
			return string.Format("{0} {1} ({2})", this.Manufacturer, this.Model, this.SerialNumber);
        }
        #endregion
        #region IEquatable<NBDevice> members
        public bool Equals(NBDevice other)
        {
            // Both sides must hold the same handle and report the same Id; reading Id makes native
            // calls on both devices.
            return other != null && (this.Handle == other.Handle && this.Id == other.Id);
        }
        #endregion
        #region Equality Overrides
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            if (object.ReferenceEquals(this, obj))
                return true;
            // Requires the exact runtime type; since the class is sealed, that means another
            // NBDevice.
            if (obj.GetType() != this.GetType())
                return false;
            return this.Equals(obj as NBDevice);
        }

        public override int GetHashCode()
        {
            // Mixes the handle with 397 as the multiplier, starting from 13*397 = 5161; handle
            // 0x1000 gives 5161 XOR 4096 = 1065.
            long hash = 13;
            hash = (hash * 397) ^ this.Handle.ToInt64();

            // A null or empty Id contributes 0, so equal devices still hash equally.
            int idHash = string.IsNullOrEmpty(this.Id) ? 0 : this.Id.GetHashCode();
            // Multiplication binds tighter than XOR; with handle 0x1000 and an empty Id the result
            // is 1065*397 = 422805, and larger values are truncated to 32 bits by the cast.
            return (int)(hash * 397 ^ idHash);
        }
        #endregion
    }

	#endregion
	}
