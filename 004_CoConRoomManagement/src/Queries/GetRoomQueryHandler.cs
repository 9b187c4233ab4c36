/*
 * Resolves the room query against the database context's Rooms set, matching on the requested
 * integer id.
 */
using CoCon.Framework.Database;
using CoCon.Framework.Domain;
using MediatR;
using System.Threading;
using System.Threading.Tasks;

namespace CoCon.RoomManagement.Queries
{
    public class GetRoomQueryHandler: IRequestHandler<GetRoomQuery, Room>
    {
        private readonly CoConDbContext _dbContext;

        public GetRoomQueryHandler(CoConDbContext dbContext)
        {
            _dbContext = dbContext;
        }

        public async Task<Room> Handle(GetRoomQuery request, CancellationToken cancellationToken)
        {
            // The predicate compares ids directly; the handler adds no handling of its own for a
            // missing room.
            return await _dbContext.Rooms.FindAsync(x => x.Id == request.Id);
        }
    }
}
