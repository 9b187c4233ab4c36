/*
 * Specification for the MeetingUser of one meeting whose UserId equals delegateId, so delegateId
 * is a user key. It requests the seat, user, individual timer settings and group memberships, with
 * each membership's Group and group timer settings.
 */
using SolnoRia.DataAccess;
using SolnoRia.DataAccess.Infrastructure;
using System.Linq.Expressions;

namespace SolnoRia.Processor.Meetings.Specifications
{
    public class MeetingDelegateByMeetingIdAndDelegateIdIncludeAllSpec : Specification<MeetingUser>
    {
        public MeetingDelegateByMeetingIdAndDelegateIdIncludeAllSpec(int meetingId, int delegateId)
			: base(md => md.MeetingId == meetingId && md.UserId == delegateId)
        {
            AddInclude(md => md.Seat);
            AddInclude(md => md.User);
            AddInclude(md => md.MeetingGroups);
            AddInclude(md => md.IndividualSpeechTimeSettings);
            AddInclude("MeetingGroups.Group");
            AddInclude("MeetingGroups.GroupSpeechTimeSettings");
        }
    }
}
