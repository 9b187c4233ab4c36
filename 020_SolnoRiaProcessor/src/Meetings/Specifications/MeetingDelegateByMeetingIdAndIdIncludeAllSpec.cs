/*
 * Specification for a MeetingUser matched by its own Id within one meeting, unlike the variants
 * that filter on UserId. It requests the seat, user, groups with their Group and individual timer
 * settings, but not group timer settings.
 */
using SolnoRia.DataAccess;
using SolnoRia.DataAccess.Infrastructure;
using System.Linq.Expressions;

namespace SolnoRia.Processor.Meetings.Specifications
{
    public class MeetingDelegateByMeetingIdAndIdIncludeAllSpec : Specification<MeetingUser>
    {
        public MeetingDelegateByMeetingIdAndIdIncludeAllSpec(int meetingId, int meetingUserId)
			: base(md => md.MeetingId == meetingId && md.Id == meetingUserId)
        {
            AddInclude(md => md.Seat);
            AddInclude(md => md.User);
            AddInclude(md => md.MeetingGroups);
            AddInclude(md => md.IndividualSpeechTimeSettings);
            AddInclude("MeetingGroups.Group");
        }
    }
}
