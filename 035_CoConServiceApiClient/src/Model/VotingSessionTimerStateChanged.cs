/*
 * Holds a voting session's timer state, keyed by MeetingId and VotingSessionId; apart from that
 * key, it carries the same timer fields as the delegate and seat timer events.
 */
using System;

namespace CoConServiceApiClient.Model
{
    /// <summary>
    /// The room service's VotingSessionTimerStateChanged (033_CoConVoting).
    /// </summary>
    public class VotingSessionTimerStateChanged
    {
        public DateTime? TimeStamp { get; set; }

        public string MeetingId { get; set; }

        public string VotingSessionId { get; set; }

        public bool? IsRunning { get; set; }

        public bool? IsEnabled { get; set; }

        public int? ElapsedTimeInSeconds { get; set; }

        public int? TotalTime { get; set; }

        public bool? CountDown { get; set; }

        public bool? CanExceed { get; set; }

        public int? WarningTime { get; set; }
    }
}
