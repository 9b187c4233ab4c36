/*
 * Query specification for the group with the given id that also eager-loads the users the group
 * contains.
 */
using SolnoRia.DataAccess;
using SolnoRia.DataAccess.Infrastructure;

namespace SolnoRia.Processor.PreMeetings.Groups.Specifications
{
    public class GroupByIdIncludeDelegatesSpec : Specification<Group>
    {
        public GroupByIdIncludeDelegatesSpec(int id) : base(g => g.Id == id)
        {
            AddInclude(g => g.Users);
        }
    }
}
