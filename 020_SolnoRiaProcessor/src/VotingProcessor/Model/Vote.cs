/*
 * Carries one cast vote: the unit, the button pressed, and optional delegate ids. Only
 * VoteForMeetingDelegateId can be changed after construction.
 */
namespace SolnoRia.Processor.VotingProcessor.Model
{
	public class Vote
	{
		public int SystemUnitId { get; private set; }
		public int VoteButton { get; private set; }
		public int? MeetingDelegateId { get; private set; }
		public int? VoteForMeetingDelegateId { get; set; }

		public Vote(int systemUnitId, int voteButton, int? meetingDelegateId, int? voteForMeetingDelegateId)
		{
			SystemUnitId = systemUnitId;
			VoteButton = voteButton;			
			MeetingDelegateId = meetingDelegateId;
			VoteForMeetingDelegateId = voteForMeetingDelegateId;
		}
	}
}
