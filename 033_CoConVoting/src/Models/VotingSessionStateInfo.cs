/*
 * Session state with optional start and end times, null until set.
 */
using System;

namespace CoCon.Voting.Models
{
    public class VotingSessionStateInfo
    {
        public VotingSessionState State { get; set; }
        public DateTime? StartTime { get; set; }
        public DateTime? EndTime { get; set; }        
    }
}
