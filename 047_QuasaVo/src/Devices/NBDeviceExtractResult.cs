namespace QuasaVo.Devices
{
	/// <summary>
	/// Keeps the result of the extract operation.
	/// </summary>
	public class NBDeviceExtractResult
	{
		#region Public properties

		public NBDeviceScanStatus Status { get; private set; }

		/// <summary>
		/// The template bytes are produced by the extract operation; Status tells whether they are
		/// usable.
		/// </summary>
		public byte[] Template { get; private set; }

		#endregion
		#region Constructors

		internal NBDeviceExtractResult(NBDeviceScanStatus status, byte[] template)
		{
			Status = status;
			Template = template;
		}

		#endregion
	}
}
