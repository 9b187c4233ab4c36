/*
 * Reports one tick of an agenda item's timer: only the elapsed count for the item found by
 * MeetingId and SequenceNumber, without its settings.
 */
using System;

namespace CoConServiceApiClient.Model
{
    /// <summary>
    /// The room service's MeetingAgendaItemTimerTicked (016_CoConMeeting).
    /// </summary>
    public class MeetingAgendaItemTimerTicked
    {
        public DateTime? TimeStamp { get; set; }

        public string MeetingId { get; set; }

        public string SequenceNumber { get; set; }

        public int? ElapsedTimeInSeconds { get; set; }
    }
}
