/*
 * Reports one tick of a voting session's timer: only the elapsed count for the session, without
 * its limit settings.
 */
using System;

namespace CoConServiceApiClient.Model
{
    /// <summary>
    /// The room service's VotingSessionTimerTicked (033_CoConVoting).
    /// </summary>
    public class VotingSessionTimerTicked
    {
        public DateTime? TimeStamp { get; set; }

        public string MeetingId { get; set; }

        public string VotingSessionId { get; set; }

        public int? ElapsedTimeInSeconds { get; set; }
    }
}
