/*
 * Specification matching the single Meeting whose Id equals meetingId, with no related data
 * requested as includes.
 */
using SolnoRia.DataAccess;
using SolnoRia.DataAccess.Infrastructure;
using System.Linq.Expressions;

namespace SolnoRia.Processor.Meetings.Specifications
{
    public class MeetingByIdSpec : Specification<Meeting>
    {
        public MeetingByIdSpec(int meetingId)
            : base(meeting => meeting.Id == meetingId)
        {
        }
    }
}
