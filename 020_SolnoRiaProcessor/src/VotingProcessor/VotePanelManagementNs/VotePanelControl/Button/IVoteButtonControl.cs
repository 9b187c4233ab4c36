/*
 * Handles vote button presses keyed by system unit id, given the option buttons. HandleButtons
 * answers a single press and RetrieveButtons an array of button numbers, and both return
 * int-to-bool dictionaries.
 */
namespace SolnoRia.Processor.VotingProcessor.VotePanelManagementNs.VotePanelControl.Button
{
    public interface IVoteButtonControl
    {
        System.Collections.Generic.Dictionary<int, bool> HandleButtons(
            int systemUnitId,
            int buttonNumber,
            System.Collections.Generic.ICollection<int> optionBtns
        );


        bool CanProcessEvent(int systemUnitId, int buttonNumber);


        System.Collections.Generic.Dictionary<int, bool> RetrieveButtons(int[] buttonNumbers, System.Collections.Generic.ICollection<int> optionBtns);
    }
}
