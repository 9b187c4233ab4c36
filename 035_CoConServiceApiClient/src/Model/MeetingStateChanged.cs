using System;

namespace CoConServiceApiClient.Model
{
    /// <summary>
    /// The room service's MeetingStateChanged (016_CoConMeeting).
    /// </summary>
    public class MeetingStateChanged
    {
        public DateTime? TimeStamp { get; set; }

        public string State { get; set; }

        public string MeetingId { get; set; }
    }
}
