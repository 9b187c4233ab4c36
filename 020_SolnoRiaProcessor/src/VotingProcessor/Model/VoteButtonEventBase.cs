/*
 * Records one unit's vote-button presses in press order, each with a timestamp. A limit of 1 means
 * single selection, where each press replaces the choice. Any other limit makes presses toggle
 * buttons on and off. Both paths keep at most one event per button number.
 */
using System.Collections.Generic;
using System.Linq;
using SolnoRia.DataAccess;

namespace SolnoRia.Processor.VotingProcessor.Model
{
	public abstract class VoteButtonEventBase : IVoteButtonEvent
	{
		protected readonly int AllowMultipleSelectionNumber;
		protected bool IsSingleSelection => AllowMultipleSelectionNumber == 1;
		/// <summary>
		/// With a limit of zero or less no new selection is ever allowed; with a limit of 1 a press
		/// always is, since it replaces the choice.
		/// </summary>
		public bool AllowSelect => IsSingleSelection || Votes.Count < AllowMultipleSelectionNumber;
		public bool IsEmpty => Votes.Count == 0;
		public int SystemUnitId { get; protected set; }
		protected List<VoteEvent> Votes = new List<VoteEvent>();
		public VoteButtonEventBase(int systemUnitId, int nrOfMultipleSelection)
		{
			SystemUnitId = systemUnitId;
			AllowMultipleSelectionNumber = nrOfMultipleSelection;
		}

		public bool Contains(int buttonNumber)
		{
			return Votes.Any(v => v.ButtonNumber == buttonNumber);
		}

		public int[] GetVotes()
		{
			return Votes.Select(v => v.ButtonNumber).ToArray();
		}
		/// <summary>
		/// Maps each option to button OptionChoice + 1, so OptionChoice 0 matches button 1.
		/// SingleOrDefault relies on button numbers being unique in Votes. Options with no press
		/// are left out.
		/// </summary>
		public List<VoteOption> ToVotingOptions(ICollection<VotingOption> options)
		{
			List<VoteOption> voteOptions = new List<VoteOption>();
			foreach (var option in options)
			{
				var vote = Votes.SingleOrDefault(v => v.ButtonNumber == option.OptionChoice + 1);
				if (vote != null)
				{
					voteOptions.Add(new VoteOption
					{
						VotingOption = option.Id,
						TimeStamp = vote.TimeStamp
					});
				}
			}
			return voteOptions;
		}		
		protected bool Remove(int buttonNumber)
		{
			int index = Votes.FindIndex(b => b.ButtonNumber == buttonNumber);
			if (index < 0) return false;
			Votes.RemoveAt(index);
			return true;
		}

		protected void Add(int buttonNumber)
		{
			Votes.Add(new VoteEvent(){ButtonNumber = buttonNumber, TimeStamp = System.DateTime.Now});
		}

		/// <summary>
		/// The limit is not checked here; callers consult AllowSelect. In single mode, pressing the
		/// same button again keeps it chosen with a new timestamp.
		/// </summary>
		public void Vote(int buttonNumber)
		{
			if (IsSingleSelection)
			{
				Votes.Clear();
				Add(buttonNumber);
				return;
			}

			if (Contains(buttonNumber))
			{
				Remove(buttonNumber);
				return;
			}

			Add(buttonNumber);
		}

		/// <summary>
		/// Presses are applied one by one in array order, so a repeated number in multi mode
		/// toggles twice.
		/// </summary>
		public void Vote(int[] buttonNumbers)
		{
			foreach (var num in buttonNumbers)
			{
				Vote(num);
			}
		}
	}
}
