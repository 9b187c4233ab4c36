using System.Linq;
using SolnoRia.DataAccess;
using SolnoRia.DataAccess.Infrastructure;

namespace SolnoRia.Processor.Meetings.Specifications
{
    /// <summary>
    /// The meetings held in a room.
    /// </summary>
    public class MeetingsByRoomIdSpec : Specification<Meeting>
    {
        public MeetingsByRoomIdSpec(int roomId) : base(meeting => meeting.MeetingRooms.Any(r => r.RoomId == roomId))
        {
        }
    }
}
