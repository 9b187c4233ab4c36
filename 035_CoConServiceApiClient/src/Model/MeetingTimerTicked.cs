using System;

namespace CoConServiceApiClient.Model
{
    /// <summary>
    /// The room service's MeetingTimerTicked (016_CoConMeeting).
    /// </summary>
    public class MeetingTimerTicked
    {
        public DateTime? TimeStamp { get; set; }

        public string MeetingId { get; set; }

        public int? ElapsedTimeInSeconds { get; set; }
    }
}
