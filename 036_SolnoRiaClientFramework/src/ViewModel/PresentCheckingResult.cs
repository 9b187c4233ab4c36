/*
 * Carries the outcome of a presence check as public fields: a pass flag, total and present counts,
 * and a quorum.
 */
namespace SolnoRia.ClientFramework.ViewModel
{
    #region AuthorizationForVoting;
    /// <summary>
    /// Summary description for PresentCheckingResult.
    /// </summary>
    public struct PresentCheckingResult
    {
        public bool isPass;
        public bool isReleative;
        public int totalNum;
        public int presenceNum;
        /// <summary>
        /// The quorum is held as text rather than as a number.
        /// </summary>
        public string quorum;
    }
    #endregion
}
