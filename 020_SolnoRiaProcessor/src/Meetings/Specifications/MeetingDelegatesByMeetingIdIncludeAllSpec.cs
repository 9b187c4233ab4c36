/*
 * Specification for all MeetingUser rows of one meeting, requesting each row's seat, user, group
 * memberships with their Group, and individual speech time settings; group timer settings are not
 * included.
 */
using SolnoRia.DataAccess;
using SolnoRia.DataAccess.Infrastructure;
using System.Linq.Expressions;

namespace SolnoRia.Processor.Meetings.Specifications
{
    public class MeetingDelegatesByMeetingIdIncludeAllSpec : Specification<MeetingUser>
    {
        public MeetingDelegatesByMeetingIdIncludeAllSpec(int meetingId)
            : base(md => md.MeetingId == meetingId)
        {
            AddInclude(md => md.Seat);
            AddInclude(md => md.User);
            AddInclude(md => md.MeetingGroups);
            AddInclude(md => md.IndividualSpeechTimeSettings);
            AddInclude("MeetingGroups.Group");
        }
    }
}
