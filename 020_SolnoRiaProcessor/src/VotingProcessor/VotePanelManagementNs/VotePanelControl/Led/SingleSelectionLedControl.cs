/*
 * Works out option light states for a single-choice vote, either after a press or from a given
 * array of chosen buttons. Result keys are option choices, and the matching button number is the
 * key plus one. The individual-results setting and the indication mode decide whether only the
 * chosen option blinks, every option blinks alike, or the lights are left as they are.
 */
namespace SolnoRia.Processor.VotingProcessor.VotePanelManagementNs.VotePanelControl.Led
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using ServerShared;

    public class SingleSelectionLedControl : IVoteLedControl
    {
        private readonly VotingIndication votingIndication;
        private readonly SeeVotingIndividualResults seeVotingIndividualResults;

        public SingleSelectionLedControl(VotingIndication indication, SeeVotingIndividualResults seeIndividualResults)
        {
            this.votingIndication = indication;
            this.seeVotingIndividualResults = seeIndividualResults;
        }

        public Dictionary<int, LedBlink> HandleLeds(int systemUnitId, int buttonNumber, ICollection<int> optionBtns)
        {
            var result = new Dictionary<int, LedBlink>();
            // When individual results are visible or the indication is the real choice, only the
            // pressed option blinks; e.g. buttonNumber 2 blinks key 1 and turns the rest off.
            if (this.seeVotingIndividualResults == SeeVotingIndividualResults.All || this.votingIndication == VotingIndication.RealChoice)
            {
                foreach (var b in optionBtns)
                {
                    var led = b + 1 == buttonNumber ? LedBlink.Blink : LedBlink.Off;
                    result.Add(b, led);
                }
            }
            else if (this.votingIndication == VotingIndication.Vote)
            {
                foreach (var b in optionBtns)
                {
                    result.Add(b, LedBlink.Blink);
                }
            }

            // With indication None the result stays empty and the lights are left unchanged.
            return result;
        }

        public Dictionary<int, LedBlink> RetrieveLeds(int[] buttonNumbers, ICollection<int> optionBtns)
        {
            var result = new Dictionary<int, LedBlink>();

            // No choice, or a null array, turns every light on whatever the settings.
            if (buttonNumbers == null || buttonNumbers.Length == 0)
            {
                foreach (var b in optionBtns)
                {
                    result.Add(b, LedBlink.On);
                }
            }
            else if (this.seeVotingIndividualResults == SeeVotingIndividualResults.All || this.votingIndication == VotingIndication.RealChoice)
            {
                foreach (var b in optionBtns)
                {
                    // For example, buttonNumbers [3] makes key 2 blink and turns the other keys
                    // off.
                    var led = buttonNumbers.ToList().Contains(b + 1) ? LedBlink.Blink : LedBlink.Off;
                    result.Add(b, led);
                }
            }
            else if (this.votingIndication == VotingIndication.Vote)
            {
                foreach (var b in optionBtns)
                {
                    result.Add(b, LedBlink.Blink);
                }
            }
            else if (this.votingIndication == VotingIndication.None)
            {
                foreach (var b in optionBtns)
                {
                    result.Add(b, LedBlink.On);
                }
            }

            return result;
        }
    }
}
