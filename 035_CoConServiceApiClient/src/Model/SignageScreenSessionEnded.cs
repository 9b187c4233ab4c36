/*
 * Reports the end of session SessionId on signage screen ScreenId, with the nullable flag
 * EndedByManager.
 */
using System;

namespace CoConServiceApiClient.Model
{
    /// <summary>
    /// The room service's SignageScreenSessionEnded (024_CoCon).
    /// </summary>
    public class SignageScreenSessionEnded
    {
        public DateTime? TimeStamp { get; set; }

        public string ScreenId { get; set; }

        public string SessionId { get; set; }

        public bool? EndedByManager { get; set; }
    }
}
