/*
 * Produces LED blink settings for vote buttons as dictionaries from int to ServerShared.LedBlink.
 * HandleLeds answers one press by a system unit, and RetrieveLeds answers an array of button
 * numbers; both are given the option buttons.
 */
namespace SolnoRia.Processor.VotingProcessor.VotePanelManagementNs.VotePanelControl.Led
{
    public interface IVoteLedControl
    {
        System.Collections.Generic.Dictionary<int, ServerShared.LedBlink> HandleLeds(
            int systemUnitId,
            int buttonNumber,
            System.Collections.Generic.ICollection<int> optionBtns
        );


        System.Collections.Generic.Dictionary<int, ServerShared.LedBlink> RetrieveLeds(int[] buttonNumbers, System.Collections.Generic.ICollection<int> optionBtns);
    }
}
