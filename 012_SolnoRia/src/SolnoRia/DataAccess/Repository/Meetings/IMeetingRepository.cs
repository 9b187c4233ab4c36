/*
 * Meeting repository contract that adds UnseatAll, which unseats users of one meeting from the
 * given seat numbers.
 */
using SolnoRia.DataAccess.Infrastructure;

namespace SolnoRia.DataAccess.Repository.Meetings
{
    public interface IMeetingRepository : IRepository<Meeting>
    {
        void UnseatAll(int meetingId, int[] seatNumbers);
    }
}
