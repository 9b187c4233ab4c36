/*
 * Specification for every MeetingUser of one meeting whose UserId appears in delegateIds, with
 * seat, user, groups, each group's Group and individual timer settings requested. The lambda
 * captures the sequence, so it is read when the query runs, and an empty sequence matches no rows.
 */
using SolnoRia.DataAccess;
using SolnoRia.DataAccess.Infrastructure;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace SolnoRia.Processor.Meetings.Specifications
{
    public class MeetingDelegatesByMeetingIdAndDelegateIdsIncludeAllSpec : Specification<MeetingUser>
    {
        public MeetingDelegatesByMeetingIdAndDelegateIdsIncludeAllSpec(int meetingId, IEnumerable<int> delegateIds)
            : base(md => md.MeetingId == meetingId && delegateIds.Contains(md.UserId))
        {
            AddInclude(md => md.Seat);
            AddInclude(md => md.User);
            AddInclude(md => md.MeetingGroups);
            AddInclude(md => md.IndividualSpeechTimeSettings);
            AddInclude("MeetingGroups.Group");
        }
    }
}
