namespace QuasaVo.Biometrics
{
    /// <summary>
    /// <para>Provides result of NBBiometricsContext.Identify.</para>
    /// </summary>
    public sealed class NBBiometricsIdentifyResult
    {
        #region Properties

        /// <summary>
        /// <para>Gets the status of Identify.</para>
        /// </summary>
        public NBBiometricsStatus Status
        {
            get;
            private set;
        }

        /// <summary>
        /// <para>If a match or partial matches occurs, this is the id of the matched template.</para>
        /// </summary>
        public object TemplateId
        {
            get;
            private set;
        }

        /// <summary>
        /// <para>If a match or partial matches occurs, this is the score.</para>
        /// </summary>
        public int Score
        {
            get;
            private set;
        }
        #endregion

        #region Constructors

        /// <summary>
        /// TemplateId is the caller's own key object, resolved from the integer id the iterator
        /// handed to native code.
        /// </summary>
        internal NBBiometricsIdentifyResult(NBBiometricsStatus status, object templateId, int score)
        {
            this.Status = status;

            this.TemplateId = templateId;

            this.Score = score;
        }

        /// <summary>
        /// Only the score is taken from the native details record.
        /// </summary>
        internal NBBiometricsIdentifyResult(NBBiometricsStatus status, object templateId, NBBiometricsContext.NBBiometricsIdentifyResultDetailsData identifyResultData)
            : this(status, templateId, identifyResultData.iScore)
        {
        }

        #endregion
        /// <summary>
        /// <para>Returns a <see cref="string"/> that represents this instance.</para>
        /// </summary>
        /// <returns>A <see cref="string"/> that represents this instance.</returns>
        public override string ToString()
        {
            // TemplateId is formatted with its own ToString and prints empty when null.
            var output = string.Format("Status: {0}, Template id: {1}, Score: {2}",
                Status,
                TemplateId,
                Score);
            return output;
        }
    }

}
