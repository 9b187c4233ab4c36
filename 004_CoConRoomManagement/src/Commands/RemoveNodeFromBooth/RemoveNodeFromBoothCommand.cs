/*
 * Names the node to take out of its booth. The handler sends this id as a seat id.
 */
using MediatR;

namespace CoCon.RoomManagement.Commands.RemoveNodeFromBooth
{
    public class RemoveNodeFromBoothCommand : IRequest
    {
        public int NodeId { get; set; }

        public RemoveNodeFromBoothCommand(int nodeId)
        {
            NodeId = nodeId;
        }
    }
}
