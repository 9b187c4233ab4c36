/*
 * Applies logouts to meeting seats and keeps the seat assignments of meeting users in the
 * database. LogOut picks a mode-specific routine from the active meeting identify option; the
 * routines combine three same-named steps, the database UnseatMeetingDelegate here, LoginData's
 * in-memory one and the seat's own, with voting-status changes and removal from a running vote.
 * AllocateMeetingUserOnSeat and AddUserIntoMeeting write seat, group and speech-time data through
 * Entity Framework contexts, and both return false or null on failure, logging any exception
 * rather than throwing.
 */
using System;
using System.Collections.Generic;
using System.Data.Objects;
using System.Linq;
using CodeProject.Data.Entity;
using SolnoRia.DataAccess;
using SolnoRia.DataAccess.Infrastructure;
using SolnoRia.DataAccess.Repository.Meetings;
using SolnoRia.Processor.Caliburn.Micro;
using SolnoRia.Processor.DelegateLogOut;
using SolnoRia.Processor.InternalEventShared.MeetingEvents;
using SolnoRia.Processor.Meetings.Domain;
using SolnoRia.Processor.Meetings.Specifications;
using SolnoRia.Processor.Services.RoomConfiguration;
using NLog;
using ServerShared.Exceptions;

namespace SolnoRia.Processor.Processors.LoginProcessor
{
    public class LoginManagement
    {
        private readonly DataDealer _dealer;
        /// <summary>
        /// Reads the shared ConferenceData.Instance on every access; used for the active meeting
        /// id, the lock object in AddUserIntoMeeting and the system notification in the
        /// no-authentication logout.
        /// </summary>
        private ConferenceData Data => ConferenceData.Instance;
        private readonly Logger _logger = LogManager.GetCurrentClassLogger();

        public LoginManagement(DataDealer dataDealer)
        {
            _dealer = dataDealer;
        }

        /// <summary>
        /// Exceptions from any step are logged and swallowed, so callers get no failure signal. A
        /// null seat ends here as a logged exception. A mode not listed in the switch skips the
        /// mode step but still reaches the final status update.
        /// </summary>
        public void LogOut(MeetingSeat seat)
        {
            try
            {
                switch (_dealer.Data.ActiveMeetingIdentifyOption)
                {
                    case SolnoRia.MeetingAuthenticationMode.FixedSeatAuthenticateSelf:
                        LogOutInFixedSeatAuthenticateSelfMod(seat, DelegateLoggedOutFactory.Create(true));
                       
                        break;
                    case SolnoRia.MeetingAuthenticationMode.FixedSeatNoAuthentication:
                        LogOutInFixedSeatNoAuthenticationMod(seat);
                        break;
                    case SolnoRia.MeetingAuthenticationMode.FreeSeat:
                        // IsScheduled null counts as false, so only unscheduled users lose their
                        // nameplate; scheduled users are routed to the fixed-seat logic inside
                        // LogOutInFreeSeatMod.
                        if (seat.OnSeatMeetingUser != null)
                        {
                            if (!seat.OnSeatMeetingUser.IsScheduled.GetValueOrDefault())
                            {
                                _dealer.NameplateManager.ClearNameplateOfSeat(seat);
                            }
                        }
                        LogOutInFreeSeatMod(seat, DelegateLoggedOutFactory.Create(true));
                        break;
                }

                // Runs after the mode step for any seat still referencing a user, setting the
                // during-vote or plain absent status according to whether a vote has started.
                if (seat.OnSeatMeetingUser != null)
                {
                    if (_dealer.VotingManager.VotingStatus == VotingStatus.VotingStarted)
                    {
                        seat.NoDelegatePresentDuringVote();
                    }
                    else
                    {
                        seat.NoDelegatePresent();
                    }
                }
            }
            catch (Exception ex)
            {
               _logger.Error(ex);
            }
        }

        /// <summary>
        /// Self-authenticating fixed seats keep their user assigned; only presence changes. The
        /// logged-out action fires only when a delegate is present and a user is on the seat, in
        /// both branches, and removal from the vote happens only while voting has started.
        /// </summary>
        private void LogOutInFixedSeatAuthenticateSelfMod(MeetingSeat seat, IDelegateLoggedOutDueToBadgeRemoved action)
        {
            if (_dealer.VotingManager.VotingStatus != VotingStatus.VotingStarted)
            {
                if (seat.IsDelegatePresent && seat.OnSeatMeetingUser != null)
                {
                    action.HandleDelegateLoggedOut(seat.Number);
                }

                // A seat still in VotingStartedAuthorityBadgeIn status is reset to absent even
                // when no user is on it.
                if (seat.OnSeatStatus == DelegateOnSeatStatus.VotingStartedAuthorityBadgeIn || seat.OnSeatMeetingUser != null)
                {
                    seat.NoDelegatePresent();
                    NotifyMeetingDelegateStatusChanged(seat.OnSeatMeetingUser, seat);
                }
            }
            else
            {
                if (seat.IsDelegatePresent && seat.OnSeatMeetingUser != null)
                {
                    action.HandleDelegateLoggedOut(seat.Number);
                }

                // A seat with its authority badge in is removed from the vote even if IsDelegatePresent is
                // false, so this check comes before the IsDelegatePresent branch.
                if (seat.OnSeatStatus == DelegateOnSeatStatus.VotingStartedAuthorityBadgeIn)
                {
                    seat.NoDelegatePresentDuringVote();
                    NotifyMeetingDelegateStatusChanged(seat.OnSeatMeetingUser, seat);
                    _dealer.VotingManager.RemoveVoteUserFromVoting(seat.MulticosUnitId, seat.Id);
                }
                else if (seat.IsDelegatePresent)
                {
                    seat.NoDelegatePresentDuringVote();
                    NotifyMeetingDelegateStatusChanged(seat.OnSeatMeetingUser, seat);
                    _dealer.VotingManager.RemoveVoteUserFromVoting(seat.MulticosUnitId, seat.Id);
                }
                else
                {
                    // Neither badged in nor present: the status still changes, but there is
                    // nothing to remove from the vote.
                    seat.NoDelegatePresentDuringVote();
                    NotifyMeetingDelegateStatusChanged(seat.OnSeatMeetingUser, seat);
                }
            }
        }

        

        /// <summary>
        /// The logged-out action runs before LoginData removes the delegate from the seat. The
        /// system status notice sends no login type, 0 and an empty string, and the discussion
        /// capability is withdrawn only when that notice is allowed and participants are mandatory.
        /// </summary>
        private void LogOutInFixedSeatNoAuthenticationMod(MeetingSeat seat)
        {
            if (seat == null)
                throw new SeatNotFoundException();

            DelegateLoggedOutFactory.Create(true).HandleDelegateLoggedOut(seat.Number);
            _dealer.LoginData.RemoveMeetingDelegateFromSeat(seat);

            if (_dealer.LoginData.CanNotifyDelegateOnSeatToSystem)
            {
                Data.Dealer.NotifyToSystem.NotifyDelegateOnSeatStatusToCd(seat.MulticosUnitId,
                    SeatStatus.NoDelegatePresent, LoginAuthenticationType.None, 0,
                    string.Empty, default(int?));

                if (_dealer.Data.ActiveMeetingIsParticipantMandatory)
                {
                    // Use hands a room configuration service to the lambda, which turns the seat's
                    // discussion capability off.
                    Extensions.Service<IRoomConfigurationService>.Use(service => 
                        seat.SetDiscussionCapability(service, false));
                }
            }
        }

        /// <summary>
        /// Scheduled users follow the self-authenticating fixed-seat logic and stay assigned to the
        /// seat. Others are unseated in three steps, database first through this class's
        /// UnseatMeetingDelegate, then LoginData, then the seat itself; wherever the database step
        /// is tried, the in-memory steps follow only if it returned true.
        /// </summary>
        private void LogOutInFreeSeatMod(MeetingSeat seat, IDelegateLoggedOutDueToBadgeRemoved action)
        {
            if (seat.OnSeatMeetingUser != null && seat.OnSeatMeetingUser.IsScheduled.GetValueOrDefault())
            {
                LogOutInFixedSeatAuthenticateSelfMod(seat, action);
                return;
            }

            if (_dealer.VotingManager.VotingStatus != VotingStatus.VotingStarted)
            {
                // Example: a present delegate whose database seat is already empty makes
                // UnseatMeetingDelegate return false, so the method returns with the in-memory
                // seat untouched.
                if (seat.IsDelegatePresent || seat.OnSeatStatus == DelegateOnSeatStatus.NoDelegatePresent)
                {
                    if (seat.OnSeatMeetingUser != null)
                    {
                        action.HandleDelegateLoggedOut(seat.Number);

                        if (!UnseatMeetingDelegate(seat.OnSeatMeetingUser.Id))
                            return;
                        _dealer.LoginData.UnseatMeetingDelegate(seat);
                        NotifyMeetingDelegateStatusChanged(seat.OnSeatMeetingUser, null);
                        seat.UnseatMeetingDelegate(_dealer.NotifyToSystem);
                        seat.NoDelegatePresent();
                        return;
                    }
                }

                // Reached when no user is on the seat, or when no one is present and the status is
                // not NoDelegatePresent. The in-memory seat is cleared without touching the database.
                _dealer.LoginData.UnseatMeetingDelegate(seat);
                NotifyMeetingDelegateStatusChanged(seat.OnSeatMeetingUser, null);
                seat.UnseatMeetingDelegate(_dealer.NotifyToSystem);
                seat.NoDelegatePresent();
            }
            else
            {
                // While a vote runs, a present delegate is unseated and removed from the vote only
                // when the database step succeeds; on failure nothing else changes, yet the method
                // still returns.
                if (seat.IsDelegatePresent && seat.OnSeatMeetingUser != null)
                {
                    action.HandleDelegateLoggedOut(seat.Number);

                    if (UnseatMeetingDelegate(seat.OnSeatMeetingUser.Id))
                    {
                        _dealer.LoginData.UnseatMeetingDelegate(seat);
                        NotifyMeetingDelegateStatusChanged(seat.OnSeatMeetingUser, null);
                        seat.UnseatMeetingDelegate(_dealer.NotifyToSystem);
                        seat.NoDelegatePresentDuringVote();
                        _dealer.VotingManager.RemoveVoteUserFromVoting(seat.MulticosUnitId, seat.Id);
                    }
                    return;
                }

                // Same as the branch above but without the logged-out action, for a seat in
                // VotingStartedAuthorityBadgeIn status with a user on it.
                if (seat.OnSeatStatus == DelegateOnSeatStatus.VotingStartedAuthorityBadgeIn && seat.OnSeatMeetingUser != null)
                {
                    if (UnseatMeetingDelegate(seat.OnSeatMeetingUser.Id))
                    {
                        _dealer.LoginData.UnseatMeetingDelegate(seat);
                        NotifyMeetingDelegateStatusChanged(seat.OnSeatMeetingUser, null);
                        seat.UnseatMeetingDelegate(_dealer.NotifyToSystem);
                        seat.NoDelegatePresentDuringVote();
                        _dealer.VotingManager.RemoveVoteUserFromVoting(seat.MulticosUnitId, seat.Id);
                    }
                    return;
                }

                // No delegate to unseat: only the status changes, and the vote list is left as is.
                seat.NoDelegatePresentDuringVote();
            }
        }

        /// <summary>
        /// Moves the active meeting's user slot on a seat to meeting user muId in one SaveChanges.
        /// Returns false for an unknown seat or any exception. An unknown muId still clears the old
        /// occupant and returns true.
        /// </summary>
        public bool AllocateMeetingUserOnSeat(int muId, Guid seatId)
        {
            try
            {
                using (var db = new CoCoSEntities())
                {
                    ((ObjectContext)db).ContextOptions.LazyLoadingEnabled = false;

                    var seat = db.RoomNodeSet.OfType<Seat>().FirstOrDefault(y => y.Id == seatId);
                    if (seat == null)
                    {
                        return false;
                    }

                    seat.MeetingUsers.Load();

                    // Only the first user of the active meeting on this seat is detached; users of
                    // other meetings stay.
                    var oldMu =
                        seat.MeetingUsers.FirstOrDefault(y => y.MeetingId == Data.ActiveMeetingId);
                    if (oldMu != null)
                    {
                        seat.MeetingUsers.Remove(oldMu);
                        oldMu.SeatId = null;
                        oldMu.Seat = null;
                    }

                    var mu = db.MeetingUserSet.FirstOrDefault(y => y.Id == muId);
                    if (mu != null)
                    {
                        mu.SeatReference.Load();
                        mu.IndividualSpeechTimeSettingsReference.Load();

                        mu.Seat = seat;
                        mu.SeatId = seat.Id;

                        // Existing individual settings are kept; missing ones are copied from the
                        // timer manager's current settings, or else defaulted to 5 minutes of
                        // speech with a 1 minute warning.
                        if (mu.IndividualSpeechTimeSettings == null)
                        {
                            if (_dealer.TimerManager.CurrentIndividualSpeechTimeSettings != null)
                            {
                                mu.IndividualSpeechTimeSettings = _dealer.TimerManager.CurrentIndividualSpeechTimeSettings.CopyThisInstance();
                            }
                            else
                            {
                                mu.IndividualSpeechTimeSettings = new IndividualSpeechTimeSettings
                                {
                                    IncludeChairman = false,
                                    IsGlobal = false,
                                    CountDown = true,
                                    IsRunning = true,
                                    ResetAfterTurnOff = true,
                                    IsIndicateWarningOnMicrophone = true,
                                    SpeechTime = new TimeSpan(0, 5, 0),
                                    WarningTime = new TimeSpan(0, 1, 0)
                                };
                            }
                            
                        }
                    }

                    db.SaveChanges();
                    return true;
                }
            }
            catch (Exception e)
            {
                _logger.Error(e, e.Message);
                return false;
            }
        }

        /// <summary>
        /// Adds user userId to meeting meetingId on seat seatId and returns the stored meeting
        /// user, or null when the user or meeting is missing or any step throws. An unknown seat id
        /// leaves the user without a seat. The lock serializes calls that lock the same object, so
        /// the membership check and the insert below are not interleaved.
        /// </summary>
        public MeetingUser AddUserIntoMeeting(int meetingId, int userId, Guid seatId)
        {
            try
            {
                lock (Data.Dealer.LoginData.MeetingUsersInActiveMeeting)
                {
                    using (var unitOfWork = new EfUnitOfWork())
                    {
                        unitOfWork.SetLazyLoadingEnabled(true);

                        var user = unitOfWork.Context.UserSet.SingleOrDefault(x => x.Id == userId);
                        if (user == null)
                        {
                            return null;
                        }

                        var meeting = new MeetingRepository(unitOfWork).Query(new MeetingByIdSpec(meetingId));
                        if (meeting == null)
                        {
                            return null;
                        }
                       
                        var seat = unitOfWork.Context.RoomNodeSet.OfType<Seat>().Include(o => o.Units)
                            .SingleOrDefault(o => o.Id == seatId);

                        // A user already in the meeting is only reseated and returned; this early
                        // return skips the group setup and the UsersInMeetingAdded notification.
                        if (meeting.MeetingUsers.Any(o => o.UserId == user.Id))
                        {
                            var delegate1 = new MeetingDelegateRepository(unitOfWork)
                                .Query(new MeetingDelegateByMeetingIdAndDelegateIdIncludeAllSpec(meetingId, user.Id));
                            delegate1.Seat = seat;
                            delegate1.SeatId = seat?.Id;

                            unitOfWork.Commit();
                            return delegate1;
                        }

                        var md = new MeetingUser
                        {
                            User = user,
                            MeetingId = meeting.Id,
                            Meeting = meeting,
                            UserId = user.Id,
                            Seat = seat,
                            SeatId = seat?.Id
                        };
                        meeting.MeetingUsers.Add(md);
                        // The new meeting user is saved before any group work, and each new
                        // meeting group is saved on its own before being linked; the final
                        // SaveChanges stores the links and speech-time settings.
                        unitOfWork.Context.SaveChanges();

                        if (md.User != null && md.User.Groups != null)
                        {
                            foreach (var group in md.User.Groups)
                            {
                                // A meeting group is created only for user groups the meeting
                                // lacks, with settings copied from the meeting or defaulted
                                // (disabled, 5 minutes, 1 minute warning); MeetingGroupAdded is
                                // published after it is saved. Existing groups just gain the user.
                                if (meeting.MeetingGroups.All(x => x.GroupId != @group.Id))
                                {
                                    var meetingGroup = new MeetingGroup
                                    {
                                        Meeting = meeting,
                                        Group = @group,
                                        GroupId = @group.Id
                                    };
                                    if (meeting.GroupSpeechTimeSettings != null)
                                    {
                                        meetingGroup.GroupSpeechTimeSettings =
                                            meeting.GroupSpeechTimeSettings.CopyThisInstance();
                                    }
                                    else
                                    {
                                        meetingGroup.GroupSpeechTimeSettings = new GroupSpeechTimeSettings
                                        {
                                            IsEnabled = false,
                                            IncludeChairman = false,
                                            IsGlobal = false,
                                            CountDown = true,
                                            IsRunning = true,
                                            SpeechTime = new TimeSpan(0, 5, 0),
                                            WarningTime = new TimeSpan(0, 1, 0)
                                        };
                                    }

                                    meetingGroup.GroupSpeechTimeSettings.IsDifferent = false;
                                    unitOfWork.Context.MeetingGroupSet.AddObject(meetingGroup);
                                    unitOfWork.Context.SaveChanges();

                                    EventAggregatorUtility.GetInstance().Publish(new MeetingGroupAdded
                                    {
                                        MeetingGroup = meetingGroup
                                    });

                                    meetingGroup.MeetingUsers.Add(md);
                                    md.MeetingGroups.Add(meetingGroup);
                                }
                                else
                                {
                                    var mg = meeting.MeetingGroups.FirstOrDefault(x => x.GroupId == @group.Id);
                                    if (mg != null)
                                    {
                                        mg.MeetingUsers.Add(md);
                                        md.MeetingGroups.Add(mg);
                                    }
                                }
                            }
                        }
                        if (meeting.IndividualSpeechTimeSettings != null)
                        {
                            md.IndividualSpeechTimeSettings = meeting.IndividualSpeechTimeSettings.CopyThisInstance();
                        }
                        else
                        {
                            md.IndividualSpeechTimeSettings = new IndividualSpeechTimeSettings
                            {
                                IncludeChairman = false,
                                IsGlobal = false,
                                CountDown = true,
                                IsRunning = true,
                                ResetAfterTurnOff = true,
                                IsIndicateWarningOnMicrophone = true,
                                SpeechTime = new TimeSpan(0, 5, 0),
                                WarningTime = new TimeSpan(0, 1, 0)
                            };
                        }

                        // IsDifferent is reset to false whether the settings were copied or
                        // defaulted.
                        md.IndividualSpeechTimeSettings.IsDifferent = false;
                        unitOfWork.Context.SaveChanges();
                    }

                    // A fresh unit of work reloads the meeting user with the include-all spec, so
                    // clients are notified with, and the caller receives, the stored entity; if it
                    // is not found, null is returned without notifying.
                    using (var unitOfWork = new EfUnitOfWork())
                    {
                        var meetingUser = new MeetingDelegateRepository(unitOfWork)
                            .Query(new MeetingDelegateByMeetingIdAndDelegateIdIncludeAllSpec(meetingId, userId));

                        if (meetingUser != null)
                        {
                            _dealer.NotifyToClients.UsersInMeetingAdded(meetingId, new List<MeetingUser> { meetingUser });
                        }

                        return meetingUser;
                    }
                }
            }
            catch (Exception e)
            {
                _logger.Error(e);
                return null;
            }
        }

        /// <summary>
        /// Clears the database seat of one meeting user and commits. Returns true only when the
        /// user exists and had a seat; a missing user, no seat or an exception gives false. Lazy
        /// loading is enabled because Seat and its MeetingUsers are read without explicit loading.
        /// </summary>
        public bool UnseatMeetingDelegate(int meetingUserId)
        {
            try
            {
                using (var unitOfWork = new EfUnitOfWork())
                {
                    unitOfWork.SetLazyLoadingEnabled(true);
                    var mu = unitOfWork.Context.MeetingUserSet.FirstOrDefault(o => o.Id == meetingUserId);
                    if (mu != null && mu.Seat != null)
                    {
                        mu.Seat.MeetingUsers.Remove(mu);
                        mu.SeatId = null;
                        mu.Seat = null;
                        unitOfWork.Commit();
                        return true;
                    }
                }

                return false;
            }
            catch (Exception e)
            {
                _logger.Error(e, e.Message);
                return false;
            }
        }

        public void NotifyMeetingDelegateStatusChanged(MeetingUser meetingDelegate, MeetingSeat seat)
        {
        }
    }
}
