/*
 * Ties a vote record to a delegate id that never changes, while ChangeUnit lets its system unit id
 * follow the delegate from seat to seat.
 */
namespace SolnoRia.Processor.VotingProcessor.VotePanelManagementNs.VotePanelControl.Cache
{
    using Model;

    public class DelegateVoteButtonEvent : VoteButtonEventBase
    {
        public readonly int DelegateId;

        public DelegateVoteButtonEvent(int delegateId, int systemUnitId, int nrOfMultipleSelection)
            : base(systemUnitId, nrOfMultipleSelection) 
        {
            this.DelegateId = delegateId;
        }

        public void ChangeUnit(int systemUnitId)
        {
            this.SystemUnitId = systemUnitId;
        }
    }
}
