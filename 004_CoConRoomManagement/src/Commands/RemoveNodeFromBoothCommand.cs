/*
 * MediatR request naming the node to take out of its booth; it carries no booth or desk.
 */
using MediatR;

namespace CoCon.RoomManagement.Commands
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
