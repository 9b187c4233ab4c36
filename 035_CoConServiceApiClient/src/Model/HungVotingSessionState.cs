using System;

namespace CoConServiceApiClient.Model
{
    /// <summary>
    /// The room service's HungVotingSessionState (033_CoConVoting).
    /// </summary>
    public class HungVotingSessionState
    {
        public DateTime? TimeStamp { get; set; }

        public string VotingSessionId { get; set; }

        public bool? State { get; set; }
    }
}
