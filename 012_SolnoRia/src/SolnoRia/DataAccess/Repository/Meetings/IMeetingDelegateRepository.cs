using SolnoRia.DataAccess.Infrastructure;

namespace SolnoRia.DataAccess.Repository.Meetings
{
    /// <summary>
    /// Meeting users by specification.
    /// </summary>
    public interface IMeetingDelegateRepository : IRepository<MeetingUser>
    {
    }
}
