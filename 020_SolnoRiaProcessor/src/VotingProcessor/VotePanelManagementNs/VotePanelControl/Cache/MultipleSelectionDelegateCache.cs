/*
 * Keeps multiple-selection records per delegate rather than per seat, so a delegate's choices
 * follow them. Records are seeded from joined delegates who are not authority voters or are
 * chairman-registered. A log-in moves the delegate's record to the new seat's unit or adds one,
 * and a log-out sets the unit to 0 while keeping the choices. Start subscribes to the event
 * aggregator and Stop unsubscribes. Vote matches by current unit id, whereas Find goes from unit
 * to seat to seated user.
 */
using SolnoRia.Processor.Caliburn.Micro;
using SolnoRia.Processor.VotingProcessor.Model;

namespace SolnoRia.Processor.VotingProcessor.VotePanelManagementNs.VotePanelControl.Cache
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using SolnoRia.Processor.InternalEventShared.MeetingEvents;
    using SolnoRia.Processor.Meetings.Domain;
    using DataAccess;

    public class MultipleSelectionDelegateCache : IMultipleSelectionCache, global::Caliburn.Micro.IHandle<MeetingUserLogIn>, global::Caliburn.Micro.IHandle<MeetingUserLogOut>
    {
        private readonly int _allowMultipleSelectionNumber = 0;
        private readonly DataDealer _dealer;
        private List<DelegateVoteButtonEvent> _events = new List<DelegateVoteButtonEvent>();

        public MultipleSelectionDelegateCache(DataDealer dealer, int nrOfMultipleVotingSelection, List<UserInfo> allJoinVotingDelegates)
        {
            _dealer = dealer;
            _allowMultipleSelectionNumber = nrOfMultipleVotingSelection;
            foreach (var item in allJoinVotingDelegates)
            {
                if (!item.IsAuthorityVote || item.Type == ServerShared.AuthorityRegistrationType.CharimanRegistration)
                {
                    _events.Add(new DelegateVoteButtonEvent(item.ID, item.SystemUnitId, _allowMultipleSelectionNumber));
                }
            }            
        }

        public void Start()
        {
            EventAggregatorUtility.GetInstance().Subscribe(this);
        }

        public void Stop()
        {
            EventAggregatorUtility.GetInstance().Unsubscribe(this);
        }

        public IVoteButtonEvent Find(int systemUnitId)
        {
            // Returns null when the unit has no seat, the seat has no user, or the user has no
            // record. A missing user makes the comparison with a null id false for every record.
            var seat = _dealer.LoginData.FetchSeatBySystemUnitId(systemUnitId);
            if (seat == null) return null;
            return _events.SingleOrDefault(e => e.DelegateId == (GetSeatedMeetingDelegate(seat)?.UserId));
        }

        public void Vote(int systemUnitId, int buttonNumber)
        {
            // A press from a unit with no record is ignored.
            var buttonevent = _events.SingleOrDefault(e =>  e.SystemUnitId == systemUnitId);
            buttonevent?.Vote(buttonNumber);
        }

        public void Handle(MeetingUserLogIn message)
        {
            // An existing record keeps its choices and takes the new seat's unit id; a delegate
            // with no record, such as an authority voter, gets a fresh one.
            var buttonevent = _events.SingleOrDefault(e => e.DelegateId == message.Seat.OnSeatMeetingUser.UserId);
            if (buttonevent != null)
            {
                buttonevent.ChangeUnit(message.Seat.MulticosUnitId);
            }
            else
            {
                _events.Add(new DelegateVoteButtonEvent(message.Seat.OnSeatMeetingUser.UserId, message.Seat.MulticosUnitId, _allowMultipleSelectionNumber));
            }
        }

        public void Handle(MeetingUserLogOut message)
        {
            // The record is kept with unit 0 rather than removed, so its choices survive until the
            // delegate logs in again.
            var buttonevent = _events.SingleOrDefault(e => e.SystemUnitId == message.Seat.MulticosUnitId);
            if (buttonevent != null)
            {
                buttonevent.ChangeUnit(0);
            }
        }

        private MeetingUser GetSeatedMeetingDelegate(MeetingSeat seat)
        {
            return seat.OnSeatMeetingUser;
        }
    }
}
