using System;

namespace CoConServiceApiClient.Model
{
    /// <summary>
    /// The room service's VotingParticipantVoteCast (033_CoConVoting).
    /// </summary>
    public class VotingParticipantVoteCast
    {
        public DateTime? TimeStamp { get; set; }

        public string VotingSessionId { get; set; }
    }
}
