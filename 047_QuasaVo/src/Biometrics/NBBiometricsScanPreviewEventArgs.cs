/*
 * Carries one preview notification from a biometrics context: the context and device involved, the
 * biometrics and scan statuses, the scan format, the preview image bytes and a finger-detect
 * value. Both constructors are internal, so instances come only from within the library, and the
 * second one unpacks a native details struct into the same fields.
 */
namespace QuasaVo.Biometrics
{
    using QuasaVo.Devices;
    using global::System;

    /// <summary>
    /// <para>Provides data for the ScanPreview event.</para>
    /// </summary>
    public class NBBiometricsScanPreviewEventArgs : EventArgs
    {
        #region Properties

        /// <summary>
        /// <para>Gets the <see cref="NBBiometricsContext"/> that raised the event.</para>
        /// </summary>
        public NBBiometricsContext BiometricsContext
        {
            get;
            private set;
        }

        public NBBiometricsStatus BiometricsStatus
        {
            get;
            private set;
        }

        public NBDevice Device
        {
            get;
            private set;
        }
        
        /// <summary>
        /// The only property with a public setter, so an event handler can overwrite the scan
        /// status held by these arguments.
        /// </summary>
        public NBDeviceScanStatus ScanStatus
        {
            get;
            set;
        }

        public NBDeviceScanFormatInfo Format
        {
            get;
            private set;
        }

        /// <summary>
        /// Holds the array reference the constructor received, with no copy.
        /// </summary>
        public byte[] Image
        {
            get;
            private set;
        }

        public Int32 FingerDetectValue
        {
            get;
            private set;
        }
        #endregion

        #region Constructors
        internal NBBiometricsScanPreviewEventArgs(NBBiometricsContext context, NBBiometricsStatus status,
            NBDevice device, NBDeviceScanStatus scanStatus, NBDeviceScanFormatInfo format, byte[] image, Int32 fingerDetectValue)
        {
            this.BiometricsContext = context;

            this.BiometricsStatus = status;

            this.Device = device;

            this.ScanStatus = scanStatus;
            
            this.Format = format;

            this.Image = image;

            this.FingerDetectValue = fingerDetectValue;
        }
        /// <summary>
        /// Of the native details struct only iFingerDetectValue is used; it becomes
        /// FingerDetectValue.
        /// </summary>
        internal NBBiometricsScanPreviewEventArgs(NBBiometricsContext context, NBBiometricsStatus status,
            NBDevice device, NBDeviceScanStatus scanStatus, NBDeviceScanFormatInfo format, byte[] image, NBDeviceScanPreviewDetailsData details)
            : this(context, status, device, scanStatus, format, image, details.iFingerDetectValue)
        {
        }
        #endregion
    }
}
