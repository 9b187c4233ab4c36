/*
 * Defines the library's exception types, one per native error code, in argument, memory and
 * arithmetic, operation, I/O and external families. Two shapes recur. A family head keeps its code
 * in a get-only property set by a protected constructor, so each subclass only passes its own code
 * up. A type with no subclasses instead returns its code as a constant from an expression-bodied
 * Code. Many types derive from .NET exceptions rather than from QuasaVoException, so
 * IQuasaVoException is the one thing all of them share. Code that must read the native code should
 * catch or test for that interface, not the base class.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.InteropServices;

namespace QuasaVo.System
{
	// Written from NBErrors: the exceptions GetException raises for each native error code. Each one
	// carries its code through IQuasaVoException, so NBErrors.SetLast hands the same code back to
	// native callers. Each derives from the .NET exception NBErrors pairs with its code (so callers
	// catching ArgumentException, IOException, ... still catch it), or from the head of its code
	// family where .NET has none or seals it.

	/// <summary>
	/// General library exception; raised for a code NBErrors has no own type for, and keeps that raw code.
	/// </summary>
	public class QuasaVoException : Exception, IQuasaVoException
	{
		/// <summary>
		/// Unlike the family heads, this constructor is public and takes any int, so it is the way
		/// to wrap a code that has no own type; the value is stored without any check against
		/// NBErrors.
		/// </summary>
		public QuasaVoException(int code, string message) : base(message) { Code = code; }
		/// <summary>
		/// Get-only and set once in the constructor; NBException, the memory types and
		/// NBOperationException all report their code through here.
		/// </summary>
		public int Code { get; }
	}

	/// <summary>
	/// Sits under QuasaVoException, so a catch of QuasaVoException catches it, and its Code is
	/// always NBErrors.ErrorFailed.
	/// </summary>
	public class NBException : QuasaVoException
	{
		public NBException(string message) : base(NBErrors.ErrorFailed, message) { }
	}

	#region Argument

	/// <summary>
	/// Family head: the public constructor fixes ErrorArgument, while the protected one lets
	/// NBInsuffiecientBufferException and NBIndexOutOfRangeException store their own codes, so a
	/// catch of NBArgumentException sees all three.
	/// </summary>
	public class NBArgumentException : ArgumentException, IQuasaVoException
	{
		public NBArgumentException(string message) : this(NBErrors.ErrorArgument, message) { }
		protected NBArgumentException(int code, string message) : base(message) { Code = code; }
		public int Code { get; }
	}

	public class NBArgumentNullException : ArgumentNullException, IQuasaVoException
	{
		/// <summary>
		/// Passes null as the parameter name, so ParamName is null and only the message describes
		/// the argument.
		/// </summary>
		public NBArgumentNullException(string message) : base(null, message) { }
		public int Code => NBErrors.ErrorArgumentNull;
	}

	public class NBArgumentOutOfRangeException : ArgumentOutOfRangeException, IQuasaVoException
	{
		/// <summary>
		/// As with the null-argument type, ParamName stays null, and ActualValue is not set either.
		/// </summary>
		public NBArgumentOutOfRangeException(string message) : base(null, message) { }
		public int Code => NBErrors.ErrorArgumentOutOfRange;
	}

	/// <summary>
	/// Stands alone with a fixed code; it is caught as InvalidEnumArgumentException or, through
	/// that class, as ArgumentException.
	/// </summary>
	public class NBInvalidEnumArgumentException : InvalidEnumArgumentException, IQuasaVoException
	{
		public NBInvalidEnumArgumentException(string message) : base(message) { }
		public int Code => NBErrors.ErrorInvalidEnumArgument;
	}

	/// <summary>
	/// Gets ArgumentException as its base by way of NBArgumentException, with
	/// ErrorInsufficientBuffer as its Code.
	/// </summary>
	public class NBInsuffiecientBufferException : NBArgumentException
	{
		public NBInsuffiecientBufferException(string message) : base(NBErrors.ErrorInsufficientBuffer, message) { }
	}

	/// <summary>
	/// IndexOutOfRangeException is sealed in .NET, so this type is an ArgumentException instead:
	/// catch (IndexOutOfRangeException) does not catch it, catch (ArgumentException) does.
	/// </summary>
	public class NBIndexOutOfRangeException : NBArgumentException
	{
		public NBIndexOutOfRangeException(string message) : base(NBErrors.ErrorIndexOutOfRange, message) { }
	}

	/// <summary>
	/// Has no NB family head above it; only catch (FormatException), a broader .NET base or the
	/// interface reaches it.
	/// </summary>
	public class NBFormatException : FormatException, IQuasaVoException
	{
		public NBFormatException(string message) : base(message) { }
		public int Code => NBErrors.ErrorFormat;
	}

	#endregion
	#region Memory and arithmetic

	/// <summary>
	/// Memory family head on QuasaVoException, not on OutOfMemoryException: catch
	/// (OutOfMemoryException) misses it and NBMemoryCorruptionException, while catch
	/// (NBMemoryException) misses NBOutOfMemoryException.
	/// </summary>
	public class NBMemoryException : QuasaVoException
	{
		public NBMemoryException(string message) : base(NBErrors.ErrorMemory, message) { }
		protected NBMemoryException(int code, string message) : base(code, message) { }
	}

	/// <summary>
	/// Keeps OutOfMemoryException as its base, so handlers written for allocation failures also see
	/// it.
	/// </summary>
	public class NBOutOfMemoryException : OutOfMemoryException, IQuasaVoException
	{
		public NBOutOfMemoryException(string message) : base(message) { }
		public int Code => NBErrors.ErrorOutOfMemory;
	}

	public class NBMemoryCorruptionException : NBMemoryException
	{
		public NBMemoryCorruptionException(string message) : base(NBErrors.ErrorMemoryCorruption, message) { }
	}

	/// <summary>
	/// Arithmetic family head; NBArithmeticMatrixNotSquareException passes
	/// ErrorArithmeticMatrixNotSquare through the protected constructor.
	/// </summary>
	public class NBArithmeticException : ArithmeticException, IQuasaVoException
	{
		public NBArithmeticException(string message) : this(NBErrors.ErrorArithmetic, message) { }
		protected NBArithmeticException(int code, string message) : base(message) { Code = code; }
		public int Code { get; }
	}

	/// <summary>
	/// DivideByZeroException already derives from ArithmeticException, so catch
	/// (ArithmeticException) catches this, but catch (NBArithmeticException) does not, since the
	/// two classes are unrelated.
	/// </summary>
	public class NBArithmeticDivideByZeroException : DivideByZeroException, IQuasaVoException
	{
		public NBArithmeticDivideByZeroException(string message) : base(message) { }
		public int Code => NBErrors.ErrorArithmeticDivideByZero;
	}

	public class NBArithmeticMatrixNotSquareException : NBArithmeticException
	{
		public NBArithmeticMatrixNotSquareException(string message) : base(NBErrors.ErrorArithmeticMatrixNotSquare, message) { }
	}

	/// <summary>
	/// Like the divide-by-zero type, it is an ArithmeticException through OverflowException, not
	/// through NBArithmeticException.
	/// </summary>
	public class NBOverflowException : OverflowException, IQuasaVoException
	{
		public NBOverflowException(string message) : base(message) { }
		public int Code => NBErrors.ErrorOverflow;
	}

	#endregion
	#region Operation

	/// <summary>
	/// Operation family head with the fixed code ErrorOperation; the five operation types below
	/// derive from their .NET counterparts instead, so none of them is an NBOperationException.
	/// </summary>
	public class NBOperationException : QuasaVoException
	{
		public NBOperationException(string message) : base(NBErrors.ErrorOperation, message) { }
	}

	public class NBNotSupportedException : NotSupportedException, IQuasaVoException
	{
		public NBNotSupportedException(string message) : base(message) { }
		public int Code => NBErrors.ErrorNotSupported;
	}

	public class NBNotImplementedException : NotImplementedException, IQuasaVoException
	{
		public NBNotImplementedException(string message) : base(message) { }
		public int Code => NBErrors.ErrorNotImplemented;
	}

	public class NBInvalidOperationException : InvalidOperationException, IQuasaVoException
	{
		public NBInvalidOperationException(string message) : base(message) { }
		public int Code => NBErrors.ErrorInvalidOperation;
	}

	/// <summary>
	/// Only the message is passed, so its CancellationToken is CancellationToken.None; cancellation
	/// handlers that catch OperationCanceledException still see it.
	/// </summary>
	public class NBOperationCanceledException : OperationCanceledException, IQuasaVoException
	{
		public NBOperationCanceledException(string message) : base(message) { }
		public int Code => NBErrors.ErrorOperationCanceled;
	}

	public class NBTimeoutException : TimeoutException, IQuasaVoException
	{
		public NBTimeoutException(string message) : base(message) { }
		public int Code => NBErrors.ErrorTimeout;
	}

	#endregion
	#region I/O

	/// <summary>
	/// I/O family head: every device, command, data and socket type below passes its own code
	/// through the protected constructor, so one catch (IOException) or catch (NBIOException)
	/// covers them all and Code tells them apart.
	/// </summary>
	public class NBIOException : IOException, IQuasaVoException
	{
		public NBIOException(string message) : this(NBErrors.ErrorIO, message) { }
		protected NBIOException(int code, string message) : base(message) { Code = code; }
		public int Code { get; }
	}

	/// <summary>
	/// Each one-line type here only binds its NBErrors code; the message is handed to the base
	/// unchanged.
	/// </summary>
	public class NBIODeviceBusyException : NBIOException { public NBIODeviceBusyException(string message) : base(NBErrors.ErrorIODeviceBusy, message) { } }
	public class NBIODeviceNotActiveException : NBIOException { public NBIODeviceNotActiveException(string message) : base(NBErrors.ErrorIODeviceNotActive, message) { } }
	public class NBIODeviceSensorFailedException : NBIOException { public NBIODeviceSensorFailedException(string message) : base(NBErrors.ErrorIODeviceSensorFailed, message) { } }
	public class NBIODeviceNotCalibratedException : NBIOException { public NBIODeviceNotCalibratedException(string message) : base(NBErrors.ErrorIODeviceNotCalibrated, message) { } }
	public class NBIODeviceAuthenticationFailedException : NBIOException { public NBIODeviceAuthenticationFailedException(string message) : base(NBErrors.ErrorIODeviceAuthenticationFailed, message) { } }
	public class NBIONoDevicesException : NBIOException { public NBIONoDevicesException(string message) : base(NBErrors.ErrorIONoDevices, message) { } }
	public class NBIOCommandFailedException : NBIOException { public NBIOCommandFailedException(string message) : base(NBErrors.ErrorIOCommandFailed, message) { } }
	public class NBIOCommandResponseFailedException : NBIOException { public NBIOCommandResponseFailedException(string message) : base(NBErrors.ErrorIOCommandResponseFailed, message) { } }
	public class NBIOCommunicationFailedException : NBIOException { public NBIOCommunicationFailedException(string message) : base(NBErrors.ErrorIOCommunicationFailed, message) { } }
	public class NBIODataFieldInvalidException : NBIOException { public NBIODataFieldInvalidException(string message) : base(NBErrors.ErrorIODataFieldInvalid, message) { } }
	public class NBIODataLengthInvalidException : NBIOException { public NBIODataLengthInvalidException(string message) : base(NBErrors.ErrorIODataLengthInvalid, message) { } }
	public class NBIOParameterFieldInvalidException : NBIOException { public NBIOParameterFieldInvalidException(string message) : base(NBErrors.ErrorIOParameterFieldInvalid, message) { } }
	public class NBIODcaException : NBIOException { public NBIODcaException(string message) : base(NBErrors.ErrorIODca, message) { } }
	public class NBIOMcuException : NBIOException { public NBIOMcuException(string message) : base(NBErrors.ErrorIOMcu, message) { } }
	public class NBIOOperationConditionsInvalidException : NBIOException { public NBIOOperationConditionsInvalidException(string message) : base(NBErrors.ErrorIOOperationConditionsInvalid, message) { } }
	public class NBIOUnknownCommandException : NBIOException { public NBIOUnknownCommandException(string message) : base(NBErrors.ErrorIOUnknownCommand, message) { } }
	public class NBIOFlashException : NBIOException { public NBIOFlashException(string message) : base(NBErrors.ErrorIOFlash, message) { } }
	public class NBIOSocketException : NBIOException { public NBIOSocketException(string message) : base(NBErrors.ErrorIOSocket, message) { } }

	#endregion
	#region External

	/// <summary>
	/// ExternalException has its own ErrorCode, which this type leaves to the base constructor; the
	/// native library code is read from Code, not ErrorCode.
	/// </summary>
	public class NBExternalException : ExternalException, IQuasaVoException
	{
		public NBExternalException(string message) : this(NBErrors.ErrorExternal, message) { }
		protected NBExternalException(int code, string message) : base(message) { Code = code; }
		public int Code { get; }
	}

	/// <summary>
	/// Win32Exception derives from ExternalException but not from NBExternalException, so catch
	/// (NBExternalException) misses it; its NativeErrorCode comes from the base constructor,
	/// independently of Code.
	/// </summary>
	public class NBWin32Exception : Win32Exception, IQuasaVoException
	{
		public NBWin32Exception(string message) : base(message) { }
		public int Code => NBErrors.ErrorExternalWin32;
	}

	/// <summary>
	/// COMException is also an ExternalException outside NBExternalException; its HResult and this
	/// Code are separate values.
	/// </summary>
	public class NBComException : COMException, IQuasaVoException
	{
		public NBComException(string message) : base(message) { }
		public int Code => NBErrors.ErrorExternalCom;
	}

	/// <summary>
	/// Sys, C++, .NET and JVM errors share NBExternalException and differ only by the code passed
	/// up.
	/// </summary>
	public class NBSysException : NBExternalException { public NBSysException(string message) : base(NBErrors.ErrorExternalSys, message) { } }
	public class NBCppException : NBExternalException { public NBCppException(string message) : base(NBErrors.ErrorExternalCpp, message) { } }
	public class NBDotNetException : NBExternalException { public NBDotNetException(string message) : base(NBErrors.ErrorExternalDotNet, message) { } }
	public class NBJvmException : NBExternalException { public NBJvmException(string message) : base(NBErrors.ErrorExternalJvm, message) { } }

	#endregion
}
