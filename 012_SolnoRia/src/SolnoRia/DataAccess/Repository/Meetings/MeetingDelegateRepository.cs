/*
 * Repository for MeetingUser entities that adds nothing beyond RepositoryBase's
 * specification-based Fetch and Query.
 */
using SolnoRia.DataAccess.Infrastructure;
namespace SolnoRia.DataAccess.Repository.Meetings
{
    public class MeetingDelegateRepository : RepositoryBase<MeetingUser>, IMeetingDelegateRepository
    {
        public MeetingDelegateRepository(IDatabaseUnitOfWork unitOfWork)
            : base(unitOfWork)
        {
        }        
    }
}
