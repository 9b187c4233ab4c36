/*
 * Timer status for a voting session: running flag and speech time.
 */
using System;

namespace CoCon.Voting.Models
{
    public class VotingSessionTimerState
    {
        public string VotingSessionId { get; set; }
        public bool IsRunning { get; set; }
        public TimeSpan SpeechTime { get; set; }
    }
}
