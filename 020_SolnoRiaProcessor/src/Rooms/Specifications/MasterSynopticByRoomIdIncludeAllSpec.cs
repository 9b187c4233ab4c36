using System.Linq.Expressions;
using SolnoRia.DataAccess;
using SolnoRia.DataAccess.Infrastructure;

namespace SolnoRia.Processor.Rooms.Specifications
{
    /// <summary>
    /// Gets the master synoptic by room id including all sub-entities
    /// </summary>
    public class MasterSynopticByRoomIdIncludeAllSpec : Specification<RoomSynoptic>
    {
        /// <summary>
        /// Only the synoptic flagged as master matches, not every synoptic of the room.
        /// </summary>
        public MasterSynopticByRoomIdIncludeAllSpec(int roomId)
            : base(synoptic => synoptic.RoomId == roomId && synoptic.IsMasterSynoptic)
        {
            // A dotted path loads the room nodes and, through them, each linked room node in the
            // same query.
            AddInclude("RoomNodes.RoomNode");
        }
    }
}
