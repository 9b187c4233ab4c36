/*
 * Meeting id with a running flag and a timer value.
 */
using System;

namespace CoCon.Meeting.Models
{
    public class MeetingTimerState
    {
        public string MeetingId { get; set; }

        public bool IsRunning { get; set; }

        public TimeSpan Time { get; set; }
    }
}
