using SolnoRia.DataAccess.Infrastructure;

namespace SolnoRia.DataAccess.Repository.Rooms
{
    /// <summary>
    /// Rooms with their custom buttons and labels.
    /// </summary>
    public interface IRoomRepository : IRepository<Room>
    {
        Room Get(int id);
        void Update(Room room);
    }
}
