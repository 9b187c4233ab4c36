/*
 * MediatR request that yields a bool. Room is set once in the constructor because its setter is
 * private.
 */
using MediatR;
using CoCon.Framework.Domain;

namespace CoCon.RoomManagement.Commands
{
    public class UpdateRoomCommand : IRequest<bool>
    {
        public Room Room { get; private set; }

        public UpdateRoomCommand(Room room)
        {
            Room = room;
        }
    }
}
