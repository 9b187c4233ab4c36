/*
 * Carries one preview frame of a device scan to event handlers: the device, the status, the
 * format, the raw image bytes and a finger-detect value. Only Status has a public setter, so a
 * handler can change it after the arguments are built.
 */
using System;

namespace QuasaVo.Devices
{
	/// <summary>
	/// Represents the method that will handle a preview updated events.
	/// </summary>
	public delegate void NBDeviceScanPreviewEventHandler(object sender, NBDeviceScanPreviewEventArgs e);

	/// <summary>
	/// Provides data for preview updated events.
	/// </summary>
	public class NBDeviceScanPreviewEventArgs : EventArgs
	{
		#region Public properties

		public NBDevice Device { get; private set; }

		public NBDeviceScanStatus Status { get; set; }

		public NBDeviceScanFormatInfo Format { get; private set; }

		public byte[] Image { get; private set; }

		public int FingerDetectValue { get; private set; }

		#endregion
		#region Constructors

		internal NBDeviceScanPreviewEventArgs(NBDevice device, NBDeviceScanStatus status, NBDeviceScanFormatInfo format, byte[] image, int fingerDetectValue)
		{
			Device = device;
			Status = status;
			Format = format;
			Image = image;
			FingerDetectValue = fingerDetectValue;
		}

		/// <summary>
		/// Takes only the finger-detect value from the native preview details struct and passes it
		/// to the main constructor.
		/// </summary>
		internal NBDeviceScanPreviewEventArgs(NBDevice device, NBDeviceScanStatus status, NBDeviceScanFormatInfo format, byte[] image, NBDeviceScanPreviewDetailsData details) 
			: this(device, status, format, image, details.iFingerDetectValue) { }

		#endregion
	}
}
