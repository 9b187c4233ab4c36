/*
 * MediatR notification carrying a room id, a seat number and that seat's microphone state text,
 * all set by the constructor.
 */
using MediatR;

namespace CoCon.Discussion.Domain.Events
{

    public class AudioInputStateChanged : INotification
    {
        public string RoomId { get; set; }
        public int SeatId { get; set; }
        public string State { get; set; }

        public AudioInputStateChanged(string roomId,
            int seatId,
            string state)
        {
            this.RoomId = roomId;
            this.SeatId = seatId;
            this.State = state;
        }
    }
}
