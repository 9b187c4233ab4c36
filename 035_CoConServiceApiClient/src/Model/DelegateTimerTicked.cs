/*
 * Carries one tick of a delegate's timer with the same ten properties, names and types as
 * DelegateTimerStateChanged, so the two carry identical values.
 */
using System;

namespace CoConServiceApiClient.Model
{
    /// <summary>
    /// The room service's DelegateTimerTicked (016_CoConMeeting).
    /// </summary>
    public class DelegateTimerTicked
    {
        /// <summary>
        /// The ids are strings here, while DelegateNameplateGenerated carries its MeetingId as an
        /// int.
        /// </summary>
        public DateTime? TimeStamp { get; set; }

        public string MeetingId { get; set; }

        public string DelegateId { get; set; }

        public int? ElapsedTimeInSeconds { get; set; }

        public int? TotalTime { get; set; }

        public bool? CountDown { get; set; }

        public bool? CanExceed { get; set; }

        public bool? IsRunning { get; set; }

        public bool? IsEnabled { get; set; }

        public int? WarningTime { get; set; }
    }
}
