/*
 * Specification for one meeting's MeetingUser whose UserId equals delegateId, with only the
 * related User requested; it uses the same filter as the include-all variant.
 */
using SolnoRia.DataAccess;
using SolnoRia.DataAccess.Infrastructure;
using System.Linq.Expressions;

namespace SolnoRia.Processor.Meetings.Specifications
{
    public class MeetingDelegateByMeetingIdAndDelegateIdIncludeUserSpec : Specification<MeetingUser>
    {
        public MeetingDelegateByMeetingIdAndDelegateIdIncludeUserSpec(int meetingId, int delegateId)
			: base(md => md.MeetingId == meetingId && md.UserId == delegateId)
        {
            AddInclude(md => md.User);
        }
    }
}
