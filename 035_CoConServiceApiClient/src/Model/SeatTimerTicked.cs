/*
 * Reports one tick of a seat's timer: the elapsed count for SeatNr in MeetingId, without the limit
 * settings.
 */
using System;

namespace CoConServiceApiClient.Model
{
    /// <summary>
    /// The room service's SeatTimerTicked (016_CoConMeeting).
    /// </summary>
    public class SeatTimerTicked
    {
        public DateTime? TimeStamp { get; set; }

        public string MeetingId { get; set; }

        public string SeatNr { get; set; }

        public int? ElapsedTimeInSeconds { get; set; }
    }
}
