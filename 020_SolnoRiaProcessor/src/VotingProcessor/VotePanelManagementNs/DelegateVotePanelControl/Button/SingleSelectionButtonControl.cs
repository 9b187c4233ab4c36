/*
 * Handles single-selection votes without keeping any state: each press is always accepted, and the
 * returned lit buttons depend only on the display settings.
 */
using System.Linq;

namespace SolnoRia.Processor.VotingProcessor.VotePanelManagementNs.DelegateVotePanelControl.Button
{
	public class SingleSelectionButtonControl : BaseSelectionButtonControl, IVoteButtonControl
	{
		private readonly bool _isCorrection;
		public bool CanVoteCorrection => _isCorrection;

		public SingleSelectionButtonControl(VotingIndication indication, SeeVotingIndividualResults seeIndividualResults, bool correction) : base(indication, seeIndividualResults)
		{
			_isCorrection = correction;
		}

		public bool CanProcessEvent(int meetingDelegateId, int buttonNumber)
		{
			//Always allow, no limit or duplication check of delegate
			//meetingDelegateId currently unused

			return true;
		}

		/// <summary>
		/// Lights just the pressed button when all individual results or the real choice are shown,
		/// the option buttons for the Vote indication, and nothing otherwise.
		/// </summary>
		public int[] HandleButtons(int meetingDelegateId, int buttonNumber, System.Collections.Generic.ICollection<int> optionBtns)
		{
			if (this.SeeVotingIndividualResults == SeeVotingIndividualResults.All)
				return new[] { buttonNumber };

			if (this.VotingIndication == VotingIndication.RealChoice)
				return new[] { buttonNumber };

			if (this.VotingIndication == VotingIndication.Vote)
				return optionBtns.ToArray();

			return new int[] { };
		}
	}
}
