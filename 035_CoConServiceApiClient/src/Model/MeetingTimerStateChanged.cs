/*
 * Reports the meeting-wide timer's state: only the running and enabled flags and the elapsed
 * count, with none of the limit settings that the delegate, group and seat timer events carry.
 */
using System;

namespace CoConServiceApiClient.Model
{
    /// <summary>
    /// The room service's MeetingTimerStateChanged (016_CoConMeeting).
    /// </summary>
    public class MeetingTimerStateChanged
    {
        public DateTime? TimeStamp { get; set; }

        public string MeetingId { get; set; }

        public bool? IsRunning { get; set; }

        public int? ElapsedTimeInSeconds { get; set; }

        public bool? IsEnabled { get; set; }
    }
}
