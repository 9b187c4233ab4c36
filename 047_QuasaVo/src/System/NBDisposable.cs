using System;

namespace QuasaVo.System
{
	/// <summary>
	/// Standard IDisposable pattern for managed classes, must be sealed.
	/// </summary>
	/// <remarks>
	/// <para>The public IDisposable Dispose() calls the protected Dispose(Boolean) with true.</para> 
	/// <para>The finalizer calls protected Dispose(Boolean) with false. </para>
	/// <para>Protected Dispose(Boolean) checks the disposed state of the instance before deciding on what cleanup to perform:
	/// <list type="bullet">
	/// <item>Unmanaged resources are released regardless of the value of the disposing parameter.</item>
	/// <item>Managed resources are released if disposing is true</item>
	/// </list>
	/// After protected Dispose(Boolean) has done its work, the object is set to its disposed state.</para>
	/// <para>This implements the "protected virtual Dispose" pattern detailed at http://msdn.microsoft.com/library/b1yfkh5e.aspx.<para>
	/// </remarks>
	public abstract class NBDisposable : MarshalByRefObject, IDisposable
	{
		#region Private data

		/// <summary>
		/// Starts true and turns false once disposal has run, which guards against disposing twice.
		/// </summary>
		bool _needsDispose;

		#endregion

		#region Constructors

		/// <summary>
		/// Standard constructor for disposables.
		/// </summary>
		protected NBDisposable()
		{
			_needsDispose = true;
		}

		/// <summary>
		/// Standard destructor for disposables.
		/// </summary>
		~NBDisposable()
		{
			// The finalizer passes false, so implementations must release only unmanaged resources
			// and must not touch other managed objects.
			if (_needsDispose)
			{
				Dispose(false);
				_needsDispose = false;
			}
		}

		#endregion
		#region Public properties

		/// <summary>
		/// Indicates the disposed state of the instance.
		/// </summary>
		public virtual bool IsDisposed => !_needsDispose;

		#endregion
		#region Protected methods

		/// <summary>
		/// This method actually performs the disposal and releases resources.
		/// </summary>
		/// <param name="disposing">True if the method was called by the publicly visible Dispose, <code>false</code> if called by the destructor.</param>
		protected abstract void Dispose(bool disposing);

		/// <summary>
		/// Checks if the instance was disposed and throws an exception if it was.
		/// </summary>
		/// <exception cref="ObjectDisposedException">If the instance was disposed.</exception>
		protected virtual void Check()
		{
			// Derived classes call this at the start of their members to throw
			// ObjectDisposedException after disposal.
			if (IsDisposed)
				throw new ObjectDisposedException(null);
		}

		#endregion

		#region IDisposable Members

		/// <summary>
		/// This object must be disposed to prevent leaks of unmanaged resources.
		/// </summary>
		public virtual void Dispose()
		{
			// Disposal runs only once. The flag is cleared after Dispose(true), so if that call
			// throws, a later Dispose or the finalizer will try again.
			if (_needsDispose)
			{
				Dispose(true);
				_needsDispose = false;
				// Finalization is suppressed because cleanup is already done.
				GC.SuppressFinalize(this);
			}
		}

		#endregion
	}
}
