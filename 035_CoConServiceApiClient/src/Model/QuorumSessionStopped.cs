using System;

namespace CoConServiceApiClient.Model
{
    /// <summary>
    /// The room service's QuorumSessionStopped (033_CoConVoting).
    /// </summary>
    public class QuorumSessionStopped
    {
        public DateTime? TimeStamp { get; set; }

        public string VotingSessionId { get; set; }

        public bool? IsReached { get; set; }
    }
}
