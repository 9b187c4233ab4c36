/*
 * Finds a seat by its number within a room's master synoptic layout.
 */
using System.Linq;
using SolnoRia.DataAccess.Infrastructure;

namespace SolnoRia.DataAccess.Repository.Rooms
{
    public class SynopticRepository : RepositoryBase<RoomSynoptic>, ISynopticRepository
    {
        public SynopticRepository(IDatabaseUnitOfWork unitOfWork) : base(unitOfWork) 
        {
        }
        public Seat FetchSeat(int roomId, int seatNumber)
        {
            // Only the synoptic flagged as master is searched. SingleOrDefault throws if a room
            // has more than one master synoptic.
            var roomSynoptic = Context.RoomSynopticSet.SingleOrDefault(r => r.RoomId == roomId && r.IsMasterSynoptic);

            if (roomSynoptic == null)
            {
                return null;
            }
            // Each RoomNodes entry wraps a node. Only nodes of type Seat are kept, and the result
            // is null if no seat has the number.
            return roomSynoptic.RoomNodes.Select(n => n.RoomNode).OfType<Seat>().SingleOrDefault(s => s.Number == seatNumber);
        }
    }
}
