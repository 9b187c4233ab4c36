/*
 * Wraps a native biometrics context that is tied to a scanning device, and exposes template
 * creation, extraction, verification, identification, conversion, loading and saving through
 * P/Invoke calls. Most public methods are overloads that fill in defaults (a scan timeout of -1, a
 * null preview handler, flags 0, or a numeric security level looked up with GetSecurityLevel) and
 * pass everything on to one worker method per operation. The scan-based workers marshal a
 * parameter struct holding a preview delegate into unmanaged memory. The native side then calls
 * back into NBBiometricsScanPreviewCallback, which turns the raw pointers into event arguments and
 * writes the handler's chosen scan status back. Output templates are written into pinned managed
 * buffers sized by the native maximum template size, and every pin, HGlobal block and marshalled
 * structure is released in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using QuasaVo.Devices;
using QuasaVo.System;

namespace QuasaVo.Biometrics
{
    /// <summary>
    /// Holds one native context handle through NBObject. The device-based constructors create a new
    /// native context and always own it, so disposing destroys it. The handle-based constructors
    /// wrap a handle that already exists, and the ownsHandle flag decides whether Dispose destroys
    /// it. The preview callback relies on the non-owning form to hand out wrappers without
    /// destroying the context it borrows.
    /// </summary>
    public sealed class NBBiometricsContext : NBObject
    {
        /// <summary>
        /// With ownsHandle false, Dispose leaves the native context alone. That is the form
        /// NBBiometricsScanPreviewCallback uses to wrap the handle it receives during a scan.
        /// </summary>
        public NBBiometricsContext(IntPtr hHandle, bool ownsHandle)
            : base(hHandle, ownsHandle)
        {
        }

        /// <summary>
        /// Assumes ownership, so disposing this wrapper destroys the native context behind hHandle.
        /// </summary>
        public NBBiometricsContext(IntPtr hHandle)
            : this(hHandle, true)
        {
        }

        /// <summary>
        /// Create runs as the base-constructor argument, so the native context is created before
        /// NBObject receives the handle. The wrapper is always marked as its owner.
        /// </summary>
        public NBBiometricsContext(NBDevice device, uint flags)
            : base(Create(device, flags), true)
        {
        }

        /// <summary>
        /// Uses 0 for the creation flags.
        /// </summary>
        public NBBiometricsContext(NBDevice device)
            : this(device, 0)
        {
        }

        /// <summary>
        /// The license bytes are passed to the native create call together with their length.
        /// Create reads license.Length, so a null license fails before any native call is made.
        /// </summary>
        public NBBiometricsContext(NBDevice device, byte[] license, uint flags)
            : base(Create(device, license, flags), true)
        {
        }

        /// <summary>
        /// Uses 0 for the creation flags with a license.
        /// </summary>
        public NBBiometricsContext(NBDevice device, byte[] license)
            : this(device, license, 0)
        {
        }

        /// <summary>
        /// Every read makes a new native call and builds a fresh NBBiometricsAlgorithmInfo from the
        /// returned struct. Nothing is cached here.
        /// </summary>
        public NBBiometricsAlgorithmInfo AlgorithmInfo
        {
            get
            {
                NBBiometricsAlgorithmInfoData data;
                // The out struct is read only after NBErrors.RequireNoErr has taken the native
                // return code.
                NBErrors.RequireNoErr(NBBiometricsContextGetAlgorithmInfo(Handle, out data));
                return new NBBiometricsAlgorithmInfo(data);
            }
        }

        /// <summary>
        /// Queried from the native context on every read, so the value reflects the moment of the
        /// call and can change between reads.
        /// </summary>
        public bool IsOperationRunning
        {
            get
            {
                bool isOperationRunning;
                NBErrors.RequireNoErr(NBBiometricsContextIsOperationRunning(Handle, out isOperationRunning));
                return isOperationRunning;
            }
        }

        /// <summary>
        /// The parameter id is passed through unchecked. Which ids are valid, and what their values
        /// mean, is up to the native library.
        /// </summary>
        public int GetParameter(uint parameter)
        {
            int value;
            NBErrors.RequireNoErr(NBBiometricsContextGetParameter(Handle, parameter, out value));
            return value;
        }

        /// <summary>
        /// Writes a parameter through to the native context with no managed-side validation or
        /// caching, so a later GetParameter shows whatever the native side kept.
        /// </summary>
        public void SetParameter(uint parameter, int value)
        {
            NBErrors.RequireNoErr(NBBiometricsContextSetParameter(Handle, parameter, value));
        }

        /// <summary>
        /// Turns a named security level into the integer threshold that the matching calls take as
        /// securityLevelValue. The overloads that accept an NBBiometricsSecurityLevel call this
        /// first, which costs one extra native call per match.
        /// </summary>
        public int GetSecurityLevel(NBBiometricsSecurityLevel securityLevel)
        {
            int securityLevelValue;
            NBErrors.RequireNoErr(NBBiometricsContextGetSecurityLevel(Handle, securityLevel, out securityLevelValue));
            return securityLevelValue;
        }

        /// <summary>
        /// Asks the native context whether it can handle the given template type. The answer comes
        /// back through an out bool.
        /// </summary>
        public bool IsTemplateTypeSupported(NBBiometricsTemplateType templateType)
        {
            bool isSupported;
            NBErrors.RequireNoErr(NBBiometricsContextIsTemplateTypeSupported(Handle, templateType, out isSupported));
            return isSupported;
        }

        /// <summary>
        /// Returns a new NBBiometricsTemplateTypeInfo built from a native struct.
        /// SupportedTemplateTypes calls this once for each type the context reports.
        /// </summary>
        public NBBiometricsTemplateTypeInfo GetTemplateTypeInfo(NBBiometricsTemplateType templateType)
        {
            NBBiometricsTemplateTypeInfoData data;
            NBErrors.RequireNoErr(NBBiometricsContextGetTemplateTypeInfo(Handle, templateType, out data));
            return new NBBiometricsTemplateTypeInfo(data);
        }

        /// <summary>
        /// A two-phase native query. The first call passes a null buffer with length 0 only to
        /// learn the count. The second call fills a pinned int array of that size. Each returned
        /// type id is then expanded through GetTemplateTypeInfo, which is one more native call per
        /// entry. If the first count is 0, the result is an empty array and the second call is
        /// skipped.
        /// </summary>
        public NBBiometricsTemplateTypeInfo[] SupportedTemplateTypes
        {
            get
            {
                uint count;
                // IntPtr.Zero with length 0 asks only for the number of types, and count receives
                // it.
                NBErrors.RequireNoErr(NBBiometricsContextGetSupportedTemplateTypes(Handle, IntPtr.Zero, 0, out count));

                // The capacity is preset from the first count. The list is filled only when count
                // is above zero.
                var types = new List<NBBiometricsTemplateTypeInfo>((int)count);
                if (count > 0)
                {
                    var templateTypes = new int[count];
                    // Pinned so that the address given to the native call cannot move while the
                    // library writes the type ids into it.
                    GCHandle hTypes = GCHandle.Alloc(templateTypes, GCHandleType.Pinned);
                    try
                    {
                        // count is both the length passed in and the count written back, so after
                        // this call it holds what the library actually wrote.
                        NBErrors.RequireNoErr(NBBiometricsContextGetSupportedTemplateTypes(Handle, hTypes.AddrOfPinnedObject(),
                                                                                            count, out count));
                        // The loop is bounded by the smaller of the array length and the second
                        // count, so a changed count cannot overrun the array. For example, with a
                        // first count of 3: a second count of 2 reads 2 entries, and a second
                        // count of 4 still reads only 3.
                        for (int i = 0; i < Math.Min(templateTypes.Length, count); ++i)
                            types.Add(GetTemplateTypeInfo((NBBiometricsTemplateType)templateTypes[i]));
                    }
                    finally
                    {
                        // Runs even when the second query or a GetTemplateTypeInfo call fails, so
                        // the array is never left pinned.
                        hTypes.Free();
                    }
                }

                return types.ToArray();
            }
        }

        /// <summary>
        /// Sends a cancel request to the native context. It only passes the return code on and does
        /// not wait for any running operation to finish.
        /// </summary>
        public void CancelOperation()
        {
            NBErrors.RequireNoErr(NBBiometricsContextCancelOperation(Handle));
        }

        /// <summary>
        /// Passes -1 as the scan timeout. That is the same value the NBBiometricsScanParamsData
        /// constructor uses as its default.
        /// </summary>
        public NBBiometricsCreateEnrollTemplateResult CreateEnrollTemplate(NBBiometricsTemplateType templateType,
                                                                           NBBiometricsFingerPosition fingerPosition,
                                                                           NBDeviceScanFormat scanFormat)
        {
            return CreateEnrollTemplate(templateType, fingerPosition, scanFormat, -1);
        }

        /// <summary>
        /// Only the Format of the scan-format info is used. Any other data it carries is ignored.
        /// </summary>
        public NBBiometricsCreateEnrollTemplateResult CreateEnrollTemplate(NBBiometricsTemplateType templateType,
                                                                           NBBiometricsFingerPosition fingerPosition,
                                                                           NBDeviceScanFormatInfo scanFormatInfo)
        {
            return CreateEnrollTemplate(templateType, fingerPosition, scanFormatInfo.Format);
        }

        /// <summary>
        /// Keeps the preview handler and passes -1 as the timeout.
        /// </summary>
        public NBBiometricsCreateEnrollTemplateResult CreateEnrollTemplate(NBBiometricsTemplateType templateType,
                                                                           NBBiometricsFingerPosition fingerPosition,
                                                                           NBDeviceScanFormat scanFormat,
                                                                           NBBiometricsScanPreviewEventHandler previewEvent)
        {
            return CreateEnrollTemplate(templateType, fingerPosition, scanFormat, -1, previewEvent);
        }

        /// <summary>
        /// Reduces the info object to its Format and keeps the handler.
        /// </summary>
        public NBBiometricsCreateEnrollTemplateResult CreateEnrollTemplate(NBBiometricsTemplateType templateType,
                                                                           NBBiometricsFingerPosition fingerPosition,
                                                                           NBDeviceScanFormatInfo scanFormatInfo,
                                                                           NBBiometricsScanPreviewEventHandler previewEvent)
        {
            return CreateEnrollTemplate(templateType, fingerPosition, scanFormatInfo.Format, previewEvent);
        }

        /// <summary>
        /// A null preview handler still produces a preview delegate. The callback just skips
        /// raising the event.
        /// </summary>
        public NBBiometricsCreateEnrollTemplateResult CreateEnrollTemplate(NBBiometricsTemplateType templateType,
                                                                           NBBiometricsFingerPosition fingerPosition,
                                                                           NBDeviceScanFormat scanFormat,
                                                                           int scanTimeout)
        {
            return CreateEnrollTemplate(templateType, fingerPosition, scanFormat, scanTimeout, null);
        }

        /// <summary>
        /// Reduces the info object to its Format and keeps the timeout, without a preview handler.
        /// </summary>
        public NBBiometricsCreateEnrollTemplateResult CreateEnrollTemplate(NBBiometricsTemplateType templateType,
                                                                           NBBiometricsFingerPosition fingerPosition,
                                                                           NBDeviceScanFormatInfo scanFormatInfo,
                                                                           int scanTimeout)
        {
            return CreateEnrollTemplate(templateType, fingerPosition, scanFormatInfo.Format, scanTimeout);
        }

        /// <summary>
        /// Goes through the info-plus-flags overload with flags 0, which in turn reduces the info
        /// object to its Format.
        /// </summary>
        public NBBiometricsCreateEnrollTemplateResult CreateEnrollTemplate(NBBiometricsTemplateType templateType,
                                                                           NBBiometricsFingerPosition fingerPosition,
                                                                           NBDeviceScanFormatInfo scanFormatInfo,
                                                                           int scanTimeout,
                                                                           NBBiometricsScanPreviewEventHandler previewEvent)
        {
            return CreateEnrollTemplate(templateType, fingerPosition, scanFormatInfo, scanTimeout, previewEvent, 0);
        }

        /// <summary>
        /// A single-bit value meant to be combined with bitwise OR into the uint flags argument.
        /// This class passes it through to the native scan call unchanged.
        /// </summary>
        public const uint ScanSkipFingerNotRemovedStatusFlag = 0x00000008;
        /// <summary>
        /// Also a single bit, distinct from the previous one, so both can be set together in one
        /// flags value.
        /// </summary>
        public const uint ScanUseSnapshotFlag                = 0x00000010;

        /// <summary>
        /// Reduces the info object to its Format and keeps the explicit flags.
        /// </summary>
        public NBBiometricsCreateEnrollTemplateResult CreateEnrollTemplate(NBBiometricsTemplateType templateType,
                                                                           NBBiometricsFingerPosition fingerPosition,
                                                                           NBDeviceScanFormatInfo scanFormatInfo,
                                                                           int scanTimeout,
                                                                           NBBiometricsScanPreviewEventHandler previewEvent,
                                                                           uint flags)
        {
            return CreateEnrollTemplate(templateType, fingerPosition, scanFormatInfo.Format, scanTimeout, previewEvent, flags);
        }

        /// <summary>
        /// Adds flags 0 and lands in the worker overload below.
        /// </summary>
        public NBBiometricsCreateEnrollTemplateResult CreateEnrollTemplate(NBBiometricsTemplateType templateType,
                                                                           NBBiometricsFingerPosition fingerPosition,
                                                                           NBDeviceScanFormat scanFormat,
                                                                           int scanTimeout,
                                                                           NBBiometricsScanPreviewEventHandler previewEvent)
        {
            return CreateEnrollTemplate(templateType, fingerPosition, scanFormat, scanTimeout, previewEvent, 0);
        }

        /// <summary>
        /// The enroll worker. It builds the scan parameters with a preview delegate, marshals them
        /// into HGlobal memory, sizes a pinned output buffer from the template type's maximum size,
        /// and runs the native enroll-from-scan call. A template object is returned only when the
        /// native status is Ok. Every other status comes back with a null template, and the caller
        /// must check the status.
        /// </summary>
        public NBBiometricsCreateEnrollTemplateResult CreateEnrollTemplate(NBBiometricsTemplateType templateType,
                                                                           NBBiometricsFingerPosition fingerPosition,
                                                                           NBDeviceScanFormat scanFormat,
                                                                           int scanTimeout,
                                                                           NBBiometricsScanPreviewEventHandler previewEvent,
                                                                           uint flags)
        {
            // The anonymous method adapts the native callback signature to the static handler and
            // captures previewEvent. The native pParam argument is ignored, so per-call state
            // travels in the closure rather than through the native pointer.
            NBBiometricsScanPreviewProc proc =
                delegate(IntPtr hBiometrics, NBBiometricsStatus eBiometricsStatus, IntPtr hDevice,
                         ref NBDeviceScanStatus peStatus, IntPtr psScanFormat, IntPtr pBuffer, UIntPtr stBufferSize,
                         IntPtr psDetails, IntPtr pParam)
                {
                    return NBBiometricsContext.NBBiometricsScanPreviewCallback(
                        hBiometrics, eBiometricsStatus, hDevice, ref peStatus, psScanFormat, pBuffer, stBufferSize, psDetails, previewEvent);
                };
            // pParam stays IntPtr.Zero because the closure already carries the handler.
            NBBiometricsScanParamsData scanParams = new NBBiometricsScanParamsData(scanFormat, scanTimeout, proc);
            // The block is sized by the marshalled size of the struct, which can differ from its
            // managed size because the delegate field becomes a function pointer.
            IntPtr pScanParams = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(NBBiometricsScanParamsData)));
            // Becomes true only after StructureToPtr succeeds, so DestroyStructure never runs on
            // memory that was never initialised.
            bool requiresCleanup = false;
            try
            {
                // fDeleteOld is false because the block is fresh and holds no earlier structure to
                // release.
                Marshal.StructureToPtr(scanParams, pScanParams, false);
                requiresCleanup = true;

                UIntPtr maxTemplateSize;
                // Asks for the largest possible template of this type. That size becomes the
                // length of the output buffer.
                NBErrors.RequireNoErr(NBBiometricsContextGetMaxTemplateSize(Handle, templateType, out maxTemplateSize));
                // ToUInt64 turns the native size into an array length. For example, a maximum of
                // 1200 gives a 1200-byte buffer, of which the native call fills only templateSize
                // bytes.
                byte[] templateData = new byte[maxTemplateSize.ToUInt64()];
                // Pinned so that the pointer passed to the native call stays valid while the
                // template is written into it.
                GCHandle hTemplate = GCHandle.Alloc(templateData, GCHandleType.Pinned);
                try
                {
                    NBBiometricsStatus status;
                    UIntPtr templateSize;
                    // The return code reports call failures. The separate status out value reports
                    // the biometric outcome of a call that otherwise succeeded.
                    NBErrors.RequireNoErr(NBBiometricsContextCreateEnrollTemplateFromScan(Handle, templateType, fingerPosition,
                                                                                          pScanParams, flags,
                                                                                          hTemplate.AddrOfPinnedObject(),
                                                                                          maxTemplateSize,
                                                                                          out status, out templateSize));
                    // The unmanaged struct holds only a function pointer, which the garbage
                    // collector does not track. Keeping proc reachable up to this point stops the
                    // delegate from being collected while the native scan can still call it.
                    GC.KeepAlive(proc);
                    // Both the buffer length and the written size are given to the template. A
                    // status other than Ok yields null, even when templateSize was set.
                    NBBiometricsTemplate template = (status == NBBiometricsStatus.Ok)
                                         ? new NBBiometricsTemplate(templateData, maxTemplateSize, templateSize)
                                         : null;
                    return new NBBiometricsCreateEnrollTemplateResult(status, template);
                }
                finally
                {
                    // The unpin happens after the template object has been built from
                    // templateData, on both the success path and the exception path.
                    hTemplate.Free();
                }
            }
            finally
            {
                // Releases whatever StructureToPtr allocated for the struct's fields, but only if
                // that marshalling actually happened.
                if (requiresCleanup) Marshal.DestroyStructure(pScanParams, typeof(NBBiometricsScanParamsData));
                // The HGlobal block is freed in every case, including when StructureToPtr itself
                // threw.
                Marshal.FreeHGlobal(pScanParams);
            }
        }

        /// <summary>
        /// Extract with a timeout of -1 and no preview handler.
        /// </summary>
        public NBBiometricsExtractResult Extract(NBBiometricsTemplateType templateType,
                                                 NBBiometricsFingerPosition fingerPosition, NBDeviceScanFormat scanFormat)
        {
            return Extract(templateType, fingerPosition, scanFormat, -1);
        }

        /// <summary>
        /// Reduces the scan-format info to its Format.
        /// </summary>
        public NBBiometricsExtractResult Extract(NBBiometricsTemplateType templateType,
                                                 NBBiometricsFingerPosition fingerPosition, NBDeviceScanFormatInfo scanFormatInfo)
        {
            return Extract(templateType, fingerPosition, scanFormatInfo.Format);
        }

        /// <summary>
        /// Jumps straight to the six-argument worker with a timeout of -1 and flags 0, skipping the
        /// intermediate overloads.
        /// </summary>
        public NBBiometricsExtractResult Extract(NBBiometricsTemplateType templateType,
                                                 NBBiometricsFingerPosition fingerPosition, NBDeviceScanFormat scanFormat,
                                                 NBBiometricsScanPreviewEventHandler previewEvent)
        {
            return Extract(templateType, fingerPosition, scanFormat, -1, previewEvent, 0);
        }

        /// <summary>
        /// Reduces the info object to its Format and keeps the handler.
        /// </summary>
        public NBBiometricsExtractResult Extract(NBBiometricsTemplateType templateType,
                                                 NBBiometricsFingerPosition fingerPosition, NBDeviceScanFormatInfo scanFormatInfo,
                                                 NBBiometricsScanPreviewEventHandler previewEvent)
        {
            return Extract(templateType, fingerPosition, scanFormatInfo.Format, previewEvent);
        }

        /// <summary>
        /// A null handler. The callback still runs during the scan but raises no event.
        /// </summary>
        public NBBiometricsExtractResult Extract(NBBiometricsTemplateType templateType,
                                                 NBBiometricsFingerPosition fingerPosition, NBDeviceScanFormat scanFormat,
                                                 int scanTimeout)
        {
            return Extract(templateType, fingerPosition, scanFormat, scanTimeout, null);
        }

        /// <summary>
        /// Reduces the info object to its Format and keeps the timeout.
        /// </summary>
        public NBBiometricsExtractResult Extract(NBBiometricsTemplateType templateType,
                                                 NBBiometricsFingerPosition fingerPosition, NBDeviceScanFormatInfo scanFormatInfo,
                                                 int scanTimeout)
        {
            return Extract(templateType, fingerPosition, scanFormatInfo.Format, scanTimeout);
        }

        /// <summary>
        /// Goes through the info-plus-flags overload with flags 0.
        /// </summary>
        public NBBiometricsExtractResult Extract(NBBiometricsTemplateType templateType,
                                                 NBBiometricsFingerPosition fingerPosition, NBDeviceScanFormatInfo scanFormatInfo,
                                                 int scanTimeout, NBBiometricsScanPreviewEventHandler previewEvent)
        {
            return Extract(templateType, fingerPosition, scanFormatInfo, scanTimeout, previewEvent, 0);
        }

        /// <summary>
        /// Reduces the info object to its Format and keeps the explicit flags.
        /// </summary>
        public NBBiometricsExtractResult Extract(NBBiometricsTemplateType templateType,
                                                 NBBiometricsFingerPosition fingerPosition, NBDeviceScanFormatInfo scanFormatInfo,
                                                 int scanTimeout, NBBiometricsScanPreviewEventHandler previewEvent, uint flags)
        {
            return Extract(templateType, fingerPosition, scanFormatInfo.Format, scanTimeout, previewEvent, flags);
        }

        /// <summary>
        /// Adds flags 0 and reaches the extract worker.
        /// </summary>
        public NBBiometricsExtractResult Extract(NBBiometricsTemplateType templateType,
                                                 NBBiometricsFingerPosition fingerPosition, NBDeviceScanFormat scanFormat,
                                                 int scanTimeout, NBBiometricsScanPreviewEventHandler previewEvent)
        {
            return Extract(templateType, fingerPosition, scanFormat, scanTimeout, previewEvent, 0);
        }

        /// <summary>
        /// Follows the same marshalling, pinning and cleanup order as the enroll worker. Only the
        /// native entry point and the result type differ, so a change to the buffer or delegate
        /// handling in one worker should be mirrored in the other.
        /// </summary>
        public NBBiometricsExtractResult Extract(NBBiometricsTemplateType templateType,
                                                 NBBiometricsFingerPosition fingerPosition, NBDeviceScanFormat scanFormat,
                                                 int scanTimeout, NBBiometricsScanPreviewEventHandler previewEvent, uint flags)
        {
            // Captures previewEvent so the static callback can raise it. The native pParam
            // argument is unused.
            NBBiometricsScanPreviewProc proc =
                delegate(IntPtr hBiometrics, NBBiometricsStatus eBiometricsStatus, IntPtr hDevice,
                         ref NBDeviceScanStatus peStatus, IntPtr psScanFormat, IntPtr pBuffer, UIntPtr stBufferSize,
                         IntPtr psDetails, IntPtr pParam)
                {
                    return NBBiometricsContext.NBBiometricsScanPreviewCallback(
                        hBiometrics, eBiometricsStatus, hDevice, ref peStatus, psScanFormat, pBuffer, stBufferSize, psDetails, previewEvent);
                };
            NBBiometricsScanParamsData scanParams = new NBBiometricsScanParamsData(scanFormat, scanTimeout, proc);
            IntPtr pScanParams = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(NBBiometricsScanParamsData)));
            // Guards DestroyStructure so that it runs only when StructureToPtr succeeded.
            bool requiresCleanup = false;
            try
            {
                Marshal.StructureToPtr(scanParams, pScanParams, false);
                requiresCleanup = true;

                UIntPtr maxTemplateSize;
                NBErrors.RequireNoErr(NBBiometricsContextGetMaxTemplateSize(Handle, templateType, out maxTemplateSize));
                // Sized from the maximum template size for templateType. The native call reports
                // the size it actually used through templateSize.
                byte[] templateData = new byte[maxTemplateSize.ToUInt64()];
                GCHandle hTemplate = GCHandle.Alloc(templateData, GCHandleType.Pinned);
                try
                {
                    NBBiometricsStatus status;
                    UIntPtr templateSize;
                    NBErrors.RequireNoErr(NBBiometricsContextExtractFromScan(Handle, templateType, fingerPosition, pScanParams,
                                                                             flags,
                                                                             hTemplate.AddrOfPinnedObject(),
                                                                             maxTemplateSize,
                                                                             out status, out templateSize));
                    // Keeps the delegate reachable until the native extraction returns, because
                    // the unmanaged parameter block does not hold it for the garbage collector.
                    GC.KeepAlive(proc);
                    // A template is produced only for an Ok status. Every other status returns a
                    // null template beside that status.
                    NBBiometricsTemplate template = (status == NBBiometricsStatus.Ok)
                                                      ? new NBBiometricsTemplate(templateData, maxTemplateSize,
                                                                                 templateSize)
                                                      : null;
                    return new NBBiometricsExtractResult(status, template);
                }
                finally
                {
                    hTemplate.Free();
                }
            }
            finally
            {
                // Reverses StructureToPtr only if it ran. FreeHGlobal below releases the block
                // itself.
                if (requiresCleanup) Marshal.DestroyStructure(pScanParams, typeof(NBBiometricsScanParamsData));
                Marshal.FreeHGlobal(pScanParams);
            }
        }

        /// <summary>
        /// Looks up the numeric threshold for the named level first. This extra native call happens
        /// before any scan starts.
        /// </summary>
        public NBBiometricsVerifyResult Verify(NBBiometricsTemplateType templateType, NBBiometricsFingerPosition fingerPosition,
                                               NBDeviceScanFormatInfo scanFormatInfo, NBBiometricsTemplate template, NBBiometricsSecurityLevel securityLevel)
        {
            return Verify(templateType, fingerPosition, scanFormatInfo, template, GetSecurityLevel(securityLevel));
        }

        /// <summary>
        /// Reduces the info object to its Format.
        /// </summary>
        public NBBiometricsVerifyResult Verify(NBBiometricsTemplateType templateType, NBBiometricsFingerPosition fingerPosition,
                                               NBDeviceScanFormatInfo scanFormatInfo, NBBiometricsTemplate template, int securityLevelValue)
        {
            return Verify(templateType, fingerPosition, scanFormatInfo.Format, template, securityLevelValue);
        }

        /// <summary>
        /// Looks up the numeric threshold, then goes through the timeout-less overload.
        /// </summary>
        public NBBiometricsVerifyResult Verify(NBBiometricsTemplateType templateType, NBBiometricsFingerPosition fingerPosition,
                                               NBDeviceScanFormat scanFormat, NBBiometricsTemplate template, NBBiometricsSecurityLevel securityLevel)
        {
            return Verify(templateType, fingerPosition, scanFormat, template, GetSecurityLevel(securityLevel));
        }

        /// <summary>
        /// Adds a timeout of -1 and no preview handler.
        /// </summary>
        public NBBiometricsVerifyResult Verify(NBBiometricsTemplateType templateType, NBBiometricsFingerPosition fingerPosition,
                                               NBDeviceScanFormat scanFormat, NBBiometricsTemplate template, int securityLevelValue)
        {
            return Verify(templateType, fingerPosition, scanFormat, -1, template, securityLevelValue);
        }

        /// <summary>
        /// A null preview handler with the info object and a numeric level.
        /// </summary>
        public NBBiometricsVerifyResult Verify(NBBiometricsTemplateType templateType, NBBiometricsFingerPosition fingerPosition,
                                               NBDeviceScanFormatInfo scanFormatInfo,
                                               int scanTimeout, NBBiometricsTemplate template, int securityLevelValue)
        {
            // The null is the preview handler argument, placed before the template.
            return Verify(templateType, fingerPosition, scanFormatInfo, scanTimeout, null, template, securityLevelValue);
        }

        /// <summary>
        /// Passes the enum level on, and the target overload looks up the numeric threshold.
        /// </summary>
        public NBBiometricsVerifyResult Verify(NBBiometricsTemplateType templateType, NBBiometricsFingerPosition fingerPosition,
                                               NBDeviceScanFormatInfo scanFormatInfo,
                                               int scanTimeout, NBBiometricsTemplate template, NBBiometricsSecurityLevel securityLevel)
        {
            return Verify(templateType, fingerPosition, scanFormatInfo, scanTimeout, null, template, securityLevel);
        }

        /// <summary>
        /// A null handler with the enum level. The overload it calls resolves the threshold.
        /// </summary>
        public NBBiometricsVerifyResult Verify(NBBiometricsTemplateType templateType, NBBiometricsFingerPosition fingerPosition,
                                               NBDeviceScanFormat scanFormat,
                                               int scanTimeout, NBBiometricsTemplate template, NBBiometricsSecurityLevel securityLevel)
        {
            return Verify(templateType, fingerPosition, scanFormat, scanTimeout, null, template, securityLevel);
        }

        /// <summary>
        /// A null handler with a numeric level, on the way to the flags-0 overload.
        /// </summary>
        public NBBiometricsVerifyResult Verify(NBBiometricsTemplateType templateType, NBBiometricsFingerPosition fingerPosition,
                                               NBDeviceScanFormat scanFormat,
                                               int scanTimeout, NBBiometricsTemplate template, int securityLevelValue)
        {
            return Verify(templateType, fingerPosition, scanFormat, scanTimeout, null, template, securityLevelValue);
        }

        /// <summary>
        /// Reduces the info object to its Format and keeps the handler and the enum level.
        /// </summary>
        public NBBiometricsVerifyResult Verify(NBBiometricsTemplateType templateType, NBBiometricsFingerPosition fingerPosition,
                                               NBDeviceScanFormatInfo scanFormatInfo,
                                               NBBiometricsScanPreviewEventHandler previewEvent,
                                               NBBiometricsTemplate template, NBBiometricsSecurityLevel securityLevel)
        {
            return Verify(templateType, fingerPosition, scanFormatInfo.Format, previewEvent, template, securityLevel);
        }

        /// <summary>
        /// Reduces the info object to its Format and keeps the handler and the numeric level.
        /// </summary>
        public NBBiometricsVerifyResult Verify(NBBiometricsTemplateType templateType, NBBiometricsFingerPosition fingerPosition,
                                               NBDeviceScanFormatInfo scanFormatInfo,
                                               NBBiometricsScanPreviewEventHandler previewEvent,
                                               NBBiometricsTemplate template, int securityLevelValue)
        {
            return Verify(templateType, fingerPosition, scanFormatInfo.Format, previewEvent, template, securityLevelValue);
        }

        /// <summary>
        /// Looks up the threshold from the enum before going on with the handler.
        /// </summary>
        public NBBiometricsVerifyResult Verify(NBBiometricsTemplateType templateType, NBBiometricsFingerPosition fingerPosition,
                                               NBDeviceScanFormat scanFormat,
                                               NBBiometricsScanPreviewEventHandler previewEvent,
                                               NBBiometricsTemplate template, NBBiometricsSecurityLevel securityLevel)
        {
            return Verify(templateType, fingerPosition, scanFormat, previewEvent, template, GetSecurityLevel(securityLevel));
        }

        /// <summary>
        /// Adds a timeout of -1 between the scan format and the handler.
        /// </summary>
        public NBBiometricsVerifyResult Verify(NBBiometricsTemplateType templateType, NBBiometricsFingerPosition fingerPosition,
                                               NBDeviceScanFormat scanFormat,
                                               NBBiometricsScanPreviewEventHandler previewEvent,
                                               NBBiometricsTemplate template, int securityLevelValue)
        {
            return Verify(templateType, fingerPosition, scanFormat, -1, previewEvent, template, securityLevelValue);
        }

        /// <summary>
        /// Resolves the enum level and forwards the timeout and handler.
        /// </summary>
        public NBBiometricsVerifyResult Verify(NBBiometricsTemplateType templateType, NBBiometricsFingerPosition fingerPosition,
                                               NBDeviceScanFormat scanFormat,
                                               int scanTimeout, NBBiometricsScanPreviewEventHandler previewEvent,
                                               NBBiometricsTemplate template, NBBiometricsSecurityLevel securityLevel)
        {
            return Verify(templateType, fingerPosition, scanFormat, scanTimeout, previewEvent, template, GetSecurityLevel(securityLevel));
        }

        /// <summary>
        /// Resolves the enum level and keeps the explicit flags.
        /// </summary>
        public NBBiometricsVerifyResult Verify(NBBiometricsTemplateType templateType, NBBiometricsFingerPosition fingerPosition,
                                               NBDeviceScanFormat scanFormat,
                                               int scanTimeout, NBBiometricsScanPreviewEventHandler previewEvent,
                                               NBBiometricsTemplate template, NBBiometricsSecurityLevel securityLevel, uint flags)
        {
            return Verify(templateType, fingerPosition, scanFormat, scanTimeout, previewEvent, template, GetSecurityLevel(securityLevel), flags);
        }

        /// <summary>
        /// The info parameter is named scanFormat here, but only its Format is used before the
        /// level is resolved.
        /// </summary>
        public NBBiometricsVerifyResult Verify(NBBiometricsTemplateType templateType, NBBiometricsFingerPosition fingerPosition,
                                               NBDeviceScanFormatInfo scanFormat,
                                               int scanTimeout, NBBiometricsScanPreviewEventHandler previewEvent,
                                               NBBiometricsTemplate template, NBBiometricsSecurityLevel securityLevel)
        {
            return Verify(templateType, fingerPosition, scanFormat.Format, scanTimeout, previewEvent, template, GetSecurityLevel(securityLevel));
        }

        /// <summary>
        /// Resolves both the info object and the enum level, and keeps the flags.
        /// </summary>
        public NBBiometricsVerifyResult Verify(NBBiometricsTemplateType templateType, NBBiometricsFingerPosition fingerPosition,
                                               NBDeviceScanFormatInfo scanFormat,
                                               int scanTimeout, NBBiometricsScanPreviewEventHandler previewEvent,
                                               NBBiometricsTemplate template, NBBiometricsSecurityLevel securityLevel, uint flags)
        {
            return Verify(templateType, fingerPosition, scanFormat.Format, scanTimeout, previewEvent, template, GetSecurityLevel(securityLevel), flags);
        }


        /// <summary>
        /// Reduces the info object to its Format and adds flags 0.
        /// </summary>
        public NBBiometricsVerifyResult Verify(NBBiometricsTemplateType templateType, NBBiometricsFingerPosition fingerPosition,
                                               NBDeviceScanFormatInfo scanFormatInfo,
                                               int scanTimeout, NBBiometricsScanPreviewEventHandler previewEvent,
                                               NBBiometricsTemplate template, int securityLevelValue)
        {
            return Verify(templateType, fingerPosition, scanFormatInfo.Format, scanTimeout, previewEvent, template, securityLevelValue, 0);
        }


        /// <summary>
        /// Reduces the info object to its Format and keeps the explicit flags.
        /// </summary>
        public NBBiometricsVerifyResult Verify(NBBiometricsTemplateType templateType, NBBiometricsFingerPosition fingerPosition,
                                               NBDeviceScanFormatInfo scanFormatInfo,
                                               int scanTimeout, NBBiometricsScanPreviewEventHandler previewEvent,
                                               NBBiometricsTemplate template, int securityLevelValue, uint flags)
        {
            return Verify(templateType, fingerPosition, scanFormatInfo.Format, scanTimeout, previewEvent, template, securityLevelValue, flags);
        }

        /// <summary>
        /// Adds flags 0 and reaches the scan-verify worker.
        /// </summary>
        public NBBiometricsVerifyResult Verify(NBBiometricsTemplateType templateType, NBBiometricsFingerPosition fingerPosition,
                                               NBDeviceScanFormat scanFormat,
                                               int scanTimeout, NBBiometricsScanPreviewEventHandler previewEvent,
                                               NBBiometricsTemplate template, int securityLevelValue)
        {
            return Verify(templateType, fingerPosition, scanFormat, scanTimeout, previewEvent, template, securityLevelValue, 0);
        }

        /// <summary>
        /// Scans a finger and compares it with an existing template at the given threshold. Unlike
        /// enroll and extract, there is no output buffer. The native call fills a status and a
        /// details struct, and both are always returned, whatever the status. The template argument
        /// is dereferenced without a check, so it must not be null.
        /// </summary>
        public NBBiometricsVerifyResult Verify(NBBiometricsTemplateType templateType, NBBiometricsFingerPosition fingerPosition,
                                               NBDeviceScanFormat scanFormat,
                                               int scanTimeout, NBBiometricsScanPreviewEventHandler previewEvent,
                                               NBBiometricsTemplate template, int securityLevelValue, uint flags)
        {
            // Captures previewEvent for the static preview callback, as the other scan workers do.
            NBBiometricsScanPreviewProc proc =
                delegate(IntPtr hBiometrics, NBBiometricsStatus eBiometricsStatus, IntPtr hDevice,
                         ref NBDeviceScanStatus peStatus, IntPtr psScanFormat, IntPtr pBuffer, UIntPtr stBufferSize,
                         IntPtr psDetails, IntPtr pParam)
                {
                    return NBBiometricsContext.NBBiometricsScanPreviewCallback(
                        hBiometrics, eBiometricsStatus, hDevice, ref peStatus, psScanFormat, pBuffer, stBufferSize, psDetails, previewEvent);
                };
            NBBiometricsScanParamsData scanParams = new NBBiometricsScanParamsData(scanFormat, scanTimeout, proc);
            IntPtr pScanParams = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(NBBiometricsScanParamsData)));
            // Tracks whether the scan-parameter struct was marshalled, so that the finally block
            // only destroys what exists.
            bool requiresCleanup = false;
            try
            {
                Marshal.StructureToPtr(scanParams, pScanParams, false);
                requiresCleanup = true;

                // The template's bytes are marshalled as an input array together with their own
                // length. Nothing is pinned here because the array is read-only on the native
                // side.
                byte[] templateData = template.Data;
                NBBiometricsStatus status;
                NBBiometricsVerifyResultDetailsData details;
                NBErrors.RequireNoErr(NBBiometricsContextVerifyFromScan(Handle, templateType, fingerPosition, pScanParams,
                                                                        templateData,
                                                                        new UIntPtr((ulong)templateData.Length),
                                                                        securityLevelValue, flags,
                                                                        out status, out details));
                // Keeps the delegate alive for as long as the native verify may call back through
                // the function pointer stored in pScanParams.
                GC.KeepAlive(proc);
                GC.KeepAlive(templateData);
                // Even a non-Ok status returns the details struct, so the score is available
                // whatever the outcome.
                return new NBBiometricsVerifyResult(status, details);
            }
            finally
            {
                if (requiresCleanup) Marshal.DestroyStructure(pScanParams, typeof(NBBiometricsScanParamsData));
                Marshal.FreeHGlobal(pScanParams);
            }
        }

        /// <summary>
        /// Compares two existing templates with no scan, looking up the threshold from the enum.
        /// </summary>
        public NBBiometricsVerifyResult Verify(NBBiometricsTemplate template, NBBiometricsTemplate otherTemplate,
                                               NBBiometricsSecurityLevel securityLevel)
        {
            return Verify(template, otherTemplate, GetSecurityLevel(securityLevel));
        }

        /// <summary>
        /// Uses flags 0 for a comparison between two templates.
        /// </summary>
        public NBBiometricsVerifyResult Verify(NBBiometricsTemplate template, NBBiometricsTemplate otherTemplate,
                                               int securityLevelValue)
        {
            return Verify(template, otherTemplate, securityLevelValue, 0);
        }

        /// <summary>
        /// Resolves the enum threshold and keeps the explicit flags.
        /// </summary>
        public NBBiometricsVerifyResult Verify(NBBiometricsTemplate template, NBBiometricsTemplate otherTemplate,
                                               NBBiometricsSecurityLevel securityLevel, uint flags)
        {
            return Verify(template, otherTemplate, GetSecurityLevel(securityLevel), flags);
        }

        /// <summary>
        /// A purely in-memory comparison. Both templates go down as input arrays with their
        /// lengths, so no delegate, HGlobal block or pin is involved. Both arguments are
        /// dereferenced, so neither may be null.
        /// </summary>
        public NBBiometricsVerifyResult Verify(NBBiometricsTemplate template, NBBiometricsTemplate otherTemplate,
                                               int securityLevelValue, uint flags)
        {
            byte[] templateData = template.Data;
            byte[] otherTemplateData = otherTemplate.Data;
            NBBiometricsStatus status;
            NBBiometricsVerifyResultDetailsData details;
            NBErrors.RequireNoErr(NBBiometricsContextVerifyFromTemplate(Handle, templateData, 
                                                                        new UIntPtr((ulong)templateData.Length),
                                                                        otherTemplateData,
                                                                        new UIntPtr((ulong)otherTemplateData.Length),
                                                                        securityLevelValue, flags,
                                                                        out status, out details));
            // Keeps both input arrays reachable until after the native comparison has returned.
            GC.KeepAlive(templateData);
            GC.KeepAlive(otherTemplateData);
            return new NBBiometricsVerifyResult(status, details);
        }

        /// <summary>
        /// Identify against a set of keyed templates, with a timeout of -1 and no preview handler.
        /// </summary>
        public NBBiometricsIdentifyResult Identify(NBBiometricsTemplateType templateType, NBBiometricsFingerPosition fingerPosition,
                                                   NBDeviceScanFormat scanFormat,
                                                   IEnumerable<KeyValuePair<object,NBBiometricsTemplate>> otherTemplates,
                                                   int securityLevelValue)
        {
            return Identify(templateType, fingerPosition, scanFormat, -1, otherTemplates, securityLevelValue);
        }

        /// <summary>
        /// Reduces the info object to its Format.
        /// </summary>
        public NBBiometricsIdentifyResult Identify(NBBiometricsTemplateType templateType, NBBiometricsFingerPosition fingerPosition,
                                                   NBDeviceScanFormatInfo scanFormatInfo,
                                                   IEnumerable<KeyValuePair<object, NBBiometricsTemplate>> otherTemplates,
                                                   int securityLevelValue)
        {
            return Identify(templateType, fingerPosition, scanFormatInfo.Format, otherTemplates, securityLevelValue);
        }

        /// <summary>
        /// Looks up the threshold for the enum before identifying.
        /// </summary>
        public NBBiometricsIdentifyResult Identify(NBBiometricsTemplateType templateType, NBBiometricsFingerPosition fingerPosition,
                                                   NBDeviceScanFormat scanFormat,
                                                   IEnumerable<KeyValuePair<object, NBBiometricsTemplate>> otherTemplates,
                                                   NBBiometricsSecurityLevel securityLevel)
        {
            return Identify(templateType, fingerPosition, scanFormat, otherTemplates, GetSecurityLevel(securityLevel));
        }

        /// <summary>
        /// Reduces the info object to its Format and keeps the enum level.
        /// </summary>
        public NBBiometricsIdentifyResult Identify(NBBiometricsTemplateType templateType, NBBiometricsFingerPosition fingerPosition,
                                                   NBDeviceScanFormatInfo scanFormatInfo,
                                                   IEnumerable<KeyValuePair<object, NBBiometricsTemplate>> otherTemplates,
                                                   NBBiometricsSecurityLevel securityLevel)
        {
            return Identify(templateType, fingerPosition, scanFormatInfo.Format, otherTemplates, securityLevel);
        }

        /// <summary>
        /// Adds a timeout of -1 before the handler.
        /// </summary>
        public NBBiometricsIdentifyResult Identify(NBBiometricsTemplateType templateType, NBBiometricsFingerPosition fingerPosition,
                                                   NBDeviceScanFormat scanFormat,
                                                   NBBiometricsScanPreviewEventHandler previewEvent,
                                                   IEnumerable<KeyValuePair<object, NBBiometricsTemplate>> otherTemplates,
                                                   int securityLevelValue)
        {
            return Identify(templateType, fingerPosition, scanFormat, -1, previewEvent, otherTemplates, securityLevelValue);
        }

        /// <summary>
        /// Reduces the info object to its Format and keeps the handler.
        /// </summary>
        public NBBiometricsIdentifyResult Identify(NBBiometricsTemplateType templateType, NBBiometricsFingerPosition fingerPosition,
                                                   NBDeviceScanFormatInfo scanFormatInfo,
                                                   NBBiometricsScanPreviewEventHandler previewEvent,
                                                   IEnumerable<KeyValuePair<object, NBBiometricsTemplate>> otherTemplates,
                                                   int securityLevelValue)
        {
            return Identify(templateType, fingerPosition, scanFormatInfo.Format, previewEvent, otherTemplates, securityLevelValue);
        }

        /// <summary>
        /// Resolves the enum threshold and keeps the handler.
        /// </summary>
        public NBBiometricsIdentifyResult Identify(NBBiometricsTemplateType templateType, NBBiometricsFingerPosition fingerPosition,
                                                   NBDeviceScanFormat scanFormat,
                                                   NBBiometricsScanPreviewEventHandler previewEvent,
                                                   IEnumerable<KeyValuePair<object, NBBiometricsTemplate>> otherTemplates,
                                                   NBBiometricsSecurityLevel securityLevel)
        {
            return Identify(templateType, fingerPosition, scanFormat, previewEvent, otherTemplates, GetSecurityLevel(securityLevel));
        }

        /// <summary>
        /// Reduces the info object to its Format with both the handler and the enum level.
        /// </summary>
        public NBBiometricsIdentifyResult Identify(NBBiometricsTemplateType templateType, NBBiometricsFingerPosition fingerPosition,
                                                   NBDeviceScanFormatInfo scanFormatInfo,
                                                   NBBiometricsScanPreviewEventHandler previewEvent,
                                                   IEnumerable<KeyValuePair<object, NBBiometricsTemplate>> otherTemplates,
                                                   NBBiometricsSecurityLevel securityLevel)
        {
            return Identify(templateType, fingerPosition, scanFormatInfo.Format, previewEvent, otherTemplates, securityLevel);
        }

        /// <summary>
        /// Passes a null preview handler together with an explicit timeout.
        /// </summary>
        public NBBiometricsIdentifyResult Identify(NBBiometricsTemplateType templateType, NBBiometricsFingerPosition fingerPosition,
                                                   NBDeviceScanFormat scanFormat,
                                                   int scanTimeout,
                                                   IEnumerable<KeyValuePair<object, NBBiometricsTemplate>> otherTemplates,
                                                   int securityLevelValue)
        {
            return Identify(templateType, fingerPosition, scanFormat, scanTimeout, null, otherTemplates, securityLevelValue);
        }

        /// <summary>
        /// Reduces the info object to its Format and keeps the timeout.
        /// </summary>
        public NBBiometricsIdentifyResult Identify(NBBiometricsTemplateType templateType, NBBiometricsFingerPosition fingerPosition,
                                                   NBDeviceScanFormatInfo scanFormatInfo,
                                                   int scanTimeout,
                                                   IEnumerable<KeyValuePair<object, NBBiometricsTemplate>> otherTemplates,
                                                   int securityLevelValue)
        {
            return Identify(templateType, fingerPosition, scanFormatInfo.Format, scanTimeout, otherTemplates, securityLevelValue);
        }

        /// <summary>
        /// Resolves the enum threshold with a timeout and no handler.
        /// </summary>
        public NBBiometricsIdentifyResult Identify(NBBiometricsTemplateType templateType, NBBiometricsFingerPosition fingerPosition,
                                                   NBDeviceScanFormat scanFormat,
                                                   int scanTimeout,
                                                   IEnumerable<KeyValuePair<object, NBBiometricsTemplate>> otherTemplates,
                                                   NBBiometricsSecurityLevel securityLevel)
        {
            return Identify(templateType, fingerPosition, scanFormat, scanTimeout, otherTemplates, GetSecurityLevel(securityLevel));
        }

        /// <summary>
        /// Reduces the info object to its Format, and the overload it calls resolves the level.
        /// </summary>
        public NBBiometricsIdentifyResult Identify(NBBiometricsTemplateType templateType, NBBiometricsFingerPosition fingerPosition,
                                                   NBDeviceScanFormatInfo scanFormatInfo,
                                                   int scanTimeout,
                                                   IEnumerable<KeyValuePair<object, NBBiometricsTemplate>> otherTemplates,
                                                   NBBiometricsSecurityLevel securityLevel)
        {
            return Identify(templateType, fingerPosition, scanFormatInfo.Format, scanTimeout, otherTemplates, securityLevel);
        }

        /// <summary>
        /// Reduces the info object to its Format and resolves the enum level in one step.
        /// </summary>
        public NBBiometricsIdentifyResult Identify(NBBiometricsTemplateType templateType, NBBiometricsFingerPosition fingerPosition,
                                                   NBDeviceScanFormatInfo scanFormatInfo,
                                                   int scanTimeout, NBBiometricsScanPreviewEventHandler previewEvent,
                                                   IEnumerable<KeyValuePair<object, NBBiometricsTemplate>> otherTemplates,
                                                   NBBiometricsSecurityLevel securityLevel)
        {
            return Identify(templateType, fingerPosition, scanFormatInfo.Format,
                            scanTimeout, previewEvent, otherTemplates, GetSecurityLevel(securityLevel));
        }

        /// <summary>
        /// Resolves the enum level while keeping the timeout and handler.
        /// </summary>
        public NBBiometricsIdentifyResult Identify(NBBiometricsTemplateType templateType, NBBiometricsFingerPosition fingerPosition,
                                                   NBDeviceScanFormat scanFormat,
                                                   int scanTimeout, NBBiometricsScanPreviewEventHandler previewEvent,
                                                   IEnumerable<KeyValuePair<object, NBBiometricsTemplate>> otherTemplates,
                                                   NBBiometricsSecurityLevel securityLevel)
        {
            return Identify(templateType, fingerPosition, scanFormat,
                            scanTimeout, previewEvent, otherTemplates, GetSecurityLevel(securityLevel));
        }

        /// <summary>
        /// Reduces the info object to its Format with a numeric level.
        /// </summary>
        public NBBiometricsIdentifyResult Identify(NBBiometricsTemplateType templateType, NBBiometricsFingerPosition fingerPosition,
                                                   NBDeviceScanFormatInfo scanFormatInfo,
                                                   int scanTimeout, NBBiometricsScanPreviewEventHandler previewEvent,
                                                   IEnumerable<KeyValuePair<object, NBBiometricsTemplate>> otherTemplates,
                                                   int securityLevelValue)
        {
            return Identify(templateType, fingerPosition, scanFormatInfo.Format, scanTimeout, previewEvent, otherTemplates, securityLevelValue);
        }

        /// <summary>
        /// Adds flags 0 and reaches the scan-identify worker.
        /// </summary>
        public NBBiometricsIdentifyResult Identify(NBBiometricsTemplateType templateType, NBBiometricsFingerPosition fingerPosition,
                                                   NBDeviceScanFormat scanFormat,
                                                   int scanTimeout, NBBiometricsScanPreviewEventHandler previewEvent,
                                                   IEnumerable<KeyValuePair<object, NBBiometricsTemplate>> otherTemplates,
                                                   int securityLevelValue)
        {
            return Identify(templateType, fingerPosition, scanFormat, scanTimeout, previewEvent, otherTemplates, securityLevelValue, 0);
        }

        /// <summary>
        /// Reduces the info object to its Format and keeps the enum level and flags.
        /// </summary>
        public NBBiometricsIdentifyResult Identify(NBBiometricsTemplateType templateType, NBBiometricsFingerPosition fingerPosition,
                                                   NBDeviceScanFormatInfo scanFormatInfo,
                                                   int scanTimeout, NBBiometricsScanPreviewEventHandler previewEvent,
                                                   IEnumerable<KeyValuePair<object, NBBiometricsTemplate>> otherTemplates,
                                                   NBBiometricsSecurityLevel securityLevel, uint flags)
        {
            return Identify(templateType, fingerPosition, scanFormatInfo.Format,
                            scanTimeout, previewEvent, otherTemplates, securityLevel, flags);
        }

        /// <summary>
        /// Resolves the enum level and keeps the flags.
        /// </summary>
        public NBBiometricsIdentifyResult Identify(NBBiometricsTemplateType templateType, NBBiometricsFingerPosition fingerPosition,
                                                   NBDeviceScanFormat scanFormat,
                                                   int scanTimeout, NBBiometricsScanPreviewEventHandler previewEvent,
                                                   IEnumerable<KeyValuePair<object, NBBiometricsTemplate>> otherTemplates,
                                                   NBBiometricsSecurityLevel securityLevel, uint flags)
        {
            return Identify(templateType, fingerPosition, scanFormat,
                            scanTimeout, previewEvent, otherTemplates, GetSecurityLevel(securityLevel), flags);
        }

        /// <summary>
        /// Reduces the info object to its Format and keeps the numeric level and flags.
        /// </summary>
        public NBBiometricsIdentifyResult Identify(NBBiometricsTemplateType templateType, NBBiometricsFingerPosition fingerPosition,
                                                   NBDeviceScanFormatInfo scanFormatInfo,
                                                   int scanTimeout, NBBiometricsScanPreviewEventHandler previewEvent,
                                                   IEnumerable<KeyValuePair<object, NBBiometricsTemplate>> otherTemplates,
                                                   int securityLevelValue, uint flags)
        {
            return Identify(templateType, fingerPosition, scanFormatInfo.Format, scanTimeout, previewEvent, otherTemplates,
                            securityLevelValue, flags);
        }

        /// <summary>
        /// Scans a finger and searches otherTemplates for a match. Two unmanaged structures are
        /// marshalled: the scan parameters with the preview delegate, and the iterator interface
        /// built from the caller's enumerable, which the native call walks. The finally blocks
        /// nest, so the iterator structure is destroyed and freed before the iterator is disposed,
        /// and the scan parameters are released last.
        /// </summary>
        public NBBiometricsIdentifyResult Identify(NBBiometricsTemplateType templateType, NBBiometricsFingerPosition fingerPosition,
                                                   NBDeviceScanFormat scanFormat,
                                                   int scanTimeout, NBBiometricsScanPreviewEventHandler previewEvent,
                                                   IEnumerable<KeyValuePair<object, NBBiometricsTemplate>> otherTemplates,
                                                   int securityLevelValue, uint flags)
        {
            // Captures previewEvent, as the other scan workers do. pParam is ignored.
            NBBiometricsScanPreviewProc proc =
                delegate(IntPtr hBiometrics, NBBiometricsStatus eBiometricsStatus, IntPtr hDevice,
                         ref NBDeviceScanStatus peStatus, IntPtr psScanFormat, IntPtr pBuffer, UIntPtr stBufferSize,
                         IntPtr psDetails, IntPtr pParam)
                {
                    return NBBiometricsContext.NBBiometricsScanPreviewCallback(
                        hBiometrics, eBiometricsStatus, hDevice, ref peStatus, psScanFormat, pBuffer, stBufferSize, psDetails, previewEvent);
                };
            NBBiometricsScanParamsData scanParams = new NBBiometricsScanParamsData(scanFormat, scanTimeout, proc);
            IntPtr pScanParams = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(NBBiometricsScanParamsData)));
            bool requiresCleanup = false;
            try
            {
                Marshal.StructureToPtr(scanParams, pScanParams, false);
                requiresCleanup = true;

                // The iterator must stay undisposed until GetTemplateId has run below, which is
                // why the return sits inside this using block.
                using (var templates = new NBBiometricsTemplateIterator(otherTemplates))
                {
                    // The interface struct comes from the iterator and is copied into HGlobal
                    // memory so the native side can reach it through a pointer.
                    var templatesInterface = templates.GetInterface();
                    IntPtr pTemplates = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(NBBiometricsTemplateIterator.NBBiometricsTemplateIteratorData)));
                    // Becomes true only once the iterator interface has been marshalled, so the
                    // finally block never destroys an uninitialised struct.
                    bool requiresTemplateInterfaceCleanup = false;
                    try
                    {                        
                        Marshal.StructureToPtr(templatesInterface, pTemplates, false);
                        requiresTemplateInterfaceCleanup = true;

                        NBBiometricsIdentifyResultDetailsData details;
                        NBBiometricsStatus status;
                        // Both pointers must be valid for the whole call, because the native code
                        // reads the scan parameters and walks the template iterator while it runs.
                        NBErrors.RequireNoErr(NBBiometricsContextIdentifyFromScan(Handle, templateType, fingerPosition, pScanParams,
                                                                                  pTemplates, securityLevelValue, flags,
                                                                                  out status, out details));
                        // Keeps the preview delegate reachable until the native identify, and with
                        // it any callback, has finished.
                        GC.KeepAlive(proc);
                        // GetTemplateId is consulted only for an Ok status. Every other status
                        // yields a null id, while the details struct is still passed through.
                        return new NBBiometricsIdentifyResult(status, (status == NBBiometricsStatus.Ok)?
                                                                      templates.GetTemplateId(details.pTemplateId):null, details);
                    }
                    finally
                    {
                        // Runs before the using block disposes the iterator, so the marshalled
                        // copy is released first.
                        if (requiresTemplateInterfaceCleanup) Marshal.DestroyStructure(pTemplates, typeof(NBBiometricsTemplateIterator.NBBiometricsTemplateIteratorData));
                        Marshal.FreeHGlobal(pTemplates);
                    }
                }
            }
            finally
            {
                if (requiresCleanup) Marshal.DestroyStructure(pScanParams, typeof(NBBiometricsScanParamsData));
                Marshal.FreeHGlobal(pScanParams);
            }
        }

        /// <summary>
        /// Identifies from an existing template instead of a scan, looking up the threshold from
        /// the enum.
        /// </summary>
        public NBBiometricsIdentifyResult Identify(NBBiometricsTemplate template,
                                                   IEnumerable<KeyValuePair<object, NBBiometricsTemplate>> otherTemplates,
                                                   NBBiometricsSecurityLevel securityLevel)
        {
            return Identify(template, otherTemplates, GetSecurityLevel(securityLevel));
        }

        /// <summary>
        /// Uses flags 0.
        /// </summary>
        public NBBiometricsIdentifyResult Identify(NBBiometricsTemplate template,
                                                   IEnumerable<KeyValuePair<object, NBBiometricsTemplate>> otherTemplates,
                                                   int securityLevelValue)
        {
            return Identify(template, otherTemplates, securityLevelValue, 0);
        }

        /// <summary>
        /// Resolves the enum threshold and keeps the flags.
        /// </summary>
        public NBBiometricsIdentifyResult Identify(NBBiometricsTemplate template,
                                                   IEnumerable<KeyValuePair<object, NBBiometricsTemplate>> otherTemplates,
                                                   NBBiometricsSecurityLevel securityLevel,
                                                   uint flags)
        {
            return Identify(template, otherTemplates, GetSecurityLevel(securityLevel), flags);
        }

        /// <summary>
        /// Like the scan-identify worker but without a scan, so only the iterator interface is
        /// marshalled. The probe template goes down as an input array. The iterator stays in scope
        /// until the matched id has been resolved.
        /// </summary>
        public NBBiometricsIdentifyResult Identify(NBBiometricsTemplate template,
                                                   IEnumerable<KeyValuePair<object, NBBiometricsTemplate>> otherTemplates,
                                                   int securityLevelValue, uint flags)
        {
            byte[] templateData = template.Data;
            using (var templates = new NBBiometricsTemplateIterator(otherTemplates))
            {
                var templatesInterface = templates.GetInterface();
                // The block is sized by the marshalled size of the iterator struct, not by its
                // managed size.
                IntPtr pTemplates = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(NBBiometricsTemplateIterator.NBBiometricsTemplateIteratorData)));
                bool requiresTemplateInterfaceCleanup = false;
                try
                {                    
                    // Copies the interface struct into the fresh HGlobal block. fDeleteOld is
                    // false because the block holds nothing yet.
                    Marshal.StructureToPtr(templatesInterface, pTemplates, false);
                    requiresTemplateInterfaceCleanup = true;

                    NBBiometricsIdentifyResultDetailsData details;
                    NBBiometricsStatus status;
                    NBErrors.RequireNoErr(NBBiometricsContextIdentifyFromTemplate(Handle, templateData, 
                                                                                  new UIntPtr((ulong)templateData.Length),
                                                                                  pTemplates, securityLevelValue, flags,
                                                                                  out status, out details));
                    // Keeps the managed interface struct and the probe bytes reachable until the
                    // native search has returned.
                    GC.KeepAlive(templatesInterface);
                    GC.KeepAlive(templateData);
                    // Only an Ok status triggers the id lookup through the iterator. Otherwise the
                    // id is null.
                    return new NBBiometricsIdentifyResult(status, (status == NBBiometricsStatus.Ok)?
                                                                  templates.GetTemplateId(details.pTemplateId):null, details);
                }
                finally
                {
                    // Destroys the marshalled iterator struct only if it was written, then frees
                    // the block in every case.
                    if (requiresTemplateInterfaceCleanup) Marshal.DestroyStructure(pTemplates, typeof(NBBiometricsTemplateIterator.NBBiometricsTemplateIteratorData));
                    Marshal.FreeHGlobal(pTemplates);
                }
            }
        }

        /// <summary>
        /// Converts with flags 0.
        /// </summary>
        public NBBiometricsTemplate ConvertTemplate(NBBiometricsTemplate sourceTemplate,
                                                    NBBiometricsTemplateType destinationTemplateType)
        {
            return ConvertTemplate(sourceTemplate, destinationTemplateType, 0);
        }

        /// <summary>
        /// The output buffer is sized by the destination type's maximum, not the source's, because
        /// the converted template is written in the destination format. The result is built from
        /// the full buffer and the size the native call wrote.
        /// </summary>
        public NBBiometricsTemplate ConvertTemplate(NBBiometricsTemplate sourceTemplate, 
                                                    NBBiometricsTemplateType destinationTemplateType, uint flags)
        {
            UIntPtr maxTemplateSize;
            // Asks for the largest template of the target type to size the output buffer.
            NBErrors.RequireNoErr(NBBiometricsContextGetMaxTemplateSize(Handle, destinationTemplateType, out maxTemplateSize));
            byte[] templateData = new byte[maxTemplateSize.ToUInt64()];
            // Pinned so that the native conversion can write straight into the managed array.
            GCHandle hTemplate = GCHandle.Alloc(templateData, GCHandleType.Pinned);
            try
            {
                UIntPtr templateSize;
                byte[] sourceTemplateData = sourceTemplate.Data;
                NBErrors.RequireNoErr(NBBiometricsContextConvertTemplate(Handle, sourceTemplateData,
                                                                         new UIntPtr((ulong)sourceTemplateData.Length),
                                                                         destinationTemplateType, flags,
                                                                         hTemplate.AddrOfPinnedObject(),
                                                                         maxTemplateSize,
                                                                         out templateSize));
                // Keeps the source bytes reachable until the conversion has returned.
                GC.KeepAlive(sourceTemplateData);
                return new NBBiometricsTemplate(templateData, maxTemplateSize, templateSize);
            }
            finally
            {
                // Unpins the output buffer after the template has been built, or when an exception
                // leaves the block.
                hTemplate.Free();
            }
        }
        
        /// <summary>
        /// Loads with flags 0.
        /// </summary>
        public NBBiometricsTemplate LoadTemplate(NBBiometricsTemplateType templateType, byte[] data)
        {
            return LoadTemplate(templateType, data, 0);
        }

        /// <summary>
        /// Parses a serialized template of the given type from memory into a native-format buffer
        /// sized by that type's maximum. data must not be null, since its length is read for the
        /// call.
        /// </summary>
        public NBBiometricsTemplate LoadTemplate(NBBiometricsTemplateType templateType, byte[] data, uint flags)
        {
            UIntPtr maxTemplateSize;
            NBErrors.RequireNoErr(NBBiometricsContextGetMaxTemplateSize(Handle, templateType, out maxTemplateSize));
            byte[] templateData = new byte[maxTemplateSize.ToUInt64()];
            GCHandle hTemplate = GCHandle.Alloc(templateData, GCHandleType.Pinned);
            try
            {
                UIntPtr templateSize;
                // The input bytes and their length go in as a read-only array, and the parsed
                // template is written into the pinned buffer.
                NBErrors.RequireNoErr(NBBiometricsContextLoadTemplateFromMemory(Handle, templateType, data, 
                                                                                new UIntPtr((ulong)data.Length), flags,
                                                                                hTemplate.AddrOfPinnedObject(),
                                                                                maxTemplateSize,
                                                                                out templateSize));
                // Keeps the input bytes reachable until after the native load has returned.
                GC.KeepAlive(data);
                return new NBBiometricsTemplate(templateData, maxTemplateSize, templateSize);
            }
            finally
            {
                // Runs on both paths, so the buffer is never left pinned.
                hTemplate.Free();
            }
        }

        /// <summary>
        /// Saves with flags 0.
        /// </summary>
        public byte[] SaveTemplate(NBBiometricsTemplate template)
        {
            return SaveTemplate(template, 0);
        }

        /// <summary>
        /// Serializes a template. The maximum template size for its type is used as the size of the
        /// scratch buffer, and the native call reports how many bytes it wrote. Only that many
        /// bytes are copied into the returned array. For example, a 2048-byte scratch buffer with
        /// 700 bytes written gives a 700-byte result.
        /// </summary>
        public byte[] SaveTemplate(NBBiometricsTemplate template, uint flags)
        {
            var templateType = template.Type;
            UIntPtr maxBufferSize;
            // maxBufferSize first holds the buffer size and is reused below as the out value for
            // the written length.
            NBErrors.RequireNoErr(NBBiometricsContextGetMaxTemplateSize(Handle, templateType, out maxBufferSize));

            byte[] templateData = template.Data;
            var buffer = new byte[maxBufferSize.ToUInt64()];
            GCHandle hBuffer = GCHandle.Alloc(buffer, GCHandleType.Pinned);
            try
            {
                // The scratch buffer's real length is passed as its capacity.
                NBErrors.RequireNoErr(NBBiometricsContextSaveTemplateToMemory(Handle, templateData, 
                                                                              new UIntPtr((ulong)templateData.Length), flags,
                                                                              hBuffer.AddrOfPinnedObject(),
                                                                              new UIntPtr((ulong)buffer.Length),
                                                                              out maxBufferSize));
                GC.KeepAlive(templateData);
                // After the call, maxBufferSize holds the written size, so the result has exactly
                // that length.
                var data = new byte[maxBufferSize.ToUInt64()];
                // The size is cast to int for Array.Copy. The copy never exceeds the scratch
                // buffer, because the written size came from a call that was given that buffer's
                // length.
                Array.Copy(buffer, data, (int)maxBufferSize.ToUInt64());
                return data;
            }
            finally
            {
                // Unpins the scratch buffer whether or not the save succeeded.
                hBuffer.Free();
            }
        }

        /// <summary>
        /// The native context is destroyed only when the handle is non-zero and this wrapper owns
        /// it. The non-owning wrappers made inside the preview callback therefore never destroy the
        /// context they borrow.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (Handle != IntPtr.Zero && OwnsHandle) Destroy(Handle);
        }

        /// <summary>
        /// Native creation without a license. The new handle comes back through an out IntPtr.
        /// </summary>
        [DllImport("NBBiometrics", EntryPoint = "NBBiometricsContextCreate", CallingConvention = CallingConvention.StdCall)]
        static extern int NBBiometricsContextCreate(IntPtr hDevice, uint uiFlags, out IntPtr phContext);

        /// <summary>
        /// The handle is pre-set to zero and is returned only after RequireNoErr has taken the
        /// return code of the create call.
        /// </summary>
        static IntPtr Create(NBDevice device, uint flags)
        {
            IntPtr hHandle = IntPtr.Zero;
            NBErrors.RequireNoErr(NBBiometricsContextCreate(device.Handle, flags, out hHandle));
            return hHandle;
        }

        /// <summary>
        /// SizeParamIndex 2 names stLicenseSize, the third parameter counted from zero, as the
        /// parameter that carries the license array's length.
        /// </summary>
        [DllImport("NBBiometrics", EntryPoint = "NBBiometricsContextCreateWithLicense", CallingConvention = CallingConvention.StdCall)]
        static extern int NBBiometricsContextCreateWithLicense(IntPtr hDevice,
                                                               [In, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 2)] byte[] pLicense,
                                                               UIntPtr stLicenseSize, uint uiFlags, out IntPtr phContext);

        /// <summary>
        /// Reads license.Length for the size argument, so a null license fails at that point,
        /// before the native call.
        /// </summary>
        static IntPtr Create(NBDevice device, byte[] license, uint flags)
        {
            IntPtr hHandle = IntPtr.Zero;
            NBErrors.RequireNoErr(NBBiometricsContextCreateWithLicense(device.Handle, license,
                                                                       new UIntPtr((ulong)license.Length), flags, out hHandle));
            return hHandle;
        }

        /// <summary>
        /// Releases a native context. It is called only from Dispose, through Destroy.
        /// </summary>
        [DllImport("NBBiometrics", EntryPoint = "NBBiometricsContextDestroy", CallingConvention = CallingConvention.StdCall)]
        static extern int NBBiometricsContextDestroy(IntPtr hContext);

        /// <summary>
        /// Passes the destroy result to RequireNoErr, like every other native call in this class.
        /// </summary>
        static void Destroy(IntPtr hHandle)
        {
            NBErrors.RequireNoErr(NBBiometricsContextDestroy(hHandle));
        }        

        /// <summary>
        /// The algorithm info is returned through an out struct that AlgorithmInfo wraps.
        /// </summary>
        [DllImport("NBBiometrics", EntryPoint = "NBBiometricsContextGetAlgorithmInfo", CallingConvention = CallingConvention.StdCall)]
        static extern int NBBiometricsContextGetAlgorithmInfo(IntPtr hContext, out NBBiometricsAlgorithmInfoData psAlgorithmInfo);

        [DllImport("NBBiometrics", EntryPoint = "NBBiometricsContextGetParameter", CallingConvention = CallingConvention.StdCall)]
        static extern int NBBiometricsContextGetParameter(IntPtr hContext, uint uiParameter, out int piValue);

        [DllImport("NBBiometrics", EntryPoint = "NBBiometricsContextSetParameter", CallingConvention = CallingConvention.StdCall)]
        static extern int NBBiometricsContextSetParameter(IntPtr hContext, uint uiParameter, int iValue);

        /// <summary>
        /// Used by every worker that needs an output buffer. The out size becomes the buffer
        /// length.
        /// </summary>
        [DllImport("NBBiometrics", EntryPoint = "NBBiometricsContextGetMaxTemplateSize", CallingConvention = CallingConvention.StdCall)]
        static extern int NBBiometricsContextGetMaxTemplateSize(IntPtr hContext, NBBiometricsTemplateType eTemplateType, out UIntPtr pstSize);

        /// <summary>
        /// Maps a named level to the integer threshold that the verify and identify calls take.
        /// </summary>
        [DllImport("NBBiometrics", EntryPoint = "NBBiometricsContextGetSecurityLevel", CallingConvention = CallingConvention.StdCall)]
        static extern int NBBiometricsContextGetSecurityLevel(IntPtr hContext, NBBiometricsSecurityLevel eScurityLevel, out int piValue);

        [DllImport("NBBiometrics", EntryPoint = "NBBiometricsContextIsTemplateTypeSupported", CallingConvention = CallingConvention.StdCall)]
        static extern int NBBiometricsContextIsTemplateTypeSupported(IntPtr hContext, NBBiometricsTemplateType eTemplateType, out bool pbValue);

        /// <summary>
        /// areTemplateTypes is an IntPtr rather than an array, so the caller can pass IntPtr.Zero
        /// for the count-only first query.
        /// </summary>
        [DllImport("NBBiometrics", EntryPoint = "NBBiometricsContextGetSupportedTemplateTypes", CallingConvention = CallingConvention.StdCall)]
        static extern int NBBiometricsContextGetSupportedTemplateTypes(IntPtr hContext, IntPtr areTemplateTypes, uint uiTemplateTypesLength, out uint puiCount);

        [DllImport("NBBiometrics", EntryPoint = "NBBiometricsContextGetTemplateTypeInfo", CallingConvention = CallingConvention.StdCall)]
        static extern int NBBiometricsContextGetTemplateTypeInfo(IntPtr hContext, NBBiometricsTemplateType eTemplateType, out NBBiometricsTemplateTypeInfoData psTemplateTypeInfo);

        /// <summary>
        /// The source template is an input array whose length is in parameter 2. The destination is
        /// a raw pointer into a pinned buffer, with its capacity in stDestinationTemplateSize.
        /// </summary>
        [DllImport("NBBiometrics", EntryPoint = "NBBiometricsContextConvertTemplate", CallingConvention = CallingConvention.StdCall)]
        static extern int NBBiometricsContextConvertTemplate(IntPtr hContext,
                                                              [In, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 2)] byte[] pSourceTemplate, UIntPtr stSourceTemplateSize,
                                                              NBBiometricsTemplateType eDestinationTemplateType, uint uiFlags,
                                                              IntPtr pDestinationTemplate, UIntPtr stDestinationTemplateSize, out UIntPtr pstSize);

        /// <summary>
        /// The serialized input is an array whose length is parameter 3. The parsed template goes
        /// into a pinned buffer passed as a pointer.
        /// </summary>
        [DllImport("NBBiometrics", EntryPoint = "NBBiometricsContextLoadTemplateFromMemory", CallingConvention = CallingConvention.StdCall)]
        static extern int NBBiometricsContextLoadTemplateFromMemory(IntPtr hContext, NBBiometricsTemplateType eTemplateType,
                                                                     [In, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 3)] byte[] pBuffer, UIntPtr stBufferSize, uint uiFlags,
                                                                     IntPtr pTemplate, UIntPtr stTemplateSize, out UIntPtr pstSize);

        /// <summary>
        /// Writes into a caller-supplied buffer whose capacity is stBufferSize, and reports the
        /// written length through pstSize.
        /// </summary>
        [DllImport("NBBiometrics", EntryPoint = "NBBiometricsContextSaveTemplateToMemory", CallingConvention = CallingConvention.StdCall)]
        static extern int NBBiometricsContextSaveTemplateToMemory(IntPtr hContext,
                                                                   [In, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 2)] byte[] pTemplate, UIntPtr stTemplateSize, uint uiFlags,
                                                                   IntPtr pBuffer, UIntPtr stBufferSize, out UIntPtr pstSize);

        /// <summary>
        /// psParams points at the marshalled scan parameters. The biometric outcome comes back
        /// through peStatus, separately from the int return code.
        /// </summary>
        [DllImport("NBBiometrics", EntryPoint = "NBBiometricsContextCreateEnrollTemplateFromScan", CallingConvention = CallingConvention.StdCall)]
        static extern int NBBiometricsContextCreateEnrollTemplateFromScan(IntPtr hContext, NBBiometricsTemplateType eTemplateType, NBBiometricsFingerPosition eFingerPosition,
                                                                           IntPtr psParams, uint uiFlags, IntPtr pTemplate, UIntPtr stTemplateSize,
                                                                           out NBBiometricsStatus peStatus, out UIntPtr pstSize);

        /// <summary>
        /// Same parameter order as the enroll entry point, including the separate status and size
        /// outputs.
        /// </summary>
        [DllImport("NBBiometrics", EntryPoint = "NBBiometricsContextExtractFromScan", CallingConvention = CallingConvention.StdCall)]
        static extern int NBBiometricsContextExtractFromScan(IntPtr hContext, NBBiometricsTemplateType eTemplateType, NBBiometricsFingerPosition eFingerPosition,
                                                              IntPtr psParams, uint uiFlags, IntPtr pTemplate, UIntPtr stTemplateSize,
                                                              out NBBiometricsStatus peStatus, out UIntPtr pstSize);

        /// <summary>
        /// The stored template is an input array whose length is in parameter 5. The details struct
        /// carries the match result.
        /// </summary>
        [DllImport("NBBiometrics", EntryPoint = "NBBiometricsContextVerifyFromScan", CallingConvention = CallingConvention.StdCall)]
        static extern int NBBiometricsContextVerifyFromScan(IntPtr hContext, NBBiometricsTemplateType eTemplateType, NBBiometricsFingerPosition eFingerPosition,
                                                             IntPtr psParams,
                                                             [In, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 5)] byte[] pTemplate, UIntPtr stTemplateSize,
                                                             int iSecurityLevelValue, uint uiFlags, out NBBiometricsStatus peStatus, out NBBiometricsVerifyResultDetailsData psResult);

        /// <summary>
        /// Both templates are input arrays, with their lengths at parameters 2 and 4.
        /// </summary>
        [DllImport("NBBiometrics", EntryPoint = "NBBiometricsContextVerifyFromTemplate", CallingConvention = CallingConvention.StdCall)]
        static extern int NBBiometricsContextVerifyFromTemplate(IntPtr hContext,
                                                                 [In, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 2)] byte[] pTemplate, UIntPtr stTemplateSize,
                                                                 [In, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 4)] byte[] pOtherTemplate, UIntPtr stOtherTemplateSize,
                                                                 int iSecurityLevelValue, uint uiFlags, out NBBiometricsStatus peStatus, out NBBiometricsVerifyResultDetailsData psResult);

        /// <summary>
        /// psIterator points at the marshalled iterator interface that the native code walks to
        /// reach the candidate templates.
        /// </summary>
        [DllImport("NBBiometrics", EntryPoint = "NBBiometricsContextIdentifyFromScan", CallingConvention = CallingConvention.StdCall)]
        static extern int NBBiometricsContextIdentifyFromScan(IntPtr hContext, NBBiometricsTemplateType eTemplateType, NBBiometricsFingerPosition eFingerPosition,
                                                               IntPtr psParams,
                                                               IntPtr psIterator, int iSecurityLevelValue, uint uiFlags, out NBBiometricsStatus peStatus, out NBBiometricsIdentifyResultDetailsData psResult);

        /// <summary>
        /// Like identify-from-scan, but the probe is a template array whose length is in parameter
        /// 2, with no scan parameters.
        /// </summary>
        [DllImport("NBBiometrics", EntryPoint = "NBBiometricsContextIdentifyFromTemplate", CallingConvention = CallingConvention.StdCall)]
        static extern int NBBiometricsContextIdentifyFromTemplate(IntPtr hContext,
                                                                   [In, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 2)] byte[] pTemplate, UIntPtr stTemplateSize,
                                                                   IntPtr psIterator, int iSecurityLevelValue, uint uiFlags, out NBBiometricsStatus peStatus, out NBBiometricsIdentifyResultDetailsData psResult);

        /// <summary>
        /// Returns the running flag through an out bool.
        /// </summary>
        [DllImport("NBBiometrics", EntryPoint = "NBBiometricsContextIsOperationRunning", CallingConvention = CallingConvention.StdCall)]
        static extern int NBBiometricsContextIsOperationRunning(IntPtr hContext, out bool pbValue);

        [DllImport("NBBiometrics", EntryPoint = "NBBiometricsContextCancelOperation", CallingConvention = CallingConvention.StdCall)]
        static extern int NBBiometricsContextCancelOperation(IntPtr hContext);

        /// <summary>
        /// Marshalled by pointer into native code, so its fields form a sequential layout that must
        /// match the native struct. Reordering them would break the native side's reads. The
        /// delegate field is marshalled as a function pointer.
        /// </summary>
        struct NBBiometricsScanParamsData
        {
            public NBDeviceScanFormat eScanFormat;
            public int iTimeout;
            public NBBiometricsScanPreviewProc pPreviewProc;
            public IntPtr pParam;

            /// <summary>
            /// Sets a timeout of -1, no preview callback and a zero pParam as the defaults.
            /// </summary>
            public NBBiometricsScanParamsData(NBDeviceScanFormat scanFormat)
            {
                eScanFormat = scanFormat;
                iTimeout = -1;
                pPreviewProc = null;
                pParam = IntPtr.Zero;
            }

            /// <summary>
            /// Chains to the single-argument constructor so pParam stays IntPtr.Zero, then
            /// overrides the timeout and callback.
            /// </summary>
            public NBBiometricsScanParamsData(NBDeviceScanFormat scanFormat, int timeout, NBBiometricsScanPreviewProc scanPreviewProc)
                : this(scanFormat)
            {                
                iTimeout = timeout;
                pPreviewProc = scanPreviewProc;
            }
        }

        /// <summary>
        /// Filled by the verify calls. The backing field of the auto-property is what gets
        /// marshalled.
        /// </summary>
        internal struct NBBiometricsVerifyResultDetailsData
        {
            public int iScore { get; set; }
        }

        /// <summary>
        /// Filled by the identify calls. pTemplateId is handed to the iterator's GetTemplateId, and
        /// the struct is passed unchanged into the result.
        /// </summary>
        internal struct NBBiometricsIdentifyResultDetailsData
        {
            public UIntPtr pTemplateId { get; set; }
            public int iIndex { get; set; }
            public int iScore { get; set; }
        }

        /// <summary>
        /// Runs whenever the native side calls the preview delegate during a scan. It copies the
        /// raw inputs into managed objects, raises the handler, and writes the handler's scan
        /// status back through the ref parameter. Every exception is caught and turned into the
        /// return value of NBErrors.SetLast, so managed exceptions never unwind through the native
        /// caller's frames.
        /// </summary>
        static int NBBiometricsScanPreviewCallback(IntPtr hBiometricsContext, NBBiometricsStatus eBiometricsStatus,
                                                   IntPtr hDevice, ref NBDeviceScanStatus peStatus, 
                                                   IntPtr psScanFormat, IntPtr pBuffer, UIntPtr uiBufferSize,
                                                   IntPtr psDetails, NBBiometricsScanPreviewEventHandler previewEvent)
        {
            try
            {
                // Stays null when the native side supplies no image pointer.
                byte[] buffer = null;
                if (pBuffer != IntPtr.Zero)
                {
                    // Copies exactly uiBufferSize bytes, for example 640 bytes for a 640-byte
                    // buffer, so the handler gets its own array that stays valid after the
                    // callback returns.
                    buffer = new byte[(ulong)uiBufferSize];
                    Marshal.Copy(pBuffer, buffer, 0, buffer.Length);
                }
                // Stays null when no scan-format pointer is supplied. Otherwise the native struct
                // is copied into a new info object.
                NBDeviceScanFormatInfo scanFormatInfo = null;
                if (psScanFormat != IntPtr.Zero)
                {
                    scanFormatInfo = new NBDeviceScanFormatInfo((NBDeviceScanFormatInfoData)
                                                                Marshal.PtrToStructure(psScanFormat,
                                                                                       typeof(NBDeviceScanFormatInfoData)));
                }
                // Defaults to 0 when no details struct is supplied.
                int fingerDetections = 0;
                if (psDetails != IntPtr.Zero)
                {
                    NBDeviceScanPreviewDetailsData details = (NBDeviceScanPreviewDetailsData)
                                                                Marshal.PtrToStructure(psDetails,
                                                                                       typeof(NBDeviceScanPreviewDetailsData));
                    fingerDetections = details.iFingerDetectValue;
                }

                // Both the context and the device are wrapped with ownsHandle false, so these
                // temporary wrappers never destroy the handles the native side passed in.
                NBBiometricsScanPreviewEventArgs e = new NBBiometricsScanPreviewEventArgs(new NBBiometricsContext(hBiometricsContext, false),
                                                                                          eBiometricsStatus,
                                                                                          new NBDevice(hDevice, false),
                                                                                          peStatus,
                                                                                          scanFormatInfo,
                                                                                          buffer,
                                                                                          fingerDetections);
                // A second non-owning context wrapper is passed as the sender. With no handler,
                // the args are still built and their unchanged status is written back.
                if (previewEvent != null) previewEvent(new NBBiometricsContext(hBiometricsContext, false), e);
                // This write-back is how the handler's change to e.ScanStatus reaches the native
                // scan.
                peStatus = e.ScanStatus;
            }
            catch (Exception exception)
            {
                // The exception is turned into a return code, so the failure is reported to the
                // native caller instead of crossing the native boundary.
                return NBErrors.SetLast(exception);
            }
            // Returned only when the conversion and the handler both completed without throwing.
            return NBErrors.Ok;
        }

        /// <summary>
        /// Returned by the algorithm-info call and wrapped by the AlgorithmInfo property. The field
        /// order follows the native layout.
        /// </summary>
        internal struct NBBiometricsAlgorithmInfoData
        {
            public uint uiId;
            public NBVersionData sVersion;
        }
    }
}
