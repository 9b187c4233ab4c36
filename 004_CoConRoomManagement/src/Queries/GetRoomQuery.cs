/*
 * Request for a room by its integer id, which is fixed at construction.
 */
using CoCon.Framework.Domain;
using MediatR;

namespace CoCon.RoomManagement.Queries
{
    public class GetRoomQuery : IRequest<Room>
    {
        public int Id { get; private set; }

        public GetRoomQuery(int id)
        {
            Id = id;
        }
    }
}
