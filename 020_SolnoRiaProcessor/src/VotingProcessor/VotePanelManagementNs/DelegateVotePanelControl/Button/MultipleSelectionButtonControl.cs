/*
 * Handles button presses for multiple-selection votes by recording each press in the shared
 * selection cache and returning the buttons to show as lit. CanProcessEvent gates presses against
 * the delegate's selection limit, and HandleButtons then chooses the lit set from the
 * individual-results and indication settings.
 */
using System.Linq;
using SolnoRia.Processor.VotingProcessor.VotePanelManagementNs.DelegateVotePanelControl.Cache;

namespace SolnoRia.Processor.VotingProcessor.VotePanelManagementNs.DelegateVotePanelControl.Button
{
	public class MultipleSelectionButtonControl : BaseSelectionButtonControl, IVoteButtonControl
	{
		private readonly IMultipleSelectionCache _Cache;
		public bool CanVoteCorrection => true;

		public MultipleSelectionButtonControl(VotingIndication indication, SeeVotingIndividualResults seeIndividualResults, IMultipleSelectionCache multipleSelectionCache) : base(indication, seeIndividualResults)
		{
			_Cache = multipleSelectionCache;
		}

		/// <summary>
		/// Returns nothing when there is no cache or no entry for the delegate. Showing all
		/// individual results or the real choice lights every chosen button; the Vote indication
		/// lights the given option buttons instead.
		/// </summary>
		public int[] HandleButtons(int meetingDelegateId, int buttonNumber, System.Collections.Generic.ICollection<int> optionBtns)
		{
			_Cache?.Vote(meetingDelegateId, buttonNumber);
			var cache = _Cache?.Find(meetingDelegateId);
			if (cache != null)
			{
				if (this.SeeVotingIndividualResults == SeeVotingIndividualResults.All)
					return cache.GetVotes();

				if (this.VotingIndication == VotingIndication.RealChoice)
					return cache.GetVotes();

				if (this.VotingIndication == VotingIndication.Vote)
					return optionBtns.ToArray();
			}

			return new int[] { };
		}

		/// <summary>
		/// A press passes when the delegate has no entry yet, is below the limit, or presses a
		/// button already chosen. Example: limit 2 with {1,3} chosen rejects 2 but accepts 3.
		/// </summary>
		public bool CanProcessEvent(int meetingDelegateId, int buttonNumber)
		{
			var cache = _Cache?.Find(meetingDelegateId);
			if (cache == null || cache.AllowSelect || cache.Contains(buttonNumber))
				return true;

			return false;
		}
	}
}
