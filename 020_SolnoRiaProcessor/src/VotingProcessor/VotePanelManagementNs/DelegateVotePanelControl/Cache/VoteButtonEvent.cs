/*
 * Holds one delegate's chosen buttons in press order, each with a timestamp, under a limit on how
 * many may be chosen. With a limit of 1, a press replaces the choice; otherwise a press toggles
 * that button in or out. Vote adds without consulting AllowSelect, so the limit holds only when
 * callers check it before voting.
 */
namespace SolnoRia.Processor.VotingProcessor.VotePanelManagementNs.DelegateVotePanelControl.Cache
{
    using System;
    using System.Linq;
    using System.Collections.Generic;
    using Model;

    public class VoteButtonEvent
    {
        /// <summary>
        /// A limit of 0 makes AllowSelect always false, since the vote count can never be below
        /// zero.
        /// </summary>
        private readonly int _AllowMultipleSelectionNumber;

        private bool IsSingleSelection
        {
            get { return _AllowMultipleSelectionNumber == 1; }
        }

        public bool AllowSelect
        {
            // With limit 3 and two votes, AllowSelect is true; at three it is false. With limit 1
            // it stays true, since a press replaces the choice.
            get { return IsSingleSelection || _Votes.Count < _AllowMultipleSelectionNumber; }
        }

        public int MeetingDelegateId { get; private set; }

        private List<VoteEvent> _Votes = new List<VoteEvent>();

        public VoteButtonEvent(int meetingDelegateId, int nrOfMultipleSelection)
        {
            this.MeetingDelegateId = meetingDelegateId;
            this._AllowMultipleSelectionNumber = nrOfMultipleSelection;
        }

        public bool Contains(int buttonNumber)
        {
            return _Votes.Any(v => v.ButtonNumber == buttonNumber);
        }

        public int[] GetVotes()
        {
            return _Votes.Select(v => v.ButtonNumber).ToArray();
        }

        protected bool Remove(int buttonNumber)
        {
            // Vote keeps each button at most once in the list, so removing the first match removes
            // it entirely.
            var count = _Votes.FindIndex(b => b.ButtonNumber == buttonNumber);
            if(count < 0) return false;

            _Votes.RemoveAt(count);
            return true;
        }
        protected void Add(int buttonNumber)
        {
            _Votes.Add(new VoteEvent()
            {
                ButtonNumber = buttonNumber,
                TimeStamp = DateTime.Now
            });
        }

        public void Vote(int buttonNumber)
        {
            if (IsSingleSelection)
            {
                _Votes.Clear();
                Add(buttonNumber);
            }
            else
            {
                // For example, with limit 3 and buttons 1 and 2 chosen, pressing 2 leaves [1], and
                // pressing 4 then gives [1, 4].
                if (this.Contains(buttonNumber))
                {
                    this.Remove(buttonNumber);
                }
                else
                {
                    this.Add(buttonNumber);
                }
            }
        }
    }
}
