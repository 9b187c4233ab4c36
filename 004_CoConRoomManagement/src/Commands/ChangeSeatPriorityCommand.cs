/*
 * MediatR request giving one seat a new priority, which the handler sends on as a lowercase role
 * name.
 */
using CoCon.RoomManagement.Models;
using MediatR;

namespace CoCon.RoomManagement.Commands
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
