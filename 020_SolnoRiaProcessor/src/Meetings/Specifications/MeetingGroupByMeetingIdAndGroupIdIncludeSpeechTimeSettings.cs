/*
 * Selects the meeting group linking one meeting to one group, matching through the Meeting and
 * Group navigation ids. The meeting, group and speech-time settings are loaded with it.
 */
using SolnoRia.DataAccess;
using SolnoRia.DataAccess.Infrastructure;

namespace SolnoRia.Processor.Meetings.Specifications
{
    public class MeetingGroupByMeetingIdAndGroupIdIncludeSpeechTimeSettings : Specification<MeetingGroup>
    {
        public MeetingGroupByMeetingIdAndGroupIdIncludeSpeechTimeSettings(int meetingId, int groupId) : base(x => x.Meeting.Id == meetingId && x.Group.Id == groupId)
        {
            AddInclude(mg => mg.Meeting);
            AddInclude(mg => mg.Group);
            AddInclude(mg => mg.GroupSpeechTimeSettings);
        }
    }
}
