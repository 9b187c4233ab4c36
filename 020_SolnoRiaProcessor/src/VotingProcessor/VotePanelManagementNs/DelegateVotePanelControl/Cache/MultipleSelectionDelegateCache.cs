/*
 * Keeps one vote button record per meeting delegate id and passes each button press to the
 * matching record. The records are seeded from the joined delegates at construction, and Add
 * extends them.
 */
namespace SolnoRia.Processor.VotingProcessor.VotePanelManagementNs.DelegateVotePanelControl.Cache
{
    using System.Collections.Generic;
    using System.Linq;

    public class MultipleSelectionDelegateCache : IMultipleSelectionCache
    {
        private readonly int _allowMultipleSelectionNumber = 0;
        private List<VoteButtonEvent> _events = new List<VoteButtonEvent>();

        public MultipleSelectionDelegateCache(int nrOfMultipleVotingSelection, List<UserInfo> allJoinVotingDelegates)
        {
            _allowMultipleSelectionNumber = nrOfMultipleVotingSelection;
            foreach (var item in allJoinVotingDelegates)
            {
                _events.Add(new VoteButtonEvent(item.MeetingDelegateId, _allowMultipleSelectionNumber));
            }
        }

        public void Add(int meetingDelegateId)
        {
            // An id already present is skipped, keeping one record per id, because Find uses
            // SingleOrDefault, which throws if two records share an id.
            if (this.Find(meetingDelegateId) != null) return;
            _events.Add(new VoteButtonEvent(meetingDelegateId, _allowMultipleSelectionNumber));
        }

        public void Vote(int meetingDelegateId, int buttonNumber)
        {
            var buttonevent = Find(meetingDelegateId);
            // A press for an id with no record is ignored.
            buttonevent?.Vote(buttonNumber);
        }

        public VoteButtonEvent Find(int meetingDelegateId)
        {
            return _events.SingleOrDefault(e => e.MeetingDelegateId == meetingDelegateId);
        }
    }
}
