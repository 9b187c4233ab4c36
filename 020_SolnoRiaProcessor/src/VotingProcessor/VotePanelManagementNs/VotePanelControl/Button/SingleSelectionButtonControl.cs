/*
 * Accepts every press in a single-choice vote and, after one, disables all option buttons. If the
 * vote allows correction, HandleButtons returns null instead and leaves the buttons as they are.
 */
namespace SolnoRia.Processor.VotingProcessor.VotePanelManagementNs.VotePanelControl.Button
{
    using System.Collections.Generic;
    using System.Linq;

    public class SingleSelectionButtonControl : IVoteButtonControl
    {
        private readonly bool _isCorrection = false;

        public SingleSelectionButtonControl(bool correction)
        {
            _isCorrection = correction;
        }

        public bool CanProcessEvent(int systemUnitId, int buttonNumber)
        {
            return true;
        }

        public Dictionary<int, bool> HandleButtons(int systemUnitId, int buttonNumber, ICollection<int> optionBtns)
        {
            if (this._isCorrection) return null;
            var result = new Dictionary<int, bool>();

            foreach (var b in optionBtns)
            {
               result.Add(b, false);
            }
            return result;
        }

        public Dictionary<int, bool> RetrieveButtons(int[] buttonNumbers, ICollection<int> optionBtns)
        {
            if(_isCorrection)
                return optionBtns.ToDictionary(x => x, x => true);
            // With correction, all buttons stay enabled; otherwise any given choice disables all
            // of them, and none enables all of them. A null array makes Any throw.
            if(buttonNumbers.Any())
                return optionBtns.ToDictionary(x => x, x => false);
            return optionBtns.ToDictionary(x => x, x => true);
        }
    }
}
