/*
 * Meeting room id and state, with start and end times that may be null depending on the state.
 */
using System;

namespace CoCon.Meeting.Models
{
    public class MeetingStateInfo
    {
        public string MeetingRoomId { get; set; }

        public MeetingState State { get; set; }
        
        public DateTime? StartTime { get; set; }

        public DateTime? EndTime { get; set; }
    }
}
