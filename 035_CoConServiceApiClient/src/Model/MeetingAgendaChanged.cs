using System;

namespace CoConServiceApiClient.Model
{
    /// <summary>
    /// The room service's MeetingAgendaChanged (016_CoConMeeting).
    /// </summary>
    public class MeetingAgendaChanged
    {
        public DateTime? TimeStamp { get; set; }

        public string MeetingId { get; set; }
    }
}
