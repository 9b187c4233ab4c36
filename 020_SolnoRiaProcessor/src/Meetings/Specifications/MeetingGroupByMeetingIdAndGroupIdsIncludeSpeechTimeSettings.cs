/*
 * Selects a meeting's groups whose GroupId is in the given list, loading meeting, group and
 * speech-time settings. An empty list matches nothing, and duplicate ids change nothing.
 */
using System.Collections.Generic;
using System.Linq;
using SolnoRia.DataAccess;
using SolnoRia.DataAccess.Infrastructure;

namespace SolnoRia.Processor.Meetings.Specifications
{
    public class MeetingGroupByMeetingIdAndGroupIdsIncludeSpeechTimeSettings : Specification<MeetingGroup>
    {
        public MeetingGroupByMeetingIdAndGroupIdsIncludeSpeechTimeSettings(int meetingId, IEnumerable<int> groupIds) : base(x => x.Meeting.Id == meetingId && groupIds.Contains(x.GroupId))
        {
            AddInclude(mg => mg.Meeting);
            AddInclude(mg => mg.Group);
            AddInclude(mg => mg.GroupSpeechTimeSettings);
        }
    }
}
