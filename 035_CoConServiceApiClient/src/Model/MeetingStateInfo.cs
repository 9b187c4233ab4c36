using System;

namespace CoConServiceApiClient.Model
{
    /// <summary>
    /// The room service's MeetingStateInfo (016_CoConMeeting).
    /// </summary>
    public class MeetingStateInfo
    {
        /// <summary>
        /// The service's MeetingState.
        /// </summary>
        public enum StateEnum
        {
            Scheduled,
            Prepared,
            Running,
            Paused,
            Ended
        }

        public string MeetingRoomId { get; set; }

        public StateEnum? State { get; set; }

        public DateTime? StartTime { get; set; }

        public DateTime? EndTime { get; set; }
    }
}
