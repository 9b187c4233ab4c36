/*
 * Request naming the meeting and the title for a voting session.
 */
namespace CoCon.Voting.Models
{
    public class ScheduleVotingSessionRequest
    {
        public string MeetingId { get; set; }
        public string Title { get; set; }
    }
}
