using System;

namespace CoConServiceApiClient.Model
{
    /// <summary>
    /// The room service's QuorumVotingSession (033_CoConVoting).
    /// </summary>
    public class QuorumVotingSession
    {
        public DateTime? TimeStamp { get; set; }

        public string VotingSessionId { get; set; }
    }
}
