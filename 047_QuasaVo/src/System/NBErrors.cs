/*
 * Translates between the native library's integer result codes and .NET exceptions, in both
 * directions. Native results reach managed code through RequireNoErr, which throws on failure. The
 * throw goes through RaiseError and GetLast, which build a typed exception from GetException with
 * the text from GetMessage. Managed exceptions caught in callbacks go the other way through
 * SetLast, which maps the exception type to a code and records it natively. Zero is success, and
 * every named failure code is negative and grouped by hundreds.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace QuasaVo.System
{
	public static class NBErrors
	{
		/// <summary>
		/// Zero is the only value IsFailed treats as success.
		/// </summary>
		public const int Ok = 0; /// Successful.

		//General 

		/// Unknown error.
		public const int ErrorFailed = -100;

		/// Argument related errors.
		public const int ErrorArgument = -200;
		/// <summary>
		/// Within each group the base code, such as -200, is the general error, and more specific
		/// errors count down from it (-201, -202, and so on).
		/// </summary>
		public const int ErrorArgumentNull = -201;
		public const int ErrorArgumentOutOfRange = -202;
		public const int ErrorInvalidEnumArgument = -203;
		public const int ErrorInsufficientBuffer = -204;
		public const int ErrorIndexOutOfRange = -205;

		/// Format and conversion related errors.
		public const int ErrorFormat = -300;

		/// Memory related errors.
		public const int ErrorMemory = -400;
		public const int ErrorOutOfMemory = -401;
		public const int ErrorMemoryCorruption = -402;

		/// Arithmetic and inaccuracy errors.
		public const int ErrorArithmetic = -500;
		public const int ErrorArithmeticDivideByZero = -501;
		public const int ErrorArithmeticMatrixNotSquare = -502;
		public const int ErrorOverflow = -503;

		/// Operation related errors.
		public const int ErrorOperation = -600;
		public const int ErrorNotSupported = -601;
		public const int ErrorNotImplemented = -602;
		public const int ErrorInvalidOperation = -603;
		public const int ErrorOperationCanceled = -604;
		public const int ErrorTimeout = -605;

		/// I/O related errors.
		public const int ErrorIO = -700;
		public const int ErrorIODeviceBusy = -701;
		public const int ErrorIODeviceNotActive = -702;
		public const int ErrorIODeviceSensorFailed = -703;
		public const int ErrorIODeviceNotCalibrated = -704;
		public const int ErrorIODeviceAuthenticationFailed = -705;
		public const int ErrorIONoDevices = -706;
		public const int ErrorIOCommandFailed = -707;
		public const int ErrorIOCommandResponseFailed = -708;
		public const int ErrorIOCommunicationFailed = -709;
		public const int ErrorIODataFieldInvalid = -710;
		public const int ErrorIODataLengthInvalid = -711;
		public const int ErrorIOParameterFieldInvalid = -712;
		public const int ErrorIODca = -713;
		public const int ErrorIOMcu = -714;
		public const int ErrorIOOperationConditionsInvalid = -715;
		public const int ErrorIOUnknownCommand = -716;
		public const int ErrorIOFlash = -717;
		public const int ErrorIOSocket = -718;

		/// External related errors.
		public const int ErrorExternal = -800;
		public const int ErrorExternalWin32 = -801;
		public const int ErrorExternalSys = -802;
		public const int ErrorExternalCpp = -803;
		public const int ErrorExternalDotNet = -804;
		public const int ErrorExternalJvm = -805;
		public const int ErrorExternalCom = -806;

		/// <summary>
		/// Called once with no buffer to learn the message length, then again with a buffer to fill
		/// it.
		/// </summary>
		[DllImport("NBBiometrics", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		static extern int NBErrorsGetMessageA(int iErrorCode, IntPtr szValue, uint uiValueLength, out uint puiValueLength);

		/// <summary>
		/// Records a code, a message, an external error code and a stack trace as the native last
		/// error.
		/// </summary>
		[DllImport("NBBiometrics", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		static extern int NBErrorsSetLastA(int iErrorCode, [MarshalAs(UnmanagedType.LPStr)]string szMessage, int iExternalErrorCode, [MarshalAs(UnmanagedType.LPStr)]string szExternalCallStack, uint uiFlags);

		[DllImport("NBBiometrics", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		static extern void NBErrorsClear();

		/// <summary>
		/// Any nonzero result counts as failure, positive values included.
		/// </summary>
		public static bool IsFailed(int result)
		{
			return result != Ok;
		}

		public static bool IsSucceeded(int result)
		{
			return !IsFailed(result);
		}

		/// <summary>
		/// Reads the native message text for a code with a size query followed by a fill call.
		/// </summary>
		public static string GetMessage(int code)
		{
			uint uiValueLength;
			if (IsSucceeded(NBErrorsGetMessageA(code, IntPtr.Zero, 0, out uiValueLength)))
			{
				// One extra byte is allocated for the terminating null. For a length of 12, 13
				// bytes are allocated, and exactly 12 characters are read back.
				IntPtr pMessage = Marshal.AllocHGlobal((int)uiValueLength + 1);
				try
				{
					if (IsSucceeded(NBErrorsGetMessageA(code, pMessage, uiValueLength + 1, out uiValueLength)))
						return Marshal.PtrToStringAnsi(pMessage, (int)uiValueLength);
				}
				finally
				{
					Marshal.FreeHGlobal(pMessage);
				}
			}

			// Returns an empty string when either native call fails.
			return string.Empty;
		}

		/// <summary>
		/// Returns the result unchanged on success so callers can wrap a native call inline; any
		/// failure is thrown as an exception.
		/// </summary>
		internal static int RequireNoErr(int result)
		{
			if (IsFailed(result))
				RaiseError(result);

			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int SetLast(Exception error)
		{
			// A null exception records nothing and reports success.
			if (error == null)
				return Ok;

			int iExternalError = 0;

			//Resolve error code
			int iErrorCode;
			// Exceptions from this library carry their own code, and that code is used as is.
			IQuasaVoException iNexBiometricsException = error as IQuasaVoException;
			if (iNexBiometricsException != null)
				iErrorCode = iNexBiometricsException.Code;
			else
			{
				#region Exceeptions support compatibility

				Type hType = error.GetType();

				// The matching uses exact types, not inheritance. For example,
				// ObjectDisposedException derives from InvalidOperationException but matches no
				// branch, so it falls through to ErrorExternalDotNet.
				if (typeof(Exception) == hType || typeof(SystemException) == hType)
					iErrorCode = ErrorFailed;
				else if (typeof(ArgumentException) == hType)
					iErrorCode = ErrorArgument;
				else if (typeof(ArgumentNullException) == hType)
					iErrorCode = ErrorArgumentNull;
				else if (typeof(ArgumentOutOfRangeException) == hType)
					iErrorCode = ErrorArgumentOutOfRange;
				else if (typeof(InvalidEnumArgumentException) == hType)
					iErrorCode = ErrorInvalidEnumArgument;
				else if (typeof(IndexOutOfRangeException) == hType)
					iErrorCode = ErrorIndexOutOfRange;

				else if (typeof(ArithmeticException) == hType)
					iErrorCode = ErrorArithmetic;
				else if (typeof(OverflowException) == hType)
					iErrorCode = ErrorOverflow;

				else if (typeof(InsufficientMemoryException) == hType)
					iErrorCode = ErrorInsufficientBuffer;

				else if (typeof(FormatException) == hType)
					iErrorCode = ErrorFormat;

				else if (typeof(InvalidOperationException) == hType)
					iErrorCode = ErrorInvalidOperation;

				else if (typeof(global::System.IO.IOException) == hType)
					iErrorCode = ErrorIO;

				else if (typeof(NotImplementedException) == hType)
					iErrorCode = ErrorNotImplemented;
				else if (typeof(NotSupportedException) == hType)
					iErrorCode = ErrorNotSupported;
				else if (typeof(OperationCanceledException) == hType)
					iErrorCode = ErrorOperationCanceled;
				else if (typeof(TimeoutException) == hType)
					iErrorCode = ErrorTimeout;
				else if (typeof(OutOfMemoryException) == hType)
					iErrorCode = ErrorOutOfMemory;

				else if (typeof(ExternalException) == hType || typeof(COMException) == hType || typeof(Win32Exception) == hType)
				{
					// All three types in this branch derive from ExternalException, so the cast is
					// valid and takes the generic external code first.
					iExternalError = ((ExternalException)error).ErrorCode;

					if (typeof(COMException) == hType)
						iErrorCode = ErrorExternalCom;
					else if (typeof(Win32Exception) == hType)
					{
						iErrorCode = ErrorExternalWin32;
						// For Win32Exception the native error code replaces the generic one
						// whenever it is nonzero.
						int iFixedExternalError = ((Win32Exception)error).NativeErrorCode;
						if (iFixedExternalError != 0) //Some .Net exceptions lack ErrorCode and only contain NativeErrorCode
							iExternalError = iFixedExternalError;
					}
					else
						iErrorCode = ErrorExternal;
				}

				else
					iErrorCode = ErrorExternalDotNet;

				#endregion
			}

			// The recorded code is also returned, so a callback can hand it straight back to
			// native code.
			NBErrorsSetLastA(iErrorCode, error.Message, iExternalError, error.StackTrace, 0x01000000);
			return iErrorCode;
		}

		/// <summary>
		/// Used only for failed codes. Passing Ok is rejected with ArgumentOutOfRangeException
		/// instead of throwing a null exception.
		/// </summary>
		static void RaiseError(int error)
		{
			if (IsSucceeded(error))
				throw new ArgumentOutOfRangeException(nameof(error), "error is succeeded");
			else
				throw GetLast(error);
		}

		/// <summary>
		/// Builds the exception for a failed code from its native message, and returns null for Ok.
		/// </summary>
		static Exception GetLast(int code)
		{
			if (IsFailed(code))
				return GetException(code, GetMessage(code));

			return null;
		}

		/// <summary>
		/// Each named failure code maps to its own exception type, with the native message as its
		/// text.
		/// </summary>
		static Exception GetException(int code, string message)
		{
			switch (code)
			{
				#region General

				case NBErrors.ErrorFailed:
					return new NBException(message);

				case NBErrors.ErrorArgument:
					return new NBArgumentException(message);
				case NBErrors.ErrorArgumentNull:
					return new NBArgumentNullException(message);
				case NBErrors.ErrorArgumentOutOfRange:
					return new NBArgumentOutOfRangeException(message);
				case NBErrors.ErrorInvalidEnumArgument:
					return new NBInvalidEnumArgumentException(message);
				case NBErrors.ErrorInsufficientBuffer:
					return new NBInsuffiecientBufferException(message);
				case NBErrors.ErrorIndexOutOfRange:
					return new NBIndexOutOfRangeException(message);

				case NBErrors.ErrorFormat:
					return new NBFormatException(message);

				case NBErrors.ErrorMemory:
					return new NBMemoryException(message);
				case NBErrors.ErrorOutOfMemory:
					return new NBOutOfMemoryException(message);
				case NBErrors.ErrorMemoryCorruption:
					return new NBMemoryCorruptionException(message);

				case NBErrors.ErrorArithmetic:
					return new NBArithmeticException(message);
				case NBErrors.ErrorArithmeticDivideByZero:
					return new NBArithmeticDivideByZeroException(message);
				case NBErrors.ErrorArithmeticMatrixNotSquare:
					return new NBArithmeticMatrixNotSquareException(message);
				case NBErrors.ErrorOverflow:
					return new NBOverflowException(message);

				case NBErrors.ErrorOperation:
					return new NBOperationException(message);
				case NBErrors.ErrorNotSupported:
					return new NBNotSupportedException(message);
				case NBErrors.ErrorNotImplemented:
					return new NBNotImplementedException(message);
				case NBErrors.ErrorInvalidOperation:
					return new NBInvalidOperationException(message);
				case NBErrors.ErrorOperationCanceled:
					return new NBOperationCanceledException(message);
				case NBErrors.ErrorTimeout:
					return new NBTimeoutException(message);

				case NBErrors.ErrorIO:
					return new NBIOException(message);
				case NBErrors.ErrorIODeviceBusy:
					return new NBIODeviceBusyException(message);
				case NBErrors.ErrorIODeviceNotActive:
					return new NBIODeviceNotActiveException(message);
				case NBErrors.ErrorIODeviceSensorFailed:
					return new NBIODeviceSensorFailedException(message);
				case NBErrors.ErrorIODeviceNotCalibrated:
					return new NBIODeviceNotCalibratedException(message);
				case NBErrors.ErrorIODeviceAuthenticationFailed:
					return new NBIODeviceAuthenticationFailedException(message);
				case NBErrors.ErrorIONoDevices:
					return new NBIONoDevicesException(message);
				case NBErrors.ErrorIOCommandFailed:
					return new NBIOCommandFailedException(message);
				case NBErrors.ErrorIOCommandResponseFailed:
					return new NBIOCommandResponseFailedException(message);
				case NBErrors.ErrorIOCommunicationFailed:
					return new NBIOCommunicationFailedException(message);
				case NBErrors.ErrorIODataFieldInvalid:
					return new NBIODataFieldInvalidException(message);
				case NBErrors.ErrorIODataLengthInvalid:
					return new NBIODataLengthInvalidException(message);
				case NBErrors.ErrorIOParameterFieldInvalid:
					return new NBIOParameterFieldInvalidException(message);
				case NBErrors.ErrorIODca:
					return new NBIODcaException(message);
				case NBErrors.ErrorIOMcu:
					return new NBIOMcuException(message);
				case NBErrors.ErrorIOOperationConditionsInvalid:
					return new NBIOOperationConditionsInvalidException(message);
				case NBErrors.ErrorIOUnknownCommand:
					return new NBIOUnknownCommandException(message);
				case NBErrors.ErrorIOFlash:
					return new NBIOFlashException(message);
				case NBErrors.ErrorIOSocket:
					return new NBIOSocketException(message);

				case NBErrors.ErrorExternal:
					return new NBExternalException(message);
				case NBErrors.ErrorExternalWin32:
					return new NBWin32Exception(message);
				case NBErrors.ErrorExternalSys:
					return new NBSysException(message);
				case NBErrors.ErrorExternalCpp:
					return new NBCppException(message);
				case NBErrors.ErrorExternalDotNet:
					return new NBDotNetException(message);
				case NBErrors.ErrorExternalJvm:
					return new NBJvmException(message);
				case NBErrors.ErrorExternalCom:
					return new NBComException(message);

				#endregion

				// Any code without a named constant, such as a positive value or -999, becomes a
				// generic QuasaVoException that keeps the raw code.
				default:
					{
						return new QuasaVoException(code, message);
					}
			}
		}
	}
}
