/*
 * Keeps multiple-selection records per system unit, creating each one on the unit's first press.
 * It subscribes to nothing, so Start and Stop do nothing.
 */
namespace SolnoRia.Processor.VotingProcessor.VotePanelManagementNs.VotePanelControl.Cache
{
    using System.Collections.Generic;
    using System.Linq;
    using Model;

    public class MultipleSelectionUnitCache : IMultipleSelectionCache
    {
        private readonly int allowMultipleSelectionNumber = 0;
        private List<UnitVoteButtonEvent> events = new List<UnitVoteButtonEvent>();

        public MultipleSelectionUnitCache(int nrOfMultipleVotingSelection)
        {
            allowMultipleSelectionNumber = nrOfMultipleVotingSelection;
        }

        public void Vote(int systemUnitId, int buttonNumber)
        {
            var buttonevent = events.SingleOrDefault(e => e.SystemUnitId == systemUnitId);
            if (buttonevent == null)
            {
                // The new record gets this press before it is stored, so the first press counts.
                var buttoneventNew = new UnitVoteButtonEvent(systemUnitId,allowMultipleSelectionNumber);
                buttoneventNew.Vote(buttonNumber);
                events.Add(buttoneventNew);
            }
            else
            {
                buttonevent.Vote(buttonNumber);
            }
        }

        public IVoteButtonEvent Find(int systemUnitId)
        {
            // Returns null for a unit that has never pressed, which the button control treats as
            // no choice yet.
            return events.SingleOrDefault(e => e.SystemUnitId == systemUnitId);
        }

        public void Start()
        {
        }

        public void Stop()
        {
        }
    }
}
