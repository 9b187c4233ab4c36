using System;
using System.Runtime.InteropServices;

namespace QuasaVo.Devices
{
	/// <summary>
	/// Sequential layout must match the native struct byte for byte. Fields must not be reordered,
	/// resized or removed.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
	public struct DeviceCapabilities
	{
		/// <summary>
		/// The native side reads this field first to tell which layout version the caller passed.
		/// </summary>
		public uint uiVersion;                  // Do not change!!! Has to be first member
		/// <summary>
		/// Flags are stored as single signed bytes to match the native field width and are exposed
		/// through the properties below.
		/// </summary>
		private sbyte _bSupportsAntispoofing;
		private sbyte _bSupportsCustomScan;
		private sbyte _bSupportsUpscaling;
		private sbyte _bRequiresExternalCalibrationData;
		private sbyte _iSupportedNativeImageTypes;
		private sbyte _iSupportedUserImageTypes;
		private sbyte _eSecurityModel;
		private sbyte _bSupportsExtractOnDevice;
		private sbyte _iDefaultUserImageType;
		/// <summary>
		/// The fixed 50-byte reserved block keeps the struct the size native code expects.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
		private sbyte[] Reserved;

		/// <summary>
		/// Any nonzero byte reads as true.
		/// </summary>
		public bool bSupportsAntispoofing => Convert.ToBoolean(this._bSupportsAntispoofing);
		public bool bSupportsCustomScan => Convert.ToBoolean(this._bSupportsCustomScan);
		public bool bSupportsUpscaling => Convert.ToBoolean(this._bSupportsUpscaling);
		public bool bRequiresExternalCalibrationData => Convert.ToBoolean(this._bRequiresExternalCalibrationData);

		/// <summary>
		/// Reinterprets the bits without a range check. For example, a stored value of -1 reads as
		/// 255.
		/// </summary>
		public byte iSupportedNativeImageTypes => unchecked((byte)this._iSupportedNativeImageTypes);
		public byte iSupportedUserImageTypes => unchecked((byte)this._iSupportedUserImageTypes);

		public NBDeviceSecurityModel eSecurityModel => (NBDeviceSecurityModel)this._eSecurityModel;
		public bool bSupportsExtractOnDevice => Convert.ToBoolean(this._bSupportsExtractOnDevice);
		public byte DefaultUserImageType => unchecked((byte)this._iDefaultUserImageType);
		public DeviceCapabilities(uint uiVersion, sbyte _bSupportsAntispoofing, sbyte _bSupportsCustomScan, sbyte _bSupportsUpscaling, sbyte _bRequiresExternalCalibrationData, sbyte _iSupportedNativeImageTypes, sbyte _iSupportedUserImageTypes, sbyte _eSecurityModel, sbyte _bSupportsExtractOnDevice, sbyte _iDefaultUserImageType)
		{
			this.uiVersion = uiVersion;
			this._bSupportsAntispoofing = _bSupportsAntispoofing;
			this._bSupportsCustomScan = _bSupportsCustomScan;
			this._bSupportsUpscaling = _bSupportsUpscaling;
			this._bRequiresExternalCalibrationData = _bRequiresExternalCalibrationData;
			this._iSupportedNativeImageTypes = _iSupportedNativeImageTypes;
			this._iSupportedUserImageTypes = _iSupportedUserImageTypes;
			this._eSecurityModel = _eSecurityModel;
			this._bSupportsExtractOnDevice = _bSupportsExtractOnDevice;
			this._iDefaultUserImageType = _iDefaultUserImageType;
			// The marshaler needs exactly 50 elements for a ByValArray, so the array is allocated
			// at that size.
			Reserved = new sbyte[50];
		}
	};

	/// <summary>
	/// Keeps details of the scan preview.
	/// </summary>
	internal struct NBDeviceScanPreviewDetailsData
	{
		public int iFingerDetectValue;

		public NBDeviceScanPreviewDetailsData(int fingerDetectValue)
		{
			iFingerDetectValue = fingerDetectValue;
		}
	}

	/// <summary>
	/// One attached device as the native ANSI calls list and connect it: its device path, inline
	/// (GetDevices reads an array of these at Marshal.SizeOf steps).
	/// </summary>
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
	internal struct NBDeviceInfoAData
	{
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
		public string szPath;
	}

	/// <summary>
	/// Extended device info for NBDeviceConnectExA: the path plus the opened file descriptor and
	/// USB vendor/product ids that NBDevice.Connect(path, fileDescriptor, vendorId, productId) takes.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
	internal struct NBDeviceInfoExAData
	{
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
		public string szPath;
		public int iFileDescriptor;
		public int iVendorId;
		public int iProductId;
	}
}
