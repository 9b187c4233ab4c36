namespace QuasaVo.Biometrics
{
    using global::System;

    /// <summary>
    /// <para>Provides result of NBBiometricsContext.Extract.</para>
    /// </summary>
    public sealed class NBBiometricsExtractResult
    {
        #region Properties

        /// <summary>
        /// <para>Gets the status of Extract.</para>
        /// </summary>
        public NBBiometricsStatus Status
        {
            get;
            private set;
        }

        /// <summary>
        /// <para>Gets the template extracted from the image.</para>
        /// </summary>
        public NBBiometricsTemplate Template
        {
            get;
            private set;
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Template is stored as given; the status shows whether extraction produced one.
        /// </summary>
        internal NBBiometricsExtractResult(NBBiometricsStatus status, NBBiometricsTemplate template)
        {
            this.Status = status;

            this.Template = template;
        }

        #endregion

        /// <summary>
        /// <para>Returns a <see cref="String"/> that represents this instance.</para>
        /// </summary>
        /// <returns>A <see cref="String"/> that represents this instance.</returns>
        public override string ToString()
        {
            // Only the status is printed, so ToString never calls into the native library through
            // the template.
            var output = string.Format("Status: {0}",
                Status);
            return output;
        }
    }

}
