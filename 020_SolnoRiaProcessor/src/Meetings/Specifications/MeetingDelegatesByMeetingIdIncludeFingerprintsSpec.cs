/*
 * Selects the meeting users of one meeting and loads each user with its fingerprints, which
 * SendOfFixedSeatingMeeting reads to build the fingerprint payload.
 */
using SolnoRia.DataAccess;
using SolnoRia.DataAccess.Infrastructure;

namespace SolnoRia.Processor.Meetings.Specifications
{
    public class MeetingDelegatesByMeetingIdIncludeFingerprintsSpec
        : Specification<MeetingUser>
    {
        public MeetingDelegatesByMeetingIdIncludeFingerprintsSpec(int meetingId)
            : base(md => md.MeetingId == meetingId)
        {
            AddInclude(md => md.User);
            AddInclude("User.Fingerprints");
        }
    }
}
