/*
 * Summary of a room: identity, IP address, room number and current meeting id, with node, seat and
 * booth counts instead of lists.
 */
namespace CoCon.RoomManagement.Models
{
    public class MeetingRoomInfo
    {
       public string Id { get; set; }
       public string Name { get; set; }
       public string IpAddress { get; set; }
       public int RoomNumber { get; set; }
       public int NumberOfNodes { get; set; }
       public int NumberOfSeats { get; set; }
       public int NumberOfBooths { get; set; }
       public string CurrentMeetingId { get; set; }
    }
}
