/*
 * Builds, for one voting item, the button and light controls its settings call for, and forwards
 * every call to them with the option list built in Start rather than the optionBtns callers pass.
 * For multiple selection, one cache is shared by the button control, which also serves as the
 * light control. The cache is per delegate when a badge option is set and is not Unit, and per
 * unit otherwise. Start must run before any other call; Stop, also reached through Dispose, stops
 * the cache and clears all state.
 */
namespace SolnoRia.Processor.VotingProcessor.VotePanelManagementNs.VotePanelControl
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Button;
    using Cache;
    using DataAccess;
    using Led;
    using ServerShared;

    public class VoteControlAdapter : IVoteButtonControl, IDisposable, IVoteLedControl
    {
        private IVoteButtonControl _voteButtonControl = null;
        private IVoteLedControl _voteLedControl = null;
        private ICollection<int> _optionBtns = null;
        private IMultipleSelectionCache _cache = null;
        private readonly DataDealer _dealer;
        public void Dispose()
        {
            Stop();
        }

        public VoteControlAdapter(DataDealer dealer)
        {
            _dealer = dealer;
        }

        public void Start(VotingAgendaItem voting, List<UserInfo> allJoinVotingDelegates)
        {
            // Keys are option choices as stored; the controls compare the key plus one with button
            // numbers, so choice 0 is button 1.
            _optionBtns = voting.VotingOptions.Select(vo => vo.OptionChoice.Value).ToList();

            if (voting.IsMultipleSelectionEnabled)
            {
                // An unset badge option falls to the per-unit cache.
                if (voting.BadgeOption.HasValue && voting.BadgeOption.Value != (int)VotingBadgeOption.Unit)
                {
                    _cache = new MultipleSelectionDelegateCache(_dealer, voting.MultipleSelectionNumber, allJoinVotingDelegates);
                }
                else
                {
                    _cache = new MultipleSelectionUnitCache(voting.MultipleSelectionNumber);
                }
                _voteButtonControl = new MultipleSelectionButtonControl(voting.MultipleSelectionNumber, 
                    (VotingIndication)voting.VotePanelIndicateChoice.Value, 
                    (SeeVotingIndividualResults)voting.SeeIndividualVoteResultOption.Value,
                    _cache);

                // The same object serves the lights, so lights and buttons read one cache.
                _voteLedControl = _voteButtonControl as IVoteLedControl;

                // For the per-delegate cache, this subscribes to log-in and log-out messages.
                _cache.Start();
            }
            else
            {
                _cache = null;
                _voteButtonControl = new SingleSelectionButtonControl(voting.IsCorrection.Value);
                _voteLedControl = new SingleSelectionLedControl((VotingIndication)voting.VotePanelIndicateChoice.Value, (SeeVotingIndividualResults)voting.SeeIndividualVoteResultOption.Value);
            }
        }

        public void Stop()
        {
            // Single-selection votes leave no cache. The cache is stopped before it is dropped so
            // that the per-delegate cache unsubscribes.
            if (_cache != null)
            {
                _cache.Stop();
            }
            _voteButtonControl = null;
            _voteLedControl = null;
            _optionBtns = null;
            _cache = null;
        }

        public Dictionary<int, bool> HandleButtons(int systemUnitId, int buttonNumber, ICollection<int> optionBtns = null )
        {
            // Before Start or after Stop, the control is null and this call dereferences it.
            return _voteButtonControl.HandleButtons(systemUnitId, buttonNumber, _optionBtns);
        }

        public bool CanProcessEvent(int systemUnitId, int buttonNumber)
        {
            return _voteButtonControl.CanProcessEvent(systemUnitId, buttonNumber);
        }

        public Dictionary<int, LedBlink> HandleLeds(int systemUnitId, int buttonNumber, ICollection<int> optionBtns = null)
        {
            return _voteLedControl.HandleLeds(systemUnitId, buttonNumber, _optionBtns);
        }

        public Dictionary<int, LedBlink> RetrieveLeds(int[] buttonNumbers, ICollection<int> optionBtns = null)
        {
            return _voteLedControl.RetrieveLeds(buttonNumbers, _optionBtns);
        }

        public Dictionary<int, bool> RetrieveButtons(int[] buttonNumbers, ICollection<int> optionBtns = null)
        {
            return _voteButtonControl.RetrieveButtons(buttonNumbers, _optionBtns);
        }
    }
}
