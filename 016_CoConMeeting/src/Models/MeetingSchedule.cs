/*
 * Meeting room id with start and end times held as formatted strings.
 */
namespace CoCon.Meeting.Models
{
    public class MeetingSchedule
    {
        public string MeetingRoomId { get; set; }

        public string StartTime { get; set; }

        public string EndTime { get; set; }
    }
}
