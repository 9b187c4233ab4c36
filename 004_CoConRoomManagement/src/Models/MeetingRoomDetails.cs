/*
 * Full description of one meeting room: identity, addresses, room number, its node, seat and booth
 * lists, and the current meeting id. Layout and synoptic references are kept as string ids, and
 * MeetingRoomInfo holds counts in place of these lists.
 */
using System.Collections.Generic;

namespace CoCon.RoomManagement.Models
{
    public class MeetingRoomDetails
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string IpAddress { get; set; }
        public string MacAddress { get; set; }
        public int RoomNumber { get; set; }

        public string DefaultNameplateLayoutId { get; set; }
        public string DefaultMeetingNameplateLayoutId { get; set; }

        public string DefaultRoomSynopticId { get; set; }

        public List<Node> Nodes { get; set; }
        public List<Seat> Seats { get; set; }
        public List<Booth> Booths { get; set; }
        public string CurrentMeetingId { get; set; }

    }
}
