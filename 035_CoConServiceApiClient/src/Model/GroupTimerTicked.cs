/*
 * Carries one tick of a group's timer with the same twelve properties, names and types as
 * GroupTimerStateChanged.
 */
using System;

namespace CoConServiceApiClient.Model
{
    /// <summary>
    /// The room service's GroupTimerTicked (016_CoConMeeting).
    /// </summary>
    public class GroupTimerTicked
    {
        /// <summary>
        /// Unlike the meeting, agenda-item, seat and voting-session tick types, which carry only
        /// the elapsed count, this tick repeats the full timer settings.
        /// </summary>
        public DateTime? TimeStamp { get; set; }

        public string MeetingId { get; set; }

        public string GroupId { get; set; }

        public int? ElapsedTimeInSeconds { get; set; }

        public bool? IsRunning { get; set; }

        public bool? IsEnabled { get; set; }

        public int? TotalTime { get; set; }

        public bool? CountDown { get; set; }

        public bool? CanExceed { get; set; }

        public int? WarningTime { get; set; }

        public bool? IncludeChairman { get; set; }

        public bool? CountForEverySpeaker { get; set; }
    }
}
