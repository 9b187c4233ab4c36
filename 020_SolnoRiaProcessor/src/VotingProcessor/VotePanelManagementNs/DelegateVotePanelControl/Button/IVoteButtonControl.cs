/*
 * Handles vote button presses keyed by meeting delegate id: CanProcessEvent reports whether a
 * press can be handled, HandleButtons returns button numbers, and CanVoteCorrection is exposed.
 */
namespace SolnoRia.Processor.VotingProcessor.VotePanelManagementNs.DelegateVotePanelControl.Button
{
    public interface IVoteButtonControl
    {
        int[] HandleButtons(
            int meetingDelegateId,
            int buttonNumber,
            System.Collections.Generic.ICollection<int> optionBtns
        );


        bool CanProcessEvent(int meetingDelegateId, int buttonNumber);


        bool CanVoteCorrection { get; }
    }
}
