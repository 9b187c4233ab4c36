/*
 * Holds the final status, format and image bytes of a scan operation. The internal constructor
 * sets all three, and code outside the class can only read them.
 */
namespace QuasaVo.Devices
{
	/// <summary>
	/// Keeps the result of the scan operation.
	/// </summary>
	public class NBDeviceScanResult
	{

		#region Public properties

		public NBDeviceScanStatus Status { get; private set; }

		public NBDeviceScanFormatInfo Format { get; private set; }

		public byte[] Image { get; private set; }

		#endregion
		#region Constructors

		internal NBDeviceScanResult(NBDeviceScanStatus status, NBDeviceScanFormatInfo format, byte[] image)
		{
			Status = status;
			Format = format;
			Image = image;
		}

		#endregion
	}
}
