/*
 * Selects one meeting group by id and loads its speech-time settings and meeting users with it. An
 * id with no match gives no rows.
 */
using SolnoRia.DataAccess;
using SolnoRia.DataAccess.Infrastructure;

namespace SolnoRia.Processor.Meetings.Specifications
{
    public class MeetingGroupByMeetingGroupIdIncludeAll : Specification<MeetingGroup>
    {
        public MeetingGroupByMeetingGroupIdIncludeAll(int meetingGroupId)
            : base(mg => mg.Id == meetingGroupId)
        {
            AddInclude(mg => mg.GroupSpeechTimeSettings);
            AddInclude(mg => mg.MeetingUsers);
        }
    }
}
