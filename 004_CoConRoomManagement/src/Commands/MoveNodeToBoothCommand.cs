/*
 * MediatR request to place a node at a given booth and desk; the handler sends NodeId as the seat
 * id.
 */
using MediatR;

namespace CoCon.RoomManagement.Commands
{
    public class MoveNodeToBoothCommand : IRequest
    {
        public int NodeId { get; set; }
        public int Booth { get; set; }
        public int Desk { get; set; }

        public MoveNodeToBoothCommand(int nodeId, int booth, int desk)
        {
            NodeId = nodeId;
            Booth = booth;
            Desk = desk;
        }
    }
}
