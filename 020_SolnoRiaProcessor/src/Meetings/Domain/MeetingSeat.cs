/*
 * Holds the runtime state of one meeting seat: the seated delegate, how they authenticated, the
 * delegate-on-seat status and the discussion capability flags. Status changes made through the
 * OnSeatStatus setter publish MeetingSeatStatusChanged on the shared event aggregator. The
 * Temporary and Reset methods write the backing field instead and publish nothing. Leaving the
 * seat or being unseated publishes MeetingUserLogOutBehavior for a seated delegate. Seating and
 * unseating also pass the delegate's id and password to NotifyEditedDelegateToCd, with the seat's
 * MulticosUnitId on invite and 0 on unseat.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SolnoRia.Processor.Caliburn.Micro;
using SolnoRia.Processor.InternalEventShared.MeetingEvents;
using SolnoRia.Processor.Mapping;
using ServerShared.Room;
using SolnoRia.DataAccess;
using SolnoRia.Processor.Extensions;
using SolnoRia.ClientFramework.Services.Discussion;
using RoomConfiguration = SolnoRia.Processor.Services.RoomConfiguration;

namespace SolnoRia.Processor.Meetings.Domain
{
    public class MeetingSeat
    {

        /// <summary>
        /// Cache for MulticosUnitId, where -1 means not yet chosen. Only the getter assigns it and
        /// nothing resets it, so later changes to the contents of Units do not move it.
        /// </summary>
        private int _MulticosUnitId = -1;

        public MeetingSeat(Seat seat)
        {
            Id = seat.Id;
            // A seat with no number gets Number 0, which Name shows as "Seat 0".
            Number = seat.Number.GetValueOrDefault();
            SpeakPriority = seat.SpeakPriority;
            Units = seat.Units;

            // The backing field is set directly, so constructing a seat publishes no status event.
            _OnSeatStatus = DelegateOnSeatStatus.NoDelegatePresent;
            _OnSeatMeetingUser = null;
            AuthenticationType = default(LoginAuthenticationType);

            Capabilities = seat.Capabilities;

            // Discussion starts enabled exactly when some unit has microphone capability, and it
            // is not marked as temporarily changed.
            IsDiscussionCapabilityEnabled = CanDiscussionCapability;
            IsDiscussionCapabilityTemporaryChanged = false;
        }

        private DelegateOnSeatStatus _OnSeatStatus;

        public DelegateOnSeatStatus OnSeatStatus
        {
            get
            {
                return _OnSeatStatus;
            }
            // MeetingSeatStatusChanged is published only on a real change; assigning the current
            // status does nothing, which is why WrongCredential has to notify by hand on a repeat.
            private set
            {
                if (_OnSeatStatus != value)
                {
                    _OnSeatStatus = value;
                    EventAggregatorUtility.GetInstance()
                        .Publish(new MeetingSeatStatusChanged(this));
                }
            }
        }

        public int SpeakPriority
        {
            get; private set;
        }

        public int Number { get; }

        public Guid Id { get; }

        public ICollection<Unit> Units { get; }

        public SeatCapability[] Capabilities { get; }

        public LoginAuthenticationType AuthenticationType { get; private set; }

        public string Name
        {
            get
            {
                return string.Format("Seat {0}", Number);
            }
        }

        public bool IsDiscussionCapabilityEnabled { get; private set; }

        public bool IsDiscussionCapabilityTemporaryChanged { get; private set; }

        /// <summary>
        /// Returns early when the seat is already empty, so a logout is not published twice. A
        /// seated delegate gets a logout event, carrying the current authentication type, before
        /// the status change publishes its own event.
        /// </summary>
        public void NoDelegatePresent()
        {
            if (OnSeatStatus == DelegateOnSeatStatus.NoDelegatePresent) return;
            
            if (OnSeatMeetingUser != null)
            {
                EventAggregatorUtility.GetInstance()
                    .Publish(new MeetingUserLogOutBehavior()
                    {
                        SeatNumber = Number,
                        MeetingDelegateId = OnSeatMeetingUser.Id,
                        Type = AuthenticationType
                    });                
            }

            OnSeatStatus = DelegateOnSeatStatus.NoDelegatePresent;
        }

        /// <summary>
        /// Writes the backing field directly, so the status becomes NoDelegatePresent without a
        /// MeetingSeatStatusChanged or logout event.
        /// </summary>
        public void NoDelegatePresentTemporary()
        {
            _OnSeatStatus = DelegateOnSeatStatus.NoDelegatePresent;
        }

        public void WrongCredential(LoginAuthenticationType authenticationType, INotifyToSystem notifyToSystem, Action notifyToClient)
        {
            WrongCredential(authenticationType, notifyToSystem, notifyToClient, DelegateOnSeatStatus.WrongCredentialsEntered);
        }

        public void WrongCredentialDuringVote(LoginAuthenticationType authenticationType, INotifyToSystem notifyToSystem, Action notifyToClient)
        {
            WrongCredential(authenticationType, notifyToSystem, notifyToClient, DelegateOnSeatStatus.VotingStartedWrongBadgeIn);
        }

        /// <summary>
        /// Both public overloads land here and differ only in the target status. AuthenticationType
        /// is updated before the check, so a repeat still sends the new type.
        /// </summary>
        private void WrongCredential(LoginAuthenticationType authenticationType, INotifyToSystem notifyToSystem, Action notifyToClient, DelegateOnSeatStatus status)
        {
            AuthenticationType = authenticationType;

            // Example: a second bad badge while the seat is already WrongCredentialsEntered sends
            // that status, translated to SeatStatus.WrongCredentialsEntered, with 0 and null as
            // the last two arguments.
            if (OnSeatStatus == status)
            {
                // Force update the OnSeatStatus when wrong credential is trigger twice
                notifyToSystem.NotifyDelegateOnSeatStatusToCd(
                    MulticosUnitId, OnSeatStatus.Translate<SeatStatus>(), AuthenticationType,
                    0, null);

                // The client callback runs only on this repeat path. A first wrong credential goes
                // through the setter's event instead and does not invoke notifyToClient.
                notifyToClient.Invoke();
                return;
            }

            OnSeatStatus = status;
        }

        public void NoDelegatePresentDuringVote()
        {
            // During a vote the seat only moves to VotingStartedNoBadge, and
            // repeat calls, or calls on an empty seat, do nothing.
            if (OnSeatStatus == DelegateOnSeatStatus.VotingStartedNoBadge ||
                OnSeatStatus == DelegateOnSeatStatus.NoDelegatePresent)
                return;
            if (OnSeatMeetingUser != null)
            {
                EventAggregatorUtility.GetInstance()
                    .Publish(new MeetingUserLogOutBehavior()
                    {
                        SeatNumber = Number,
                        MeetingDelegateId = OnSeatMeetingUser.Id,
                        Type = AuthenticationType
                    });
            }

            OnSeatStatus = DelegateOnSeatStatus.VotingStartedNoBadge;
        }

        /// <summary>
        /// AuthenticationType is set first, so handlers of the status-changed event, which receives
        /// this seat, read the new type. The event fires only if the status was not already
        /// DelegatePresent.
        /// </summary>
        public void DelegatePresent(LoginAuthenticationType authenticationType)
        {
            AuthenticationType = authenticationType;
            OnSeatStatus = DelegateOnSeatStatus.DelegatePresent;
        }

        public void DelegatePresentViaAuthorityBadge(LoginAuthenticationType authenticationType)
        {
            AuthenticationType = authenticationType;
            OnSeatStatus = DelegateOnSeatStatus.DelegatePresentViaAuthorityBadge;
        }

        public void AuthorityDelegatePresentDuringVote()
        {
            // An authority delegate present during a vote is always recorded as Badge
            // authentication.
            AuthenticationType = LoginAuthenticationType.Badge;
            OnSeatStatus = DelegateOnSeatStatus.VotingStartedAuthorityBadgeIn;
        }

        /// <summary>
        /// Prefers the first unit with nameplate capability and otherwise falls back to
        /// MulticosUnitId, which is 0 for a seat with no units.
        /// </summary>
        public int NameplateUnitId
        {
            get
            {
                var unit = Units.FirstOrDefault(x => x.CanNameplateCapability);
                

                if (unit != null) return unit.SystemUnitId;

                return MulticosUnitId;
            }
        }

        /// <summary>
        /// Chooses the first unit with badge capability, else with microphone, else with vote, else
        /// the first unit, and caches its SystemUnitId. Example: units [vote 7, microphone 3] give
        /// 3. With no units it returns 0 without caching, so the search runs again on the next
        /// read.
        /// </summary>
        public int MulticosUnitId
        {
            get
            {
                if (_MulticosUnitId != -1)
                    return _MulticosUnitId;

                if (Units.Any())
                {
                    var unit = Units.FirstOrDefault(y => y.CanBadgeCapability);
                    if (unit != null)
                    {
                        _MulticosUnitId = unit.SystemUnitId;
                        return _MulticosUnitId;
                    }

                    unit = Units.FirstOrDefault(y => y.CanMicrophoneCapability);
                    if (unit != null)
                    {
                        _MulticosUnitId = unit.SystemUnitId;
                        return _MulticosUnitId;
                    }

                    unit = Units.FirstOrDefault(y => y.CanVoteCapability);
                    if (unit != null)
                    {
                        _MulticosUnitId = unit.SystemUnitId;
                        return _MulticosUnitId;
                    }

                    unit = Units.FirstOrDefault();
                    if (unit != null)
                    {
                        _MulticosUnitId = unit.SystemUnitId;
                        return _MulticosUnitId;
                    }
                }

                return 0;
            }
        }

        public bool IsMulticosUnitLedBlinking { get; set; }

        private MeetingUser _OnSeatMeetingUser;

        public MeetingUser OnSeatMeetingUser
        {
            get
            {
                return _OnSeatMeetingUser;
            }
            private set
            {
                if (_OnSeatMeetingUser != null && _OnSeatMeetingUser.Equals(value))
                    return;

                _OnSeatMeetingUser = value;
            }
        }

        /// <summary>
        /// meetingUser must not be null, since its SeatId is written. NotifyEditedDelegateToCd
        /// receives the user's id and password with this seat's MulticosUnitId, where unseating
        /// sends 0 instead.
        /// </summary>
        public void InviteMeetingUser(MeetingUser meetingUser, INotifyToSystem notifyToSystem)
        {
            OnSeatMeetingUser = meetingUser;

            meetingUser.SeatId = Id;

            notifyToSystem.NotifyEditedDelegateToCd(OnSeatMeetingUser.Id, OnSeatMeetingUser.User.Password, MulticosUnitId);
        }

        /// <summary>
        /// Tells clients which seat number in the meeting was freed and sends unit id 0 for the
        /// delegate. The logout event is published before the user's SeatId and Seat are cleared.
        /// With no seated delegate it only clears the field and sends nothing.
        /// </summary>
        public void UnseatMeetingDelegate(int meetingId, INotifyToSystem notifyToSystem, INotifyToClients notifyToClients)
        {
            if (OnSeatMeetingUser != null)
            {
                notifyToClients.MeetingDelegateUnseated(meetingId, Number);

                notifyToSystem.NotifyEditedDelegateToCd(OnSeatMeetingUser.Id, OnSeatMeetingUser.User.Password, 0);
                EventAggregatorUtility.GetInstance()
                    .Publish(new MeetingUserLogOutBehavior()
                    {
                        SeatNumber = this.Number,
                        MeetingDelegateId = OnSeatMeetingUser.Id,
                        Type = this.AuthenticationType
                    });

                OnSeatMeetingUser.SeatId = null;
                OnSeatMeetingUser.Seat = null;
            }
            OnSeatMeetingUser = null;
        }

        /// <summary>
        /// Same as the overload above without the client notification; here SeatId and Seat are
        /// cleared before the logout event is published.
        /// </summary>
        public void UnseatMeetingDelegate(INotifyToSystem notifyToSystem)
        {
            if (OnSeatMeetingUser != null)
            {
                notifyToSystem.NotifyEditedDelegateToCd(OnSeatMeetingUser.Id, OnSeatMeetingUser.User.Password, 0);

                OnSeatMeetingUser.SeatId = null;
                OnSeatMeetingUser.Seat = null;

                EventAggregatorUtility.GetInstance()
                    .Publish(new MeetingUserLogOutBehavior()
                    {
                        SeatNumber = this.Number,
                        MeetingDelegateId = OnSeatMeetingUser.Id,
                        Type = this.AuthenticationType
                    });
            }
            OnSeatMeetingUser = null;
        }

        /// <summary>
        /// Sets the seated user without writing the user's SeatId or notifying anyone, unlike
        /// InviteMeetingUser.
        /// </summary>
        public void InitializeMeetingDelegate(MeetingUser meetingUser)
        {
            OnSeatMeetingUser = meetingUser;
        }

        /// <summary>
        /// Clears the status through its backing field and the user through a setter that publishes
        /// nothing, so no status or logout event is raised.
        /// </summary>
        public void ResetMeetingDelegate()
        {
            OnSeatMeetingUser = null;
            _OnSeatStatus = DelegateOnSeatStatus.NoDelegatePresent;
        }

        public bool IsAuthorized
        {
            get
            {
                if (OnSeatMeetingUser == null)
                {
                    return false;
                }

                return OnSeatMeetingUser.IsAuthorized;
            }
        }

        /// <summary>
        /// Single throws unless exactly one unit carries MulticosUnitId, so it throws for a seat
        /// with no units or with duplicate unit ids. The result is true only for one of the four
        /// listed unit type names when that unit also has vote capability.
        /// </summary>
        public bool CanBadgeIndication
        {
            get
            {
                var unit = Units.Single(o => o.SystemUnitId == this.MulticosUnitId);
                return (unit.SystemUnitType == "Confidea T Delegate Unit"
                    || unit.SystemUnitType == "Confidea F Delegate Unit"
                    || unit.SystemUnitType == "Confidea Delegate Unit G3"
                    || unit.SystemUnitType == "Confidea F-DIVC") && unit.CanVoteCapability;
            }
                
        }

        public bool IsDelegatePresent
        {
            get
            {
                return OnSeatStatus == DelegateOnSeatStatus.DelegatePresent ||
                       OnSeatStatus == DelegateOnSeatStatus.DelegatePresentViaAuthorityBadge;
            }
        }

        public SeatRoleType SeatRole { get; set; }

        public void ChangeSpeakPriority(int priority)
        {
            SpeakPriority = priority;
        }

        /// <summary>
        /// Chairman status comes solely from the ByPass speak priority, so ChangeSpeakPriority can
        /// make or unmake a chairman.
        /// </summary>
        public bool IsChairman
        {
            get { return SpeakPriority == (int)SeatUnitSpeakPriority.ByPass; }
        }

        public bool CanNameplateCapability
        {
            get
            {
                return Capabilities.Contains(SeatCapability.Nameplate);
            }
        }

        /// <summary>
        /// Checks the units for microphone capability, not the seat's Capabilities array that
        /// CanNameplateCapability reads.
        /// </summary>
        public bool CanDiscussionCapability
        {
            get
            {
                return Units.Any(x => x.CanMicrophoneCapability);
            }
        }

        /// <summary>
        /// Skips the service call when the LED flag already matches. The flag is set inside the
        /// callback only after SetMicrophoneLedBlinking returns.
        /// </summary>
        public void SetMicrophoneBlinking(bool blinking)
        {
            if (IsMulticosUnitLedBlinking == blinking)
            {
                return;
            }
            
            Service<IDiscussionService>.Use(service =>
            {
                service.SetMicrophoneLedBlinking(Number, blinking);
                IsMulticosUnitLedBlinking = blinking;
            });
        }

        /// <summary>
        /// Returns true only when the service was called. A null service, a seat with no microphone
        /// unit, or an unchanged value each return false without touching state.
        /// </summary>
        public bool SetDiscussionCapability(RoomConfiguration.IRoomConfigurationService service, bool enabled)
        {
            if (service == null)
            {
                return false;
            }

            if (!CanDiscussionCapability)
            {
                return false;
            }

            if (IsDiscussionCapabilityEnabled == enabled)
            {
                return false;
            }

            service.ChangeSeatCapability(Number, RoomConfiguration.SeatCapability.Discussion, enabled);
            IsDiscussionCapabilityEnabled = enabled;
            return true;
        }

        public void SetDiscussionCapabilityTemporary(bool enabled)
        {
            IsDiscussionCapabilityTemporaryChanged = enabled;
        }

        /// <summary>
        /// Marks discussion as enabled and temporarily changed without calling the room
        /// configuration service, unlike SetDiscussionCapability.
        /// </summary>
        public void EnableDiscussionCapabilityTemporary()
        {
            IsDiscussionCapabilityEnabled = true;
            SetDiscussionCapabilityTemporary(true);
        }
    }
}
