/*
 * Keeps an in-memory view of the active meeting: meeting groups and meeting users in dictionaries
 * keyed by their Id, and seats in a concurrent bag. The view is kept in step with events from the
 * event aggregator. The constructor subscribes the instance, so each Handle method runs when its
 * event type is published. Handlers update the collections or seat state, then push changes
 * through the dealer's NotifyToSystem and NotifyToClients. InitSeats must run before
 * InitMeetingDelegates, because the latter attaches users to seats it finds in
 * SeatsInActiveMeeting. The query properties and Fetch methods build filtered results over these
 * collections, and seat statuses are mapped to system notifications and BadgeState values.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Caliburn.Micro;
using SolnoRia.DataAccess;
using SolnoRia.Processor.Caliburn.Micro;
using SolnoRia.Processor.Extensions;
using SolnoRia.Processor.InternalEventShared;
using SolnoRia.Processor.InternalEventShared.MeetingEvents;
using SolnoRia.Processor.InternalEventShared.VotingEvents;
using SolnoRia.Processor.Mapping;
using SolnoRia.Processor.Meetings;
using SolnoRia.Processor.Meetings.Domain;
using SolnoRia.Processor.Services.RoomConfiguration;
using NLog;
using Quartz.Util;
using ServerShared.Dto;
using ServerShared.Exceptions;

namespace SolnoRia.Processor.Processors.LoginProcessor
{
    /// <summary>
    /// Each IHandle&lt;T&gt; below is served by a matching Handle(T) overload, which the aggregator
    /// calls once the constructor has subscribed this instance.
    /// </summary>
    public class LoginData : IHandle<VotingCleared>,
        IHandle<MeetingUserRemoved>,
        IHandle<MeetingGroupAdded>,
        IHandle<MeetingGroupRemoved>,
        IHandle<MeetingUserJoined>,
        IHandle<MeetingUserUnjoined>,
        IHandle<MeetingSeatStatusChanged>,
        IHandle<SystemDisconnected>,
        IHandle<MeetingUserSpeechTimeSettingChanged>,
        IHandle<MeetingGroupSpeechTimeSettingChanged>,
        IHandle<MeetingUserSpeechTimeSettingActivated>,
        IHandle<MeetingGroupSpeechTimeSettingActivated>
    {
        public delegate void MeetingUserLogOutOnSeatHandler(Seat seat);
        public delegate void MeetingUserLoginOnSeatHandler(Seat seat);

        private readonly Logger _logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Set once in the constructor. It supplies Data, both notifiers, LoginManagement,
        /// TimerManager and VotingManager to every handler.
        /// </summary>
        private readonly DataDealer _dealer;

        /// <summary>
        /// True in BadgeOnly mode, or in AuthenticateMeetingUser mode when the cocon method is
        /// Internal. For example, AuthenticateMeetingUser with any other cocon method gives false,
        /// so the MeetingUserJoined handler then sends no DelegatePresent status and leaves
        /// discussion capability alone.
        /// </summary>
        public bool CanNotifyDelegateOnSeatToSystem
        {
            get
            {
                return _dealer.Data.ActiveMeetingIdentifyOption == MeetingAuthenticationMode.BadgeOnly
                       || (_dealer.Data.ActiveCoconAuthenticationMethod == CoconAuthenticationMethod.Internal
                           && _dealer.Data.ActiveMeetingIdentifyOption
                           == MeetingAuthenticationMode.AuthenticateMeetingUser);
            }
        }

        /// <summary>
        /// Keyed by meeting group Id. InitMeetingGroups clears and refills this same instance; it
        /// is never replaced.
        /// </summary>
        public ConcurrentDictionary<int, MeetingGroup> MeetingGroupsInActiveMeeting { get; private set; } =
            new ConcurrentDictionary<int, MeetingGroup>();

        /// <summary>
        /// Keyed by MeetingUser.Id. Lookups by UserId scan Values instead, so they cost a full
        /// pass.
        /// </summary>
        public ConcurrentDictionary<int, MeetingUser> MeetingUsersInActiveMeeting { get; private set; }
            = new ConcurrentDictionary<int, MeetingUser>();

        /// <summary>
        /// Public field with no removal by key. InitSeats replaces the whole bag, so code that kept
        /// the earlier reference keeps reading the old seats.
        /// </summary>
        public ConcurrentBag<MeetingSeat> SeatsInActiveMeeting = new ConcurrentBag<MeetingSeat>();

        /// <summary>
        /// Subscribing here means handlers can run before any Init method, while all three
        /// collections are still empty.
        /// </summary>
        public LoginData(DataDealer dataDealer)
        {
            _dealer = dataDealer;
            EventAggregatorUtility.GetInstance().Subscribe(this);
        }

        /// <summary>
        /// Reads the ConferenceData singleton. Most other members read _dealer.Data instead.
        /// </summary>
        private ConferenceData Data => ConferenceData.Instance;

        /// <summary>
        /// IsScheduled is nullable, and null counts as not scheduled here.
        /// </summary>
        public List<MeetingUser> MeetingUsersScheduledInMeeting
            => MeetingUsersInActiveMeeting.Select(y => y.Value).Where(y => y.IsScheduled.GetValueOrDefault()).ToList();

        /// <summary>
        /// Each of these seat properties filters the bag afresh and returns a new list on every
        /// read.
        /// </summary>
        public List<MeetingSeat> SeatsWithMeetingUserPresentViaAuthorityBadge
            => SeatsInActiveMeeting.Where(x => x.OnSeatStatus == DelegateOnSeatStatus.DelegatePresentViaAuthorityBadge &&
                                               x.OnSeatMeetingUser != null).ToList();

        public List<MeetingSeat> SeatsWithMeetingUserPresent
            => SeatsInActiveMeeting.Where(y => y.IsDelegatePresent && y.OnSeatMeetingUser != null).ToList();

        public List<MeetingSeat> SeatsWithMeetingUserNotNull
            => SeatsInActiveMeeting.Where(y => y.OnSeatMeetingUser != null).ToList();

        /// <summary>
        /// A seat counts if a delegate is present with a user on it, or if its status is one of the
        /// three listed and its user is scheduled. For example, a NoDelegatePresent seat holding a
        /// scheduled user is included. A VotingStartedNoBadge seat is included only through the
        /// first branch.
        /// </summary>
        public List<MeetingSeat> SeatsWithMeetingUserAllocateOrPresent
            => SeatsInActiveMeeting.Where(y =>
            {
                if (y.IsDelegatePresent && y.OnSeatMeetingUser != null)
                {
                    return true;
                }

                return (y.OnSeatStatus == DelegateOnSeatStatus.NoDelegatePresent
                        || y.OnSeatStatus == DelegateOnSeatStatus.DelegatePresentViaAuthorityBadge
                        || y.OnSeatStatus == DelegateOnSeatStatus.DelegatePresent)
                       && y.OnSeatMeetingUser?.IsScheduled == true;
            }).ToList();

        public List<MeetingUser> AuthorizedMeetingUsersInMeeting => MeetingUsersInActiveMeeting.Values
            .Where(x => x.IsAuthorized).ToList();

        /// <summary>
        /// Every seat is first set to NoDelegatePresent. Then each seat holding an unscheduled user
        /// is unseated, but only if LoginManagement.UnseatMeetingDelegate returns true. Scheduled
        /// users keep their seats.
        /// </summary>
        public void Handle(SystemDisconnected message)
        {
            ResetAllOnSeatStatus();

            // Works on a list snapshot of the bag rather than on the live collection.
            var seats = SeatsInActiveMeeting.ToList();
            foreach (var seat in seats)
            {
                if (seat.OnSeatMeetingUser != null
                    && !seat.OnSeatMeetingUser.IsScheduled.GetValueOrDefault()
                    && _dealer.LoginManagement.UnseatMeetingDelegate(seat.OnSeatMeetingUser.Id))
                {
                    // Drops the user's timer cache entry through the dealer's LoginData. The
                    // seat's own unseat call follows.
                    _dealer.LoginData.UnseatMeetingDelegate(seat);

                    seat.UnseatMeetingDelegate(_dealer.Data.ActiveMeetingId, _dealer.NotifyToSystem
                        , _dealer.NotifyToClients);
                }
            }
        }

        public void Handle(MeetingGroupAdded message)
        {
            // Failures are logged and swallowed, so the caller that published the event never sees
            // them.
            try
            {
                // The group is stored before it is sent to the system.
                MeetingGroupsInActiveMeeting.AddOrUpdate(message.MeetingGroup.Id, message.MeetingGroup);
                _dealer.NotifyToSystem.NotifyAddGroupToCd(message.MeetingGroup.TranslateMeetingGroupToUnicosGroupData());
            }
            catch (Exception e)
            {
                _logger.Error(e, e.Message);
            }
        }

        public void Handle(MeetingGroupRemoved message)
        {
            try
            {
                MeetingGroupsInActiveMeeting.TryRemove(message.Id);
            }
            catch (Exception e)
            {
                _logger.Error(e, e.Message);
            }
        }

        public void Handle(MeetingGroupSpeechTimeSettingActivated message)
        {
            // Events for a group not held in the active meeting are ignored.
            var meetingGroup = GetMeetingGroupInActiveMeeting(message.MeetingGroupId);
            if (meetingGroup != null)
            {
                if (message.IsEnabled)
                {
                    meetingGroup.EnableSpeechTimeSetting();
                }
                else
                {
                    meetingGroup.DisableSpeechTimeSetting();
                }
            }
        }

        public void Handle(MeetingGroupSpeechTimeSettingChanged message)
        {
            var meetingGroup = GetMeetingGroupInActiveMeeting(message.MeetingGroupId);
            if (meetingGroup != null)
            {
                // An existing settings object is updated in place with Copy, so other holders of
                // that reference see the new values.
                if (meetingGroup.GroupSpeechTimeSettings != null)
                {
                    meetingGroup.GroupSpeechTimeSettings.Copy(message.Setting);
                }
                else
                {
                    // The 'as' cast stores null if the incoming setting is not a
                    // GroupSpeechTimeSettings. The user variant stores a copy instead.
                    meetingGroup.GroupSpeechTimeSettings = message.Setting as GroupSpeechTimeSettings;
                }
            }
        }

        public void Handle(MeetingUserUnjoined message)
        {
            try
            {
                // Only replaces the stored user instance. Seat cleanup is done by
                // RemoveMeetingDelegateFromSeat, which publishes this event.
                MeetingUsersInActiveMeeting.AddOrUpdate(message.MeetingUser.Id, message.MeetingUser,
                    (oldkey, oldvalue) => message.MeetingUser);
            }
            catch (Exception e)
            {
                _logger.Error(e);
            }
        }

        /// <summary>
        /// Stores the user, then, if the seat is found, clears whatever is on it before inviting
        /// the new user. If the seat id matches no seat, the user is still stored and nothing else
        /// happens.
        /// </summary>
        public void Handle(MeetingUserJoined message)
        {
            try
            {
                MeetingUsersInActiveMeeting.AddOrUpdate(message.MeetingUser.Id, message.MeetingUser);
                var seat = FetchSeat(message.SeatId);
                if (seat != null)
                {
                    // Clearing the previous occupant's cache entry and unseating it must come
                    // before InviteMeetingUser, so the seat never holds two users' state.
                    _dealer.LoginData.UnseatMeetingDelegate(seat);
                    seat.UnseatMeetingDelegate(_dealer.Data.ActiveMeetingId, _dealer.NotifyToSystem
                        , _dealer.NotifyToClients);
                    seat.InviteMeetingUser(message.MeetingUser, _dealer.NotifyToSystem);
                    if (CanNotifyDelegateOnSeatToSystem)
                    {
                        // Reports DelegatePresent with 0 and an empty string, then enables
                        // discussion and clears the temporary flag.
                        _dealer.NotifyToSystem.NotifyDelegateOnSeatStatusToCd(seat.MulticosUnitId,
                            SeatStatus.DelegatePresent, seat.AuthenticationType, 0, "");
                        Service<IRoomConfigurationService>.Use(service =>
                        {
                            seat.SetDiscussionCapability(service, true);
                            seat.SetDiscussionCapabilityTemporary(false);
                        });
                    }

                    // Runs whether or not the system was notified, as long as the seat was found.
                    _dealer.LoginManagement.NotifyMeetingDelegateStatusChanged(message.MeetingUser, seat);
                }
            }
            catch (Exception e)
            {
                _logger.Error(e);
            }
        }

        public void Handle(MeetingUserRemoved message)
        {
            try
            {
                // A failed removal is only logged as a warning.
                if (!MeetingUsersInActiveMeeting.TryRemove(message.Id))
                {
                    _logger.Warn($"meeting user {message.Id} removed failed");
                }
            }
            catch (Exception e)
            {
                _logger.Error(e, e.Message);
            }
        }

        public void Handle(MeetingUserSpeechTimeSettingActivated message)
        {
            // Unknown meeting user ids are ignored.
            var meetingUser = GetMeetingUserInActiveMeeting(message.MeetingUserId);
            if (meetingUser != null)
            {
                if (message.IsEnabled)
                {
                    meetingUser.EnableSpeechTimeSetting();
                }
                else
                {
                    meetingUser.DisableSpeechTimeSetting();
                }
            }
        }

        public void Handle(MeetingUserSpeechTimeSettingChanged message)
        {
            var meetingUser = GetMeetingUserInActiveMeeting(message.MeetingUserId);
            if (meetingUser != null)
            {
                if (meetingUser.IndividualSpeechTimeSettings != null)
                {
                    meetingUser.IndividualSpeechTimeSettings.Copy(message.Setting);
                }
                else
                {
                    // Stores a copy, so later changes to the message object do not reach the user.
                    meetingUser.IndividualSpeechTimeSettings = message.Setting.CopyThisInstance();
                }
            }
        }

        /// <summary>
        /// After a vote is cleared, seats with bad credentials send their wrong-credential state
        /// again, and seats left during the vote return to no delegate present.
        /// </summary>
        public void Handle(VotingCleared message)
        {
            try
            {
                // Seats with any other status are left unchanged.
                foreach (var seat in SeatsInActiveMeeting)
                {
                    switch (seat.OnSeatStatus)
                    {
                        case DelegateOnSeatStatus.VotingStartedWrongBadgeIn:
                        case DelegateOnSeatStatus.VotingStartedAuthorityBadgeIn:
                            // WrongCredential gets a callback that also reports the wrong
                            // credential to clients for this seat.
                            seat.WrongCredential(seat.AuthenticationType,
                                _dealer.NotifyToSystem, () =>
                                {
                                    PublishWrongCredentialToClient(seat.Number, seat.AuthenticationType);
                                });
                            break;
                        case DelegateOnSeatStatus.NoDelegatePresent:
                        case DelegateOnSeatStatus.VotingStartedNoBadge:
                            seat.NoDelegatePresent();
                            break;
                    }
                }
            }
            catch (Exception e)
            {
                _logger.Error(e, e.Message);
            }
        }

        /// <summary>
        /// Shared with WrongCredential callbacks so that clients get the same wrong-credential
        /// message from each path.
        /// </summary>
        public void PublishWrongCredentialToClient(int seatNumber, LoginAuthenticationType type)
        {
            _dealer.NotifyToClients.SeatingWrongCredential(seatNumber, type);
        }

        //Search Delegate
        public MeetingUser FetchMeetingDelegateByDelegateId(int delegateId)
        {
            // SingleOrDefault throws if two users share the UserId, and nothing here catches that.
            return MeetingUsersInActiveMeeting.Values.SingleOrDefault(o => o.UserId == delegateId);
        }

        //Search Delegate
        public MeetingUser FetchMeetingDelegateById(int meetingDelegateId)
        {
            return MeetingUsersInActiveMeeting.Values.SingleOrDefault(o => o.Id == meetingDelegateId);
        }

        //Search user
        public MeetingUser FetMeetingUserBySeatId(Guid id)
        {
            // If the seat is missing or has no user, the lookup falls back to key 0 rather than
            // returning null at once.
            return MeetingUsersInActiveMeeting.TryGetAndReturn(SeatsInActiveMeeting
                .SingleOrDefault(o => o.Id == id)?.OnSeatMeetingUser?.Id ?? default);
        }

        //Search seat
        public MeetingSeat FetchSeatBySystemUnitId(int systemUnitId)
        {
            // Matches on MulticosUnitId, and throws if two seats share it.
            return SeatsInActiveMeeting.SingleOrDefault(o => o.MulticosUnitId == systemUnitId);
        }

        //Search seat
        public MeetingSeat FetchSeat(Guid seatId)
        {
            return SeatsInActiveMeeting.SingleOrDefault(o => o.Id == seatId);
        }

        //Search seat
        public MeetingSeat FetchSeat(int seatNumber)
        {
            return SeatsInActiveMeeting.SingleOrDefault(o => o.Number == seatNumber);
        }

        public MeetingSeat FetchSeatByMeetingDelegateId(int meetingDelegateId)
        {
            // The null check repeats the filter already applied by SeatsWithMeetingUserNotNull.
            return SeatsWithMeetingUserNotNull.SingleOrDefault(o =>
                o.OnSeatMeetingUser != null && o.OnSeatMeetingUser.Id == meetingDelegateId);
        }

        //Search seat
        public MeetingSeat FetchSeatByDelegateId(int delegateId)
        {
            // The UserId access relies on SeatsWithMeetingUserNotNull having removed empty seats.
            return SeatsWithMeetingUserNotNull.SingleOrDefault(s => s.OnSeatMeetingUser.UserId == delegateId);
        }

        //Search seat
        public IEnumerable<MeetingSeat> FetchSeats(IEnumerable<Guid> seatIds)
        {
            // The bag reference is taken now, but filtering runs only when the result is
            // enumerated. seatIds is scanned once for each seat.
            return SeatsInActiveMeeting.Where(o => seatIds.Contains(o.Id));
        }

        public void InitSeats()
        {
            try
            {
                // A new bag replaces the old one, so seats left from a previous meeting are
                // dropped before refilling.
                SeatsInActiveMeeting = new ConcurrentBag<MeetingSeat>();
                // Called with no arguments before the seats are rebuilt.
                _dealer.NotifyToSystem.NotifyDelegateOnSeatStatusToCd();
                // The rooms' SyncObject is held while CurrentSeats is copied into new MeetingSeat
                // wrappers.
                lock (_dealer.Data.Rooms.SyncObject)
                {
                    foreach (var seat in Data.Rooms.CurrentSeats)
                    {
                        SeatsInActiveMeeting.Add(new MeetingSeat(seat));
                    }
                }
            }
            catch (Exception e)
            {
                _logger.Error(e, e.Message);
            }
        }

        /// <summary>
        /// Needs InitSeats to have run first. Users whose SeatId matches no seat are still stored,
        /// just not attached.
        /// </summary>
        public void InitMeetingDelegates(List<MeetingUser> meetingUsers)
        {
            try
            {
                // Clearing before adding means the dictionary ends up holding only the users in
                // this list.
                MeetingUsersInActiveMeeting.Clear();
                foreach (var meetingUser in meetingUsers)
                {
                    MeetingUsersInActiveMeeting.AddOrUpdate(meetingUser.Id, meetingUser);

                    if (meetingUser.SeatId != null)
                    {
                        var seat = FetchSeat(meetingUser.SeatId.GetValueOrDefault());
                        seat?.InitializeMeetingDelegate(meetingUser);
                    }
                }
            }
            catch (Exception e)
            {
                _logger.Error(e, e.Message);
            }
        }

        /// <summary>
        /// With no try/catch here, a null list or other failure reaches the caller. TryAdd keeps
        /// the first group when ids repeat.
        /// </summary>
        public void InitMeetingGroups(List<MeetingGroup> meetingGroups)
        {
            MeetingGroupsInActiveMeeting.Clear();
            foreach (var meetingGroup in meetingGroups)
            {
                MeetingGroupsInActiveMeeting.TryAdd(meetingGroup.Id, meetingGroup);
            }
        }

        public void AddMeetingUserToCurrentMeeting(MeetingUser meetingUser)
        {
            // Each group not yet known is stored and announced to the system, once per group id.
            foreach (var meetingGroup in meetingUser.MeetingGroups)
            {
                if (!MeetingGroupsInActiveMeeting.ContainsKey(meetingGroup.Id))
                {
                    MeetingGroupsInActiveMeeting.TryAdd(meetingGroup.Id, meetingGroup);
                    _dealer.NotifyToSystem.NotifyAddGroupToCd(
                        meetingGroup.TranslateMeetingGroupToUnicosGroupData());
                }
            }

            // Only a new user is announced to the system and clients. A user already present is
            // replaced silently by the AddOrUpdate below.
            if (!MeetingUsersInActiveMeeting.ContainsKey(meetingUser.Id))
            {
                _dealer.NotifyToSystem.NotifyAddedDelegateToCd(meetingUser.TranslateMeetingDelegateToUnicosDelegateData(
                    null, _dealer.Data.IsFixedSeating));

                _dealer.NotifyToClients.AddMeetingUserToCurrentMeeting(new List<MeetingUser> { meetingUser });
            }

            MeetingUsersInActiveMeeting.AddOrUpdate(meetingUser.Id, meetingUser);
        }

        public void UpdateUserPasswordInActiveMeetingUsers(int delegateId, string password)
        {
            // Takes the first match by UserId, unlike the SingleOrDefault lookups elsewhere.
            var activeMeetingDelegate =
                MeetingUsersInActiveMeeting.Values.FirstOrDefault(y => y.UserId == delegateId);
            if (activeMeetingDelegate != null)
            {
                var meetingSeat = FetchSeat(activeMeetingDelegate.SeatId.GetValueOrDefault());
                // When SeatId is set but no seat matches, the password is not changed and nothing
                // is sent.
                if (meetingSeat is null && activeMeetingDelegate.SeatId != null) return;
                // The password is set on the stored User before the system is told. The unit id
                // sent is 0 when the user has no SeatId.
                activeMeetingDelegate.User.Password = password;
                _dealer.NotifyToSystem.NotifyEditedDelegateToCd(activeMeetingDelegate.Id,
                    activeMeetingDelegate.User.Password,
                    activeMeetingDelegate.SeatId == null ? 0 : meetingSeat.MulticosUnitId);
            }
        }

        /// <summary>
        /// Merges the UserIds of authorized users with those on seats present through an authority
        /// badge, removing repeats. onlyChairman narrows only the seat part; authorized users are
        /// included either way. The result is lazy.
        /// </summary>
        public IEnumerable<int> GetAuthorityRegisterDelegates(bool onlyChairman)
        {
            var seats = SeatsWithMeetingUserPresentViaAuthorityBadge;
            if (onlyChairman)
            {
                seats = seats.Where(x => x.IsChairman).ToList();
            }

            return AuthorizedMeetingUsersInMeeting.Select(x => x.UserId)
                .Concat(seats.Select(x => x.OnSeatMeetingUser.UserId)).Distinct();
        }

        public int GetAuthorityPresent(List<UserInfo> allUserInfo)
        {
            // Counts entries that have authority to vote and a nonzero SystemUnitId. For example,
            // three authority entries, one with SystemUnitId 0, give 2.
            return allUserInfo.Count(x => x.IsAuthorityVote && x.SystemUnitId != 0);
        }

        public ICollection<SeatAuthenticationStatus> GetAllDelegateOnSeatStatus()
        {
            try
            {
                // Empty seats report MeetingDelegateId 0. An exception yields an empty list.
                return SeatsInActiveMeeting.Select(x => new SeatAuthenticationStatus
                {
                    SeatNumber = x.Number,
                    MeetingDelegateId = x.OnSeatMeetingUser != null ? x.OnSeatMeetingUser.Id : 0,
                    Status = x.OnSeatStatus
                }).ToList();
            }
            catch (Exception e)
            {
                _logger.Error(e, e.Message);
                return new List<SeatAuthenticationStatus>();
            }
        }

        public void ResetAllOnSeatStatus()
        {
            try
            {
                // Iterates a list snapshot and only changes status; users stay on their seats.
                foreach (var seat in SeatsInActiveMeeting.ToList())
                {
                    seat.NoDelegatePresent();
                }
            }
            catch (Exception e)
            {
                _logger.Error(e, e.Message);
            }
        }

        /// <summary>
        /// Only removes the user from the timer cache. The seat itself is unchanged until
        /// MeetingSeat.UnseatMeetingDelegate is called, which callers do next.
        /// </summary>
        public void UnseatMeetingDelegate(MeetingSeat seat)
        {
            if (seat?.OnSeatMeetingUser != null)
            {
                _dealer.TimerManager.CacheFactory.RemoveMeetingUser(seat.OnSeatMeetingUser.Id);
            }
        }

        private void LoginWithBadgeIndication(MeetingSeat meetingSeat)
        {
            // The indication is sent only when the seat allows it and no vote is running.
            if (meetingSeat.CanBadgeIndication && _dealer.VotingManager.IsVotingIdle)
            {
                var indication = new UnitBadgeLoginIndication(meetingSeat.MulticosUnitId
                    , meetingSeat.OnSeatStatus, _dealer.NotifyToSystem);
                indication.Invoke();
            }
        }

        public MeetingUser GetMeetingUserInActiveMeeting(int meetingUserId)
        {
            return MeetingUsersInActiveMeeting.TryGetAndReturn(meetingUserId);
        }

        /// <summary>
        /// Same lookup as FetchMeetingDelegateByDelegateId, including the throw when two users
        /// share a UserId.
        /// </summary>
        public MeetingUser GetMeetingUserByDelegateId(int delegateId)
        {
            return MeetingUsersInActiveMeeting.Values.SingleOrDefault(o => o.UserId == delegateId);
        }

        public IEnumerable<MeetingUser> GetMeetingUsersByMeetingGroupId(int meetingGroupId)
        {
            // Lazy: the user dictionary is scanned each time the result is enumerated.
            return MeetingUsersInActiveMeeting.Values.Where(x =>
                x.MeetingGroups.Any(y => y.Id == meetingGroupId));
        }

        public MeetingGroup GetMeetingGroupInActiveMeeting(int meetingGroupId)
        {
            return MeetingGroupsInActiveMeeting.TryGetAndReturn(meetingGroupId);
        }

        public List<SeatBadgeState> GetAllSeatBadgeState()
        {
            try
            {
                var apiList = new List<SeatBadgeState>();
                foreach (var mSeat in SeatsInActiveMeeting)
                {
                    apiList.Add(new SeatBadgeState(mSeat.Number, BadgeStateConverter(mSeat.OnSeatStatus)));
                }

                return apiList;
            }
            catch (Exception e)
            {
                _logger.Error(e, e.Message);
                // Returns null on failure, whereas GetAllDelegateOnSeatStatus returns an empty
                // list.
                return null;
            }
        }

        /// <summary>
        /// Every status not listed maps to NoBadgeInserted. Only VotingStartedWrongBadgeIn maps to
        /// WrongBadge.
        /// </summary>
        public BadgeState BadgeStateConverter(DelegateOnSeatStatus delegateOnSeatStatus)
        {
            switch (delegateOnSeatStatus)
            {
                case DelegateOnSeatStatus.DelegatePresent:
                case DelegateOnSeatStatus.DelegatePresentViaAuthorityBadge:
                    return BadgeState.CorrectBadge;
                case DelegateOnSeatStatus.VotingStartedWrongBadgeIn:
                    return BadgeState.WrongBadge;
                default:
                    return BadgeState.NoBadgeInserted;
            }
        }

        public void Handle(MeetingSeatStatusChanged message)
        {
            // Each status sends its own set of notifications. Statuses not listed skip the switch
            // but still reach the two client updates after it.
            switch (message.Seat.OnSeatStatus)
            {
                case DelegateOnSeatStatus.NoDelegatePresent:
                case DelegateOnSeatStatus.VotingStartedNoBadge:
                    // Logout is published before the status is sent. Discussion is turned off only
                    // when participants are mandatory.
                    EventAggregatorUtility.GetInstance().Publish(new MeetingUserLogOut(message.Seat));
                    _dealer.NotifyToSystem.NotifyDelegateOnSeatStatusToCd(message.Seat.MulticosUnitId,
                        message.Seat.OnSeatStatus.Translate<SeatStatus>(), message.Seat.AuthenticationType, 0);
                    if (_dealer.Data.ActiveMeetingIsParticipantMandatory)
                    {
                        Service<IRoomConfigurationService>.Use(service =>
                        {
                            message.Seat.SetDiscussionCapability(service, false);
                        });
                    }

                    break;
                case DelegateOnSeatStatus.DelegatePresent:
                case DelegateOnSeatStatus.DelegatePresentViaAuthorityBadge:
                    _dealer.NotifyToSystem.NotifyDelegateOnSeatStatusToCd(message.Seat.MulticosUnitId,
                        message.Seat.OnSeatStatus.Translate<SeatStatus>(), message.Seat.AuthenticationType, 0);

                    // Discussion is enabled and the temporary flag cleared only when participants
                    // are mandatory. Then the badge indication is sent, and login is published
                    // last.
                    if (_dealer.Data.ActiveMeetingIsParticipantMandatory)
                    {
                        Service<IRoomConfigurationService>.Use(service =>
                        {
                            message.Seat.SetDiscussionCapability(service, true);
                            message.Seat.SetDiscussionCapabilityTemporary(false);
                        });
                    }

                    LoginWithBadgeIndication(message.Seat);
                    EventAggregatorUtility.GetInstance().Publish(new MeetingUserLogIn(message.Seat));

                    break;
                // WrongCredentialsEntered also sends a badge indication, but VotingStartedWrongBadgeIn does not.
                case DelegateOnSeatStatus.WrongCredentialsEntered:
                    _dealer.NotifyToClients.SeatingWrongCredential(message.Seat.Number,
                        message.Seat.AuthenticationType);
                    _dealer.NotifyToSystem.NotifyDelegateOnSeatStatusToCd(message.Seat.MulticosUnitId,
                        message.Seat.OnSeatStatus.Translate<SeatStatus>(), message.Seat.AuthenticationType, 0);

                    LoginWithBadgeIndication(message.Seat);

                    break;
                case DelegateOnSeatStatus.VotingStartedWrongBadgeIn:
                    // Clients and the system get the wrong credential, but there is no badge
                    // indication and nothing is published.
                    _dealer.NotifyToClients.SeatingWrongCredential(message.Seat.Number,
                        message.Seat.AuthenticationType);
                    _dealer.NotifyToSystem.NotifyDelegateOnSeatStatusToCd(message.Seat.MulticosUnitId,
                        message.Seat.OnSeatStatus.Translate<SeatStatus>(), message.Seat.AuthenticationType, 0);

                    break;
                case DelegateOnSeatStatus.VotingStartedAuthorityBadgeIn:
                    MeetingUser meetingUser = null;
                    // AuthorityToDelegateId is looked up as a UserId. The resolved meeting user's
                    // Id is sent as a string, or null when the seat has no VoteAuthority or no
                    // match is found.
                    if (message.Seat.OnSeatMeetingUser?.VoteAuthority != null)
                    {
                        meetingUser = _dealer.LoginData.GetMeetingUserByDelegateId(
                            message.Seat.OnSeatMeetingUser.VoteAuthority.AuthorityToDelegateId);
                    }

                    _dealer.NotifyToSystem.NotifyDelegateOnSeatStatusToCd(message.Seat.MulticosUnitId,
                        message.Seat.OnSeatStatus.Translate<SeatStatus>(), message.Seat.AuthenticationType, 0,
                        meetingUser?.Id.ToString());
                    // An authority badge during a vote still publishes a login for the seat.
                    EventAggregatorUtility.GetInstance().Publish(new MeetingUserLogIn(message.Seat));

                    break;
            }

            // Runs for every status, so clients always get the seat status and its BadgeState
            // mapping.
            _dealer.NotifyToClients.DelegateOnSeatStatusChanged(message.Seat.Number,
                message.Seat.AuthenticationType, message.Seat.OnSeatMeetingUser, message.Seat.OnSeatStatus);
            _dealer.NotifyToClients.BadgeStateUpdated(new SeatBadgeState(message.Seat.Number,
                BadgeStateConverter(message.Seat.OnSeatStatus)));
        }

        public void ResetSeats()
        {
            // Only seats that currently hold a user are reset.
            foreach (var seat in SeatsWithMeetingUserNotNull)
            {
                seat.ResetMeetingDelegate();
            }
        }

        public void RemoveMeetingDelegateFromSeat(MeetingSeat seat)
        {
            // The user is unseated in Data.Meetings first. If the returned id matches no user, the
            // exception is thrown after that unseat has already happened.
            var meetingUserId = Data.Meetings.UnseatMeetingUser(Data.ActiveMeetingId, seat.Number);
            // .Result blocks the calling thread until the lookup completes.
            var meetingUser = Data.Meetings.GetMeetingUserById(Data.ActiveMeetingId, meetingUserId).Result;
            if (meetingUser is null)
            {
                throw new MeetingDelegateNotFoundException();
            }

            EventAggregatorUtility.GetInstance().Publish(new MeetingUserUnjoined
            {
                MeetingUser = meetingUser,
                SeatId = seat.Id
            });

            UnseatMeetingDelegate(seat);

            Data.Dealer.NameplateManager.ClearNameplateOfSeat(seat);
            // LoginManagement reads seat.OnSeatMeetingUser before
            // MeetingSeat.UnseatMeetingDelegate runs on the next line, and is passed a null seat.
            _dealer.LoginManagement.NotifyMeetingDelegateStatusChanged(seat.OnSeatMeetingUser, null);
            seat.UnseatMeetingDelegate(Data.ActiveMeetingId, _dealer.NotifyToSystem, _dealer.NotifyToClients);
        }

        public IEnumerable<MeetingSeat> GetMeetingParticipants()
        {
            // Authentication modes use seats where the delegate is present. BadgeOnly uses every
            // seat holding a user. Other modes give an empty list.
            switch (Data.ActiveMeetingIdentifyOption)
            {
                case MeetingAuthenticationMode.AddMeetingUserUponRegistration:
                case MeetingAuthenticationMode.AuthenticateMeetingUser:
                    return Data.Dealer.LoginData.SeatsWithMeetingUserPresent;
                case MeetingAuthenticationMode.BadgeOnly:
                    return Data.Dealer.LoginData.SeatsWithMeetingUserNotNull;
                default:
                    return new List<MeetingSeat>();
            }
        }
    }
}
