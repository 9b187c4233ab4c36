/*
 * Concrete vote-button record for one unit; all selection behaviour comes from
 * VoteButtonEventBase.
 */
namespace SolnoRia.Processor.VotingProcessor.Model
{
	public class UnitVoteButtonEvent : VoteButtonEventBase
	{
		public UnitVoteButtonEvent(int systemUnitId, int nrOfMultipleSelection) : base(systemUnitId, nrOfMultipleSelection)
		{ }
	}
}
