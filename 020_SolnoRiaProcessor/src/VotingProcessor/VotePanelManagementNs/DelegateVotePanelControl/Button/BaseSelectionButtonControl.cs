/*
 * Holds the vote indication mode and the individual-results setting for subclasses to read; both
 * are set once in the constructor and are readonly after that.
 */
namespace SolnoRia.Processor.VotingProcessor.VotePanelManagementNs.DelegateVotePanelControl.Button
{
    public class BaseSelectionButtonControl
    {
        protected readonly VotingIndication VotingIndication;
        protected readonly SeeVotingIndividualResults SeeVotingIndividualResults;

        public BaseSelectionButtonControl(VotingIndication votingIndication, SeeVotingIndividualResults seeVotingIndividualResults)
        {
            this.VotingIndication = votingIndication;
            this.SeeVotingIndividualResults = seeVotingIndividualResults;
        }
    }
}
