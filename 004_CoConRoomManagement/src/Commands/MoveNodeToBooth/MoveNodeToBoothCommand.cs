/*
 * Names a node and the booth and desk it should be placed at. The handler sends the node id as the
 * seat id.
 */
using MediatR;

namespace CoCon.RoomManagement.Commands.MoveNodeToBooth
{
    public class MoveNodeToBoothCommand : IRequest
    {
        public int NodeId { get; set; }
        public int Booth { get; set;}
        public int Desk { get; set;}

        public MoveNodeToBoothCommand(int nodeId, int booth, int desk)
        {
            NodeId = nodeId;
            Booth = booth;
            Desk = desk;
        }
    }
}
