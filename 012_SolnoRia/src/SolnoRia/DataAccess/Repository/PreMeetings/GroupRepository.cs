/*
 * Exposes the shared repository base over Group entities through the group repository interface,
 * using the unit of work passed in.
 */
using SolnoRia.DataAccess.Infrastructure;

namespace SolnoRia.DataAccess.Repository.PreMeetings
{
    public class GroupRepository : RepositoryBase<Group>, IGroupRepository
    {
        public GroupRepository(IDatabaseUnitOfWork unitOfWork) : base(unitOfWork)
        {
        }

        public void RemoveDelegate(int groupId, int delegateId)
        {
        }
    }
}
