/*
 * Repository for MeetingGroup entities that adds nothing beyond RepositoryBase's
 * specification-based Fetch and Query.
 */
using SolnoRia.DataAccess.Infrastructure;
namespace SolnoRia.DataAccess.Repository.Meetings
{
    public class MeetingGroupRepository : RepositoryBase<MeetingGroup>, IMeetingGroupRepository
    {
        public MeetingGroupRepository(IDatabaseUnitOfWork unitOfWork)
            : base(unitOfWork)
        {
        }
    }
}
