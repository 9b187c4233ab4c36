/*
 * Base for wrappers around a native handle: it stores the handle and whether the wrapper owns it,
 * and counts a zero handle as disposed. Handle runs Check first, so reading it throws when the
 * base check fails or the handle is zero, instead of returning a dead pointer.
 */
using System;

namespace QuasaVo
{
    namespace System
    {
        public abstract class NBObject : NBDisposable
        {
            readonly IntPtr _handle;
            readonly bool _ownsHandle;

            protected NBObject(IntPtr hHandle, bool ownsHandle)
            {
                _handle = hHandle;
                _ownsHandle = ownsHandle;
            }

            /// <summary>
            /// The single-argument form defaults to owning the handle.
            /// </summary>
            protected NBObject(IntPtr hHandle) : this(hHandle, true) { }

            public IntPtr Handle
            {
                get
                {
                    Check();
                    return _handle;
                }
            }

            public override bool IsDisposed
            {
                get { return base.IsDisposed || _handle == IntPtr.Zero; }
            }

            protected override void Check()
            {
                base.Check();

                if (_handle == IntPtr.Zero)
                {
                    throw new InvalidOperationException("Handle is zero");
                }
            }

            protected bool OwnsHandle
            {
                get
                {
                    return _ownsHandle;
                }
            }
        }
    }
}
