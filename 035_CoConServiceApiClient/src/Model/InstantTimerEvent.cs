using System;

namespace CoConServiceApiClient.Model
{
    /// <summary>
    /// The room service's InstantTimerEvent (016_CoConMeeting).
    /// </summary>
    public class InstantTimerEvent
    {
        public DateTime? TimeStamp { get; set; }

        public bool? IsInstantStatus { get; set; }

        public int? MeetingId { get; set; }
    }
}
