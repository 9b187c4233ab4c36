using System;

namespace CoConServiceApiClient.Model
{
    /// <summary>
    /// The room service's NodeRemoved (004_CoConRoomManagement).
    /// </summary>
    public class NodeRemoved
    {
        public DateTime? TimeStamp { get; set; }

        public string RoomId { get; set; }

        public int? NodeId { get; set; }
    }
}
