using System;
using System.Runtime.InteropServices;
using QuasaVo.System;

namespace QuasaVo.Devices
{
	/// <summary>
	/// Keeps information about NB Devices library.
	/// </summary>
	public static class NBDevicesLibrary
	{
		#region Native methods

		/// <summary>
		/// The version struct is filled by native code and converted to System.Version on every
		/// read.
		/// </summary>
		[DllImport("NBBiometrics", CallingConvention = CallingConvention.StdCall)]
		static extern int NBDevicesLibraryGetVersion(out NBVersionData psVersion);

		#endregion

		#region Public properties

		/// <summary>
		/// NB Devices library version.
		/// </summary>
		public static Version Version { get { NBVersionData sVersion; NBErrors.RequireNoErr(NBDevicesLibraryGetVersion(out sVersion)); return sVersion.ToVersion(); } }

		#endregion
	}
}
