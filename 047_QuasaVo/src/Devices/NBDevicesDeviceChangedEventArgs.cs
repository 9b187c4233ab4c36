using System;

namespace QuasaVo.Devices
{
	/// <summary>
	/// Provides data for device added or removed events.
	/// </summary>
	public class NBDevicesDeviceChangedEventArgs : EventArgs
	{
		#region Public properties

		/// <summary>
		/// The device is built from the native info passed with the event, through
		/// NBDevice.Connect.
		/// </summary>
		public NBDevice Device { get; private set; }

		#endregion
		#region Constructors

		internal NBDevicesDeviceChangedEventArgs(NBDevice device)
		{
			Device = device;
		}

		#endregion
	}
}
