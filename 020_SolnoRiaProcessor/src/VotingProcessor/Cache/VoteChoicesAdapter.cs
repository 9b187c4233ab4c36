/*
 * Presents each user's vote-button presses as a dictionary from UserInfo to chosen button numbers.
 * Internally every user maps to a UnitVoteButtonEvent created with the shared selection limit, and
 * the dictionary methods convert its stored presses into int arrays on each read. Adding values
 * for an existing user applies them as further presses, so existing choices are changed rather
 * than replaced.
 */
using System.Collections.Generic;
using System.Linq;
using SolnoRia.Processor.VotingProcessor.Model;

namespace SolnoRia.Processor.VotingProcessor.Cache
{
	public class VoteChoicesAdapter : IDictionary<UserInfo, int[]>
	{
		private readonly int _allowMultipleSelection;
		private Dictionary<UserInfo, IVoteButtonEvent> _votes = new Dictionary<UserInfo, IVoteButtonEvent>();
		public VoteChoicesAdapter(int allowMulitpleSelection)
		{			
			this._allowMultipleSelection = allowMulitpleSelection;
		}

		/// <summary>
		/// Assigning through the indexer calls Add, so for a known key the array acts as presses on
		/// the existing choices; for example, in multi-select mode, assigning {2} to a user holding
		/// {1,2} leaves {1}.
		/// </summary>
		public int[] this[UserInfo key]
		{
			get => _votes[key].GetVotes();
			set => Add(key, value);
		}
		public ICollection<UserInfo> Keys => _votes.Keys;
		public ICollection<int[]> Values => _votes.Values.Select(v => v.GetVotes()).ToList();
		public int Count => _votes.Count;
		public bool IsReadOnly => false;
		/// <summary>
		/// A null key, null values or an empty array are ignored without error. A new user gets an
		/// event keyed by its SystemUnitId.
		/// </summary>
		public void Add(UserInfo key, int[] values)
		{
			if (key == null || values == null || values.Length == 0)
				return;

			if (_votes.ContainsKey(key))
			{
				_votes[key].Vote(values);
				return;
			}

			var voteEvent = new UnitVoteButtonEvent(key.SystemUnitId, _allowMultipleSelection);
			voteEvent.Vote(values);
			_votes.Add(key, voteEvent);
		}
		public void Add(KeyValuePair<UserInfo, int[]> item)
		{
			Add(item.Key, item.Value);
		}
		public void Clear()
		{
			_votes.Clear();
		}
		/// <summary>
		/// True only if every button in the pair is among the user's choices; an empty array
		/// therefore matches any present key.
		/// </summary>
		public bool Contains(KeyValuePair<UserInfo, int[]> item)
		{
			if (!ContainsKey(item.Key))
				return false;

			foreach (var num in item.Value)
			{
				if (!_votes[item.Key].Contains(num))
					return false;
			}

			return true;
		}
		public bool ContainsKey(UserInfo key)
		{
			return _votes.ContainsKey(key);
		}
		public void CopyTo(KeyValuePair<UserInfo, int[]>[] array, int arrayIndex)
		{
			((ICollection<KeyValuePair<UserInfo, int[]>>)ToDictionary()).CopyTo(array, arrayIndex);
		}
		public IEnumerator<KeyValuePair<UserInfo, int[]>> GetEnumerator()
		{
			return _votes.ToDictionary(v => v.Key, v => v.Value.GetVotes()).GetEnumerator();
		}
		public bool Remove(UserInfo key)
		{
			return _votes.Remove(key);
		}
		/// <summary>
		/// Removes the whole entry for the key, whatever values the pair holds.
		/// </summary>
		public bool Remove(KeyValuePair<UserInfo, int[]> item)
		{
			return _votes.Remove(item.Key);
		}
		/// <summary>
		/// On a miss the out value is an empty array, not null.
		/// </summary>
		public bool TryGetValue(UserInfo key, out int[] value)
		{
			if (!ContainsKey(key))
			{
				value = new int[0];
				return false;
			}

			value = _votes[key].GetVotes();			
			return true;
		}
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return _votes.ToDictionary(v => v.Key, v => v.Value.GetVotes()).GetEnumerator();
		}

		public Dictionary<UserInfo, int[]> ToDictionary()
		{
			return _votes.ToDictionary(v => v.Key, v => v.Value.GetVotes());
		}
		/// <summary>
		/// Returns the live inner dictionary, so changes made through it show up in this adapter.
		/// </summary>
		public Dictionary<UserInfo, IVoteButtonEvent> ToVoteDetails()
		{
			return _votes;
		}
	}
}
