using SolnoRia.DataAccess.Infrastructure;

namespace SolnoRia.DataAccess.Repository.Meetings
{
    /// <summary>
    /// Meeting groups by specification.
    /// </summary>
    public interface IMeetingGroupRepository : IRepository<MeetingGroup>
    {
    }
}
