/*
 * Exposes a managed sequence of (key, template) pairs to native code as a pull iterator built from
 * stdcall callbacks. GetInterface hands out the callback table, and native code then alternates
 * HasNextTemplate and NextTemplate. Each NextTemplate gives the next template a numeric id
 * counting up from 1, records id to key in a dictionary, and pins the template bytes so their
 * address stays fixed. GetTemplateId later turns an id reported by native code back into the
 * caller's key, and the callbacks return exceptions raised in their try blocks as error codes
 * through NBErrors.SetLast.
 */
namespace QuasaVo.Biometrics
{
    using QuasaVo.System;
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Runtime.InteropServices;

    internal sealed class NBBiometricsTemplateIterator : IDisposable
    {
        #region Fields
        private readonly IteratorAdapter<KeyValuePair<object, NBBiometricsTemplate>> _adapter;
        /// <summary>
        /// At most one template is pinned at a time; this handle is freed before the next pin, in
        /// Terminate and in Dispose.
        /// </summary>
        private GCHandle? _currentHandle = null;
        /// <summary>
        /// Maps each issued id to its key; entries are never removed, so it grows with every
        /// template handed out.
        /// </summary>
        private readonly IDictionary<UInt32, object> _hashtable = new Dictionary<UInt32, object>();
        private UInt32 _currentIndex = 1;
        #endregion

        #region Constructors
        public NBBiometricsTemplateIterator(IEnumerable<KeyValuePair<object, NBBiometricsTemplate>> templates)
        {
            _adapter = new IteratorAdapter<KeyValuePair<object, NBBiometricsTemplate>>(templates);
        }
        #endregion

        #region Methods

        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        internal delegate Int32 NBBiometricsTemplateIteratorInitProc(IntPtr pContext);

        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        internal delegate Int32 NBBiometricsTemplateIteratorTerminateProc(IntPtr pContext);

        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        internal delegate Int32 NBBiometricsTemplateIteratorHasNextTemplateProc(IntPtr pContext, out Boolean pbValue);

        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        internal delegate Int32 NBBiometricsTemplateIteratorNextTemplateProc(IntPtr pContext, out UIntPtr ppTemplateId, 
            out IntPtr ppTemplate, out UIntPtr pstTemplateSize);

        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        internal delegate Int32 NBBiometricsTemplateIteratorGetTemplatesProc(IntPtr pContext, out IntPtr parpTemplateIds,
            out IntPtr parpTemplates, out IntPtr parstTemplateSizes, out UInt32 puiTemplateCount);

        /// <summary>
        /// Fields are marshaled in declaration order, the default sequential layout for C# structs,
        /// so reordering them changes what native code receives.
        /// </summary>
        internal struct NBBiometricsTemplateIteratorData
        {
            public IntPtr pContext;
            public NBBiometricsTemplateIteratorInitProc pInitProc;
            public NBBiometricsTemplateIteratorTerminateProc pTerminateProc;
            public NBBiometricsTemplateIteratorNextTemplateProc pNextTemplateProc;
            public NBBiometricsTemplateIteratorHasNextTemplateProc pHasNextTemplateProc;
            public NBBiometricsTemplateIteratorGetTemplatesProc pGetTemplatesProc;
        }

        /// <summary>
        /// Builds new delegates bound to this instance; marshaled function pointers do not keep
        /// their delegates alive, so the returned struct must stay reachable while native code may
        /// call back. No bulk-retrieval callback is offered.
        /// </summary>
        public NBBiometricsTemplateIteratorData GetInterface()
        {
            return new NBBiometricsTemplateIteratorData
            {
                pContext = IntPtr.Zero,
                pInitProc = Init,
                pTerminateProc = Terminate,
                pHasNextTemplateProc = HasNextTemplate,
                pNextTemplateProc = NextTemplate,
                pGetTemplatesProc = null
            };
        }

        /// <summary>
        /// Ids that were never issued make the dictionary indexer throw KeyNotFoundException.
        /// </summary>
        public object GetTemplateId(UIntPtr pTemplateId)
        {
            var id = pTemplateId.ToUInt32();
            var result = _hashtable[id];
            return result;
        }

        private Int32 Init(IntPtr pContext)
        {
            try
            {
                return NBErrors.Ok;
            }
            catch (Exception ex)
            {
                return NBErrors.SetLast(ex);
            }
        }

        private Int32 Terminate(IntPtr pContext)
        {
            try
            {
                // Frees the last pin and clears the field, so later calls find nothing to free.
                _currentHandle?.Free();
                _currentHandle = null;
                return NBErrors.Ok;
            }
            catch (Exception ex)
            {
                return NBErrors.SetLast(ex);
            }
        }

        private Int32 HasNextTemplate(IntPtr pContext, out Boolean value)
        {
            // Set before the try so the out value is defined even when HasNext throws.
            value = false;
            try
            {
                value = _adapter.HasNext();
                return NBErrors.Ok;
            }
            catch (Exception ex)
            {
                return NBErrors.SetLast(ex);
            }
        }

        private Int32 NextTemplate(IntPtr pContext, out UIntPtr ppTemplateId, out IntPtr ppTemplate, out UIntPtr pstTemplateSize)
        {
            // Releasing the previous pin here means native code must be done with the last
            // template pointer before asking for the next.
            _currentHandle?.Free();
            _currentHandle = null;
            ppTemplateId = UIntPtr.Zero;
            ppTemplate = IntPtr.Zero;
            pstTemplateSize = UIntPtr.Zero;
            try
            {
                var item = _adapter.Next();
                var template = item.Value.Data;
                // On the first call the key is stored under 1, id 1 is returned and _currentIndex
                // becomes 2.
                _hashtable.Add(_currentIndex, item.Key);

                _currentHandle = GCHandle.Alloc(template, GCHandleType.Pinned);
                ppTemplateId = new UIntPtr(_currentIndex);
                ppTemplate = _currentHandle.Value.AddrOfPinnedObject();
                pstTemplateSize = new UIntPtr((UInt64)template.Length);
                _currentIndex++;
                return NBErrors.Ok;
            }
            catch (Exception ex)
            {
                return NBErrors.SetLast(ex);
            }
        }

        #region Dispose
        /// <summary>
        /// <para>Releases the unmanaged resources used by the object and optionally releases the managed resources.</para>
        /// </summary>
        public void Dispose()
        {
            _currentHandle?.Free();
            _adapter?.Dispose();
        }
        #endregion
        #endregion

        #region IteratorAdapter
        /// <summary>
        /// Turns MoveNext/Current into HasNext/Next with one step of lookahead: _hasNext caches the
        /// last MoveNext result so repeated HasNext calls do not advance. For a one-item sequence,
        /// HasNext caches true, Next returns the item and clears the cache, and the next HasNext
        /// gets false.
        /// </summary>
        private sealed class IteratorAdapter<T> : IIterator<T>, IDisposable
        {
            private readonly IEnumerator<T> _e;
            private bool? _hasNext;

            public IteratorAdapter(IEnumerable<T> e)
            {
                _e = e.GetEnumerator();
            }

            public bool HasNext()
            {
                if (!_hasNext.HasValue)
                {
                    _hasNext = _e.MoveNext();
                }

                return _hasNext.Value;
            }

            public T Next()
            {
                if (!HasNext())
                {
                    // Reading past the end throws; in NextTemplate this becomes an error code.
                    throw new InvalidOperationException();
                }

                _hasNext = null;
                return _e.Current;
            }

            public void Dispose()
            {
                _e?.Dispose();
            }
        }

        #region IIterator interface
        private interface IIterator<out T>
        {
            bool HasNext();
            T Next();
        }
        #endregion
        #endregion
    }
}
