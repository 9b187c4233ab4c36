namespace QuasaVo.Biometrics
{
    using global::System;

    /// <summary>
    /// <para>Provides information about biometrics algorithm.</para>
    /// </summary>
    public sealed class NBBiometricsAlgorithmInfo
    {
        #region Properties

        /// <summary>
        /// <para>Gets the algorithm's id written by algorithm's developer.</para>
        /// </summary>
        public UInt32 Id
        {
            get;
            private set;
        }

        /// <summary>
        /// <para>Gets the algorithm's version.</para>
        /// </summary>
        public Version Version
        {
            get;
            private set;
        }
        #endregion

        #region Constructors
        internal NBBiometricsAlgorithmInfo(UInt32 id, Version version)
        {
            this.Id = id;

            this.Version = version;
        }

        /// <summary>
        /// Builds the info from the native struct, converting its version data to a System.Version.
        /// </summary>
        internal NBBiometricsAlgorithmInfo(NBBiometricsContext.NBBiometricsAlgorithmInfoData data)
            : this(data.uiId, data.sVersion.ToVersion())
        {
        }

        #endregion

        /// <summary>
        /// <para>Returns a <see cref="String"/> that represents this instance.</para>
        /// </summary>
        /// <returns>A <see cref="String"/> that represents this instance.</returns>
        public override string ToString()
        {
            // Id is labelled as the vendor id in the text output.
            var output = string.Format("Vendor id: {0}, Version: {1}",
                Id,
                Version);
            return output;
        }
    }
}
