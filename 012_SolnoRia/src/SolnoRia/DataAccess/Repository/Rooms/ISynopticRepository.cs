using SolnoRia.DataAccess.Infrastructure;

namespace SolnoRia.DataAccess.Repository.Rooms
{
    /// <summary>
    /// Seats found through the room's master synoptic.
    /// </summary>
    public interface ISynopticRepository : IRepository<RoomSynoptic>
    {
        Seat FetchSeat(int roomId, int seatNumber);
    }
}
