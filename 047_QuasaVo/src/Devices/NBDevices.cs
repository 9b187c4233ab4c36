/*
 * Starts and stops the native device library, lists attached devices and raises managed added and
 * removed events from native callbacks. Initialize adds the caller's handlers to static events and
 * gives the native side a callback pointer only for each handler that was supplied. Each callback
 * turns the reported path into a connected NBDevice and raises the matching event. GetDevices asks
 * for the device count, reads that many path records from an unmanaged buffer and connects each
 * one. Native failures surface as exceptions through NBErrors.RequireNoErr, and exceptions thrown
 * inside callbacks go back to native code as error codes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using QuasaVo.System;

namespace QuasaVo.Devices
{
	/// <summary>
	/// Represents the method that will handle a device added or removed events.
	/// </summary>
	public delegate void NBDevicesDeviceChangedEventHandler(object sender, NBDevicesDeviceChangedEventArgs e);

	/// <summary>
	/// Declares NB native devices callback methods.
	/// </summary>
	[UnmanagedFunctionPointer(CallingConvention.StdCall)]
	delegate int NBDevicesDeviceChangedProcA(ref NBDeviceInfoAData pDeviceInfoA, IntPtr pParam);

	/// <summary>
	/// Manages NB native devices.
	/// </summary>
	public static class NBDevices
	{
		#region Native methods

		/// <summary>
		/// A null function pointer here means the native side gets no callback for that kind of
		/// change.
		/// </summary>
		[DllImport("NBBiometrics", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		static extern int NBDevicesInitializeA([MarshalAs(UnmanagedType.FunctionPtr)]NBDevicesDeviceChangedProcA pDeviceAddedProc, [MarshalAs(UnmanagedType.FunctionPtr)]NBDevicesDeviceChangedProcA pDeviceRemovedProc, IntPtr pParam, uint uiFlags);

		[DllImport("NBBiometrics", CallingConvention = CallingConvention.StdCall)]
		static extern int NBDevicesIsInitialized([MarshalAs(UnmanagedType.Bool)]out bool pbValue);

		[DllImport("NBBiometrics", CallingConvention = CallingConvention.StdCall)]
		static extern int NBDevicesTerminate();

		[DllImport("NBBiometrics", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		static extern int NBDevicesGetDevicesA(IntPtr arsDevices, uint uiDevicesLength, out uint puiCount);

		#endregion

		#region Private data

		/// <summary>
		/// These static fields keep the delegates reachable while native code holds their pointers.
		/// A delegate created inline at the call could be collected while the native library might
		/// still call it.
		/// </summary>
		static readonly NBDevicesDeviceChangedProcA NBDevicesDeviceAddedCallback = OnDeviceAdded;
		static readonly NBDevicesDeviceChangedProcA NBDevicesDeviceRemovedCallback = OnDeviceRemoved;

		#endregion

		#region Public properties

		/// <summary>
		/// Throws the mapped exception if the native query itself fails, instead of returning
		/// false.
		/// </summary>
		public static bool IsInitialized { get { bool bValue; NBErrors.RequireNoErr(NBDevicesIsInitialized(out bValue)); return bValue; } }

		#endregion

		#region Public events

		static event NBDevicesDeviceChangedEventHandler DeviceAddedEvent;				//This event occurs when a NB device is attached.
		static event NBDevicesDeviceChangedEventHandler DeviceRemovedEvent;				//This event occurs when a NB device is dettached.

		#endregion
		#region Public methods

		public static void Initialize()
		{
			Initialize(null, null);
		}

		public static void Initialize(NBDevicesDeviceChangedEventHandler deviceAddedEvent, NBDevicesDeviceChangedEventHandler deviceRemovedEvent)
		{
			Initialize(deviceAddedEvent, deviceRemovedEvent, 0);
		}

		/// <summary>
		/// Handlers are added before the native call so that a callback fired during initialization
		/// already finds them. A null handler is a no-op for +=, and the matching native pointer is
		/// then null.
		/// </summary>
		public static void Initialize(NBDevicesDeviceChangedEventHandler deviceAddedEvent, NBDevicesDeviceChangedEventHandler deviceRemovedEvent, uint flags)
		{
			bool ok = false;
			try
			{
				DeviceAddedEvent += deviceAddedEvent;
				DeviceRemovedEvent += deviceRemovedEvent;

				NBErrors.RequireNoErr(NBDevicesInitializeA(deviceAddedEvent != null ? NBDevicesDeviceAddedCallback : null, deviceRemovedEvent != null ? NBDevicesDeviceRemovedCallback : null, IntPtr.Zero, flags));

				ok = true;
			}
			finally
			{
				// Undoes the subscriptions when the native call throws, so a failed Initialize
				// leaves no handler behind.
				if (!ok)
				{
					DeviceAddedEvent -= deviceAddedEvent;
					DeviceRemovedEvent -= deviceRemovedEvent;
				}
			}
		}

		public static void Terminate()
		{
			#region Remove handlers to prevent error if an event occurs while not initialized

			// The state is read before NBDevicesTerminate runs, so the finally block clears
			// handlers only if the library was initialized on entry, even when termination throws.
			bool bIsInitialized = IsInitialized;

			#endregion
			try
			{
				NBErrors.RequireNoErr(NBDevicesTerminate());
			}
			finally
			{
				#region Remove handlers to prevent error if an event occurs while not initialized

				if (bIsInitialized)
				{
					#region Remove handlers from events

					if (DeviceAddedEvent != null)
					{
						// Removes every handler in the invocation list one by one, which leaves
						// the event null afterwards.
						foreach (Delegate hCurrent in DeviceAddedEvent.GetInvocationList())
						{
							DeviceAddedEvent -= (NBDevicesDeviceChangedEventHandler)hCurrent;
						}
					}

					if (DeviceRemovedEvent != null)
					{
						foreach (Delegate hCurrent in DeviceRemovedEvent.GetInvocationList())
						{
							DeviceRemovedEvent -= (NBDevicesDeviceChangedEventHandler)hCurrent;
						}
					}

					#endregion
				}

				#endregion
			}
		}

		public static NBDevice[] GetDevices()
		{
			uint uiRequestedDevicesCount;
			// The first call passes no buffer and length 0 only to learn how many devices exist.
			NBErrors.RequireNoErr(NBDevicesGetDevicesA(IntPtr.Zero, 0, out uiRequestedDevicesCount));

			List<NBDevice> hDevices = new List<NBDevice>((int)uiRequestedDevicesCount);

			if (uiRequestedDevicesCount > 0)
			{
				NBDeviceInfoAData sDeviceInfoA = new NBDeviceInfoAData();

				// The buffer holds one inline path record per reported device, for example 3
				// devices take 3 * Marshal.SizeOf(NBDeviceInfoAData) bytes.
				IntPtr pDevicesA = Marshal.AllocHGlobal(Marshal.SizeOf(sDeviceInfoA) * (int)uiRequestedDevicesCount);
				try
				{
					uint uiDevicesCount;
					NBErrors.RequireNoErr(NBDevicesGetDevicesA(pDevicesA, uiRequestedDevicesCount, out uiDevicesCount));

					IntPtr pDeviceIteratorA = pDevicesA;
					// The loop is capped at the smaller count so it never reads past the buffer.
					// If the second call reports 4 devices after the first reported 3, only 3
					// records are read.
					for (int i = 0, ii = (int)Math.Min(uiDevicesCount, uiRequestedDevicesCount); i < ii; ++i)
					{
						sDeviceInfoA = (NBDeviceInfoAData)Marshal.PtrToStructure(pDeviceIteratorA, typeof(NBDeviceInfoAData));
						// Each record's path is connected with 0 as the second argument, so every
						// returned device is already connected.
						hDevices.Add(NBDevice.Connect(sDeviceInfoA, 0));

						pDeviceIteratorA = pDeviceIteratorA + Marshal.SizeOf(sDeviceInfoA);
					}
				}
				finally
				{
					// The buffer is freed even when a Connect call throws partway through the
					// loop.
					Marshal.FreeHGlobal(pDevicesA);
				}
			}

			return hDevices.ToArray();
		}

		#endregion
		#region Callback methods

		/// <summary>
		/// Runs on the native callback path. It builds a fresh connected NBDevice from the reported
		/// path for each notification.
		/// </summary>
		static int OnDeviceAdded(ref NBDeviceInfoAData pDeviceInfoA, IntPtr pParam)
		{
			try
			{
				//Invokes user callbacks
				DeviceAddedEvent?.Invoke(null, new NBDevicesDeviceChangedEventArgs(NBDevice.Connect(pDeviceInfoA, 0)));
			}
			catch (Exception error)
			{
				// Exceptions must not cross back into native code, so they are recorded as the
				// native last error and returned as a code.
				return NBErrors.SetLast(error);
			}

			return NBErrors.Ok;
		}

		static int OnDeviceRemoved(ref NBDeviceInfoAData pDeviceInfoA, IntPtr pParam)
		{
			try
			{
				//Invokes user callbacks
				DeviceRemovedEvent?.Invoke(null, new NBDevicesDeviceChangedEventArgs(NBDevice.Connect(pDeviceInfoA, 0)));
			}
			catch (Exception error)
			{
				return NBErrors.SetLast(error);
			}

			return NBErrors.Ok;
		}

		#endregion
	}
}
