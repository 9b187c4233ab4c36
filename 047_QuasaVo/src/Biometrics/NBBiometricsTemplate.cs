/*
 * Wraps a fingerprint template as a private byte array and answers questions about it by passing
 * that array and its length to the native NBBiometrics library. Position, Type and Quality each
 * make a fresh native call on every read, pass the return code to NBErrors.RequireNoErr, and keep
 * the array alive until the call has returned. ToString reads all three, so it costs three native
 * calls.
 */
namespace QuasaVo.Biometrics
{
    using QuasaVo.System;
    using global::System;
    using global::System.Runtime.InteropServices;

    /// <summary>
    /// <para>Provides information about template.</para>
    /// </summary>
    public sealed class NBBiometricsTemplate
    {
        private readonly byte[] _data;

        #region Constructors

        /// <summary>
        /// <para>Initializes a new instance of the <see cref="NBBiometricsTemplate"/> class.</para>
        /// </summary>
        internal NBBiometricsTemplate(byte[] data, UIntPtr dataSize, UIntPtr actualSize)
        {
            // The copy is sized by actualSize rather than by data.Length, so a 1024-byte buffer
            // reported with actualSize 300 yields a 300-byte template, and later writes to data do
            // not reach it.
            _data = new byte[actualSize.ToUInt64()];
            // Array.Copy throws if actualSize is larger than data, since the source would be too
            // short.
            Array.Copy(data, _data, (int)actualSize.ToUInt32());
        }
        #endregion

        #region Methods

        #region Imports
        /// <summary>
        /// Each import receives the template bytes and their count and returns an int status code,
        /// with its result in the out parameter.
        /// </summary>
        [DllImport("NBBiometrics", CallingConvention = CallingConvention.StdCall)]
        private static extern int NBBiometricsTemplateGetPosition([In] byte[] pTemplate, UIntPtr stTemplateSize, out NBBiometricsFingerPosition pePosition);

        [DllImport("NBBiometrics", CallingConvention = CallingConvention.StdCall)]
        private static extern int NBBiometricsTemplateGetType([In] byte[] pTemplate, UIntPtr stTemplateSize, out NBBiometricsTemplateType peType);

        [DllImport("NBBiometrics", CallingConvention = CallingConvention.StdCall)]
        private static extern int NBBiometricsTemplateGetSize([In] byte[] pTemplate, UIntPtr stTemplateSize, out UIntPtr pstSize);

        [DllImport("NBBiometrics", CallingConvention = CallingConvention.StdCall)]
        private static extern int NBBiometricsTemplateGetQuality([In] byte[] pTemplate, UIntPtr stTemplateSize, out int piValue);

        #endregion
        #endregion

        #region Properties

        public NBBiometricsFingerPosition Position
        {
            get 
            {
                NBBiometricsFingerPosition position;
                NBErrors.RequireNoErr(NBBiometricsTemplateGetPosition(_data, new UIntPtr((ulong)_data.Length), out position));
                // Keeps _data reachable until the native call above has returned.
                GC.KeepAlive(_data);
                return position;
            }
        }

        public NBBiometricsTemplateType Type
        {
            get 
            {
                NBBiometricsTemplateType type;
                NBErrors.RequireNoErr(NBBiometricsTemplateGetType(_data, new UIntPtr((ulong)_data.Length), out type));
                GC.KeepAlive(_data);
                return type;
            }
        }

        public int Quality
        {
            get 
            {
                int quality;
                NBErrors.RequireNoErr(NBBiometricsTemplateGetQuality(_data, new UIntPtr((ulong)_data.Length), out quality));
                GC.KeepAlive(_data);
                return quality;
            }
        }

        /// <summary>
        /// <para>Gets the content of the the template</para>
        /// </summary>
        public byte[] Data
        {
            get
            {
                // Returns the internal array itself, so a caller who writes into it changes what
                // the native queries above see.
                return _data;
            }
        }

        #endregion

        #region Events
        #endregion

        /// <summary>
        /// <para>Returns a <see cref="String"/> that represents this instance.</para>
        /// </summary>
        /// <returns>A <see cref="String"/> that represents this instance.</returns>
        public override string ToString()
        {
            var output = string.Format("Template type: {0}, Position: {1}, Quality: {2}",
                Type,
                Position,
                Quality);
            return output;
        }
    }
}
