namespace QuasaVo.Biometrics
{
    using global::System;

    /// <summary>
    /// <para>Provides result of NBBiometricsContext.CreateEnrollTemplate.</para>
    /// </summary>
    public sealed class NBBiometricsCreateEnrollTemplateResult
    {
        #region Properties

        /// <summary>
        /// <para>Gets the status of CreateEnrollTemplate.</para>
        /// </summary>
        public NBBiometricsStatus Status
        {
            get;
            private set;
        }

        /// <summary>
        /// <para>Gets the enroll template.</para>
        /// </summary>
        public NBBiometricsTemplate Template
        {
            get;
            private set;
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Template is stored as given; check Status before using it.
        /// </summary>
        internal NBBiometricsCreateEnrollTemplateResult(NBBiometricsStatus valueStatus, NBBiometricsTemplate valueTemplate)
        {
            this.Status = valueStatus;

            this.Template = valueTemplate;
        }

        #endregion

        /// <summary>
        /// <para>Returns a <see cref="String"/> that represents this instance.</para>
        /// </summary>
        /// <returns>A <see cref="String"/> that represents this instance.</returns>
        public override string ToString()
        {
            // Prints only the status, avoiding the native calls that the template's own ToString
            // would make.
            var output = string.Format("Status: {0}",
                Status);
            return output;
        }
    }

}
