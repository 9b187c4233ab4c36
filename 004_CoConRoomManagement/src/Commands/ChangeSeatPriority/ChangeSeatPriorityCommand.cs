/*
 * Carries a seat id and the priority to give that seat. The handler sends the priority as its enum
 * member name in lower case.
 */
using MediatR;
using CoCon.RoomManagement.Models;

namespace CoCon.RoomManagement.Commands.ChangeSeatPriority
{
    public class ChangeSeatPriorityCommand : IRequest
    {
        public int SeatId { get; set; }
        public SeatPriority Priority { get; set; }
        public ChangeSeatPriorityCommand(int seatId, SeatPriority priority)
        {
            SeatId = seatId;
            Priority = priority;
        }
    }
}
