/*
 * Picks, for one voting item, the button control that matches its selection settings and forwards
 * press checks and button handling to it, using the option button list built in Start. Start must
 * run before CanProcessEvent or HandleButtons, and Stop drops the control, the option list and the
 * cache. For multiple selection, a control is built only when a badge option is set and is not
 * Unit, and only guest-registered delegates seed the cache.
 */
namespace SolnoRia.Processor.VotingProcessor.VotePanelManagementNs.DelegateVotePanelControl
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Button;
    using SolnoRia.DataAccess;
    using Cache;


    public class DelegateVoteControlAdapter : IVoteButtonControl
    {
        private IVoteButtonControl _voteButtonControl = null;
        private ICollection<int> _optionBtns = null;
        /// <summary>
        /// False when no control is set, for example after Stop.
        /// </summary>
        public bool CanVoteCorrection => _voteButtonControl?.CanVoteCorrection ?? false;

        private IMultipleSelectionCache _cache = null;

        public void Add(int meetingDelegateId)
        {
            _cache?.Add(meetingDelegateId);
        }

        public void Start(VotingAgendaItem voting, List<UserInfo> allJoinVotingDelegates)
        {
            // Option choices 0, 1 and 2 become button numbers 1, 2 and 3.
            _optionBtns = voting.VotingOptions.Select(vo => vo.OptionChoice.Value + 1).ToList();

            if (voting.IsMultipleSelectionEnabled)
            {
                if (voting.BadgeOption.HasValue && voting.BadgeOption.Value != (int)VotingBadgeOption.Unit)
                {
                    _cache = new MultipleSelectionDelegateCache(voting.MultipleSelectionNumber, 
                        allJoinVotingDelegates.Where(x => x.Type == ServerShared.AuthorityRegistrationType.GuestsRegistration).ToList());
                    _voteButtonControl = new MultipleSelectionButtonControl((VotingIndication)voting.VotePanelIndicateChoice.Value, (SeeVotingIndividualResults)voting.SeeIndividualVoteResultOption.Value, _cache);
                }
            }
            else
            {
                _cache = null;
                _voteButtonControl = new SingleSelectionButtonControl((VotingIndication)voting.VotePanelIndicateChoice.Value, 
                    (SeeVotingIndividualResults)voting.SeeIndividualVoteResultOption.Value,
                    voting.IsCorrection.Value);
            }
        }

        public void Stop()
        {            
            _voteButtonControl = null;
            _optionBtns = null;
            _cache = null;
        }

        public bool CanProcessEvent(int meetingDelegateId, int buttonNumber)
        {
            // Without a control set by Start, this dereferences null.
            return _voteButtonControl.CanProcessEvent(meetingDelegateId, buttonNumber);
        }

        public int[] HandleButtons(int meetingDelegateId, int buttonNumber, ICollection<int> optionBtns = null)
        {
            // The optionBtns argument is not read; the list built in Start is passed on instead.
            return _voteButtonControl.HandleButtons(meetingDelegateId, buttonNumber, _optionBtns);
        }
    }
}
