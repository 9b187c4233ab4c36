using System;

namespace CoConServiceApiClient.Model
{
    /// <summary>
    /// The room service's VotingSessionStateChanged (033_CoConVoting).
    /// </summary>
    public class VotingSessionStateChanged
    {
        public DateTime? TimeStamp { get; set; }

        public string VotingSessionId { get; set; }

        public string State { get; set; }
    }
}
