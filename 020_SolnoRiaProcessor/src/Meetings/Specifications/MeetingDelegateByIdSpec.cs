/*
 * Specification matching a MeetingUser by its own Id, which is the meeting user key and not a user
 * id; no includes.
 */
using SolnoRia.DataAccess;
using SolnoRia.DataAccess.Infrastructure;
using System.Linq.Expressions;

namespace SolnoRia.Processor.Meetings.Specifications
{
    public class MeetingDelegateByIdSpec : Specification<MeetingUser>
    {
        public MeetingDelegateByIdSpec(int id)
            : base(meetingDelegate => meetingDelegate.Id == id)
        {
        }
    }
}
