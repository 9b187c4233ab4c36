/*
 * Reports a seat's new priority in a room. SeatId is an int, and Priority is a plain string rather
 * than an enum.
 */
using System;

namespace CoConServiceApiClient.Model
{
    /// <summary>
    /// The room service's SeatPriorityChanged (004_CoConRoomManagement).
    /// </summary>
    public class SeatPriorityChanged
    {
        public DateTime? TimeStamp { get; set; }

        public string RoomId { get; set; }

        public int? SeatId { get; set; }

        public string Priority { get; set; }
    }
}
