using System;

namespace CoConServiceApiClient.Model
{
    /// <summary>
    /// The room service's NodeAdded (004_CoConRoomManagement).
    /// </summary>
    public class NodeAdded
    {
        public DateTime? TimeStamp { get; set; }

        public string RoomId { get; set; }

        public object Node { get; set; }
    }
}
