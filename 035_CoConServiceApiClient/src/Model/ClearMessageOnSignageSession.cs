using System;

namespace CoConServiceApiClient.Model
{
    /// <summary>
    /// The room service's ClearMessageOnSignageSession (033_CoConVoting).
    /// </summary>
    public class ClearMessageOnSignageSession
    {
        public DateTime? TimeStamp { get; set; }

        public string VotingSessionId { get; set; }
    }
}
