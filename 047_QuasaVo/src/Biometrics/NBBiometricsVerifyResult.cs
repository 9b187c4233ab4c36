namespace QuasaVo.Biometrics
{
    /// <summary>
    /// <para>Provides result of NBBiometricsContext.Verify.</para>
    /// </summary>
    public sealed class NBBiometricsVerifyResult
    {
        #region Properties

        /// <summary>
        /// <para>Gets the status of Verify.</para>
        /// </summary>
        public NBBiometricsStatus Status
        {
            get;
            private set;
        }

        /// <summary>
        /// <para>Gets the score.</para>
        /// </summary>
        public int Score
        {
            get;
            private set;
        }
        #endregion

        #region Constructors

        internal NBBiometricsVerifyResult(NBBiometricsStatus valueStatus, int valueScore)
        {
            this.Status = valueStatus;

            this.Score = valueScore;
        }

        /// <summary>
        /// Takes only the score from the native details record.
        /// </summary>
        internal NBBiometricsVerifyResult(NBBiometricsStatus status, NBBiometricsContext.NBBiometricsVerifyResultDetailsData verifyResultData)
            : this(status, verifyResultData.iScore)
        {
        }

        #endregion

        /// <summary>
        /// <para>Returns a <see cref="string"/> that represents this instance.</para>
        /// </summary>
        /// <returns>A <see cref="string"/> that represents this instance.</returns>
        public override string ToString()
        {
            // Score is printed even when the status is not a match.
            var output = string.Format("Status: {0}, Score: {1}",
                Status,
                Score);
            return output;
        }
    }

}
