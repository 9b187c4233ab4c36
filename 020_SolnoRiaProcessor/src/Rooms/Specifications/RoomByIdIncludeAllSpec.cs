/*
 * Builds a query specification for rooms whose Id equals the given id. It also requests that their
 * units, synoptics, custom buttons, custom labels and default nameplate are loaded in the same
 * query.
 */
using System.Linq.Expressions;
using SolnoRia.DataAccess;
using SolnoRia.DataAccess.Infrastructure;

namespace SolnoRia.Processor.Rooms.Specifications
{
    /// <summary>
    /// Gets a room by id including all sub-entities
    /// </summary>
    public class RoomByIdIncludeAllSpec : Specification<Room>
    {
        public RoomByIdIncludeAllSpec(int id) : base(room => room.Id == id)
        {
            AddInclude(room => room.Units);
            AddInclude(room => room.RoomSynoptics);
            AddInclude(room => room.CustomButtons);
            AddInclude(room => room.CustomLabels);
            AddInclude(room => room.DefaultNameplate);
        }
    }
}
