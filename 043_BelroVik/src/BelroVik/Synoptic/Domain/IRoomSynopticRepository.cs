/*
 * Persistence for domain room synoptics: lookup by id, a queryable set, add, update and delete,
 * plus a master-synoptic update.
 */
using System.Linq;

namespace BelroVik.Synoptic.Domain
{
    public interface IRoomSynopticRepository
    {
        string GetRoomName();

        RoomSynoptic Get(int id);

        IQueryable<RoomSynoptic> Query { get; }

        RoomSynoptic Add(RoomSynoptic roomSynoptic);

        RoomSynoptic Update(RoomSynoptic roomSynoptic);

        void Delete(int id);

        void UpdateMasterSynoptic();
    }
}
