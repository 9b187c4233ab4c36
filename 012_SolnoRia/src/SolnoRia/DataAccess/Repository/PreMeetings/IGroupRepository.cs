/*
 * Contract with one operation that removes a delegate from a group, both given by id.
 */
namespace SolnoRia.DataAccess.Repository.PreMeetings
{
    public interface IGroupRepository
    {
        void RemoveDelegate(int groupId, int delegateId);
    }
}
