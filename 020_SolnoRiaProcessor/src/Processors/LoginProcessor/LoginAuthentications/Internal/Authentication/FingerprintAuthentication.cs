/*
 * Handles a fingerprint reading from a seat while the meeting is not idle. RequestLogin reports
 * the reading to clients, then branches on the active authentication mode. Fixed-seat
 * self-authentication checks the reading against the delegate already assigned to the seat.
 * Free-seat mode either defers to that same check for scheduled delegates, or moves the identified
 * delegate onto this seat, unseating whoever held it and clearing any other seat the delegate
 * held. A newly placed delegate is seated on a background task, and in both modes the voting-right
 * count is published once per handled request.
 */
using System.Linq;
using System.Threading.Tasks;
using SolnoRia.DataAccess;
using SolnoRia.DataAccess.Infrastructure;
using SolnoRia.DataAccess.Repository;
using SolnoRia.Processor.Meetings.Domain;
using SolnoRia.Processor.Mapping;
using SolnoRia.Processor.Meetings;
using SolnoRia.Processor.DelegateLogOut;
using SolnoRia.Processor.Processors.LoginProcessor.LoginAuthentications.Model;

namespace SolnoRia.Processor.Processors.LoginProcessor.LoginAuthentications.Internal.Authentication
{
    public class FingerprintAuthentication : BaseAuthentication, IAuthentication
    {
        /// <summary>
        /// Holds the seat number, fingerprint data, matched meeting delegate id and validation flag
        /// that the steps below read.
        /// </summary>
        private readonly FingerprintAuthenticationRequest _request;

        public FingerprintAuthentication(FingerprintAuthenticationRequest request, DataDealer dealer) : base(dealer, LoginAuthenticationType.Fingerprint)
        {
            _request = request;
        }

        public void RequestLogin()
        {
            // Readings are ignored entirely while the meeting is idle; unlike keypad login, no
            // client event is raised in that case.
            if (!Dealer.Data.IsMeetingIdle)
            {
                MeetingSeat seat = Dealer.LoginData.FetchSeat(_request.SeatNumber);
                // An unknown seat number ends the request without any notification.
                if (seat == null)
                {
                    return;
                }

                MeetingUser meetingDelegate = Dealer.LoginData.FetchMeetingDelegateById(_request.MeetingDelegateId);
                // Clients receive the delegate's user id only when the meeting delegate id
                // resolves; otherwise the event carries just the seat number and the data.
                if (meetingDelegate != null)
                {
                    Dealer.NotifyToClients.FingerprintEvent(seat.Number, _request.Data, meetingDelegate.UserId);
                }
                else
                {
                    Dealer.NotifyToClients.FingerprintEvent(seat.Number, _request.Data);
                }

                // Only these two modes act on the reading; any other identify option stops after
                // the client notification.
                if (Dealer.Data.ActiveMeetingIdentifyOption == MeetingAuthenticationMode.FixedSeatAuthenticateSelf)
                {
                    ValidFingerprintInFixSeatAuthenticationSelfMod(seat, _request.MeetingDelegateId);
                    Dealer.Data.Meetings.NotifyDelegateNumberWithVotingRight();
                }
                else if (Dealer.Data.ActiveMeetingIdentifyOption == MeetingAuthenticationMode.FreeSeat)
                {
                    // The free-seat check returns false only when a background seating task was
                    // started, and that task publishes the count itself, so the count is not
                    // published twice.
                    if (ValidFingerprintInFreeSeatMod(seat, _request.MeetingDelegateId))
                    {
                        Dealer.Data.Meetings.NotifyDelegateNumberWithVotingRight();
                    }
                }
            }
        }

        /// <summary>
        /// Fixed-seat check. A failed validation logs the seat out and reports a wrong credential.
        /// A match with a present occupant only refreshes the authentication type. An assigned but
        /// absent occupant with this id is marked present and joins voting if allowed. An empty
        /// seat or a different occupant is rejected, and a different occupant also has the seat
        /// logged out.
        /// </summary>
        private void ValidFingerprintInFixSeatAuthenticationSelfMod(MeetingSeat seat, int meetingDelegateId)
        {
            if (_request.Validation == false)
            {
                DelegateLoggedOutFactory.Create(true).HandleDelegateLoggedOut(seat.Number);
                seat.WrongCredential(AuthenticationType, Dealer.NotifyToSystem, () =>
                {
                    PublishWrongCredentialToClient(seat.Number, AuthenticationType);
                });

                NotifyMeetingDelegateStatusChanged(seat.OnSeatMeetingUser, seat);
                return;
            }

            if (IsSameDelegateSeated(seat, meetingDelegateId))
            {
                // Example: a delegate seated by keypad who then scans a matching fingerprint has
                // the seat switched to fingerprint, and the new status is sent to the system as
                // well as to clients. A repeat fingerprint scan only re-sends the seated event to
                // clients.
                if (seat.AuthenticationType != AuthenticationType)
                {
                    //Change the authen type to match with authen mean.
                    seat.DelegatePresent(AuthenticationType);

                    Dealer.NotifyToClients.MeetingDelegateSeated(Dealer.Data.ActiveMeetingId, seat.Number, AuthenticationType,
                        seat.OnSeatMeetingUser);
                    Dealer.NotifyToSystem.NotifyDelegateOnSeatStatusToCd(seat.MulticosUnitId,
                        seat.OnSeatStatus.Translate<SeatStatus>(), seat.AuthenticationType);
                }
                else
                {
                    Dealer.NotifyToClients.MeetingDelegateSeated(Dealer.Data.ActiveMeetingId, seat.Number, AuthenticationType,
                        seat.OnSeatMeetingUser);
                }
            }
            else
            {
                // This branch is reached when no present occupant has this id; an empty seat has
                // nobody to mark present.
                if (seat.OnSeatMeetingUser == null)
                {
                    seat.WrongCredential(AuthenticationType, Dealer.NotifyToSystem, () =>
                    {
                        PublishWrongCredentialToClient(seat.Number, AuthenticationType);
                    });
                    return;
                }

                // Because IsSameDelegateSeated failed, this delegate is assigned to the seat but
                // not yet present, so this is their first successful identification.
                if (seat.OnSeatMeetingUser.Id == meetingDelegateId)
                {
                    seat.DelegatePresent(AuthenticationType);
                    NotifyMeetingDelegateStatusChanged(seat.OnSeatMeetingUser, seat);

                    if (CanDelegateParticipateInVoteSession(meetingDelegateId))
                    {
                        Dealer.VotingManager.AddDelegateToVoting(seat.MulticosUnitId, seat.OnSeatMeetingUser);
                    }
                }
                else
                {
                    DelegateLoggedOutFactory.Create(true).HandleDelegateLoggedOut(seat.Number);
                    seat.WrongCredential(AuthenticationType, Dealer.NotifyToSystem, () =>
                    {
                        PublishWrongCredentialToClient(seat.Number, AuthenticationType);
                    });

                    NotifyMeetingDelegateStatusChanged(seat.OnSeatMeetingUser, seat);
                }
            }
        }

        /// <summary>
        /// Free-seat check. It returns true when the caller should publish the voting-right count
        /// itself.
        /// </summary>
        private bool ValidFingerprintInFreeSeatMod(MeetingSeat seat, int meetingDelegateId)
        {
            bool isScheduledMeetingUser =
                Dealer.LoginData.MeetingUsersScheduledInMeeting.Any(y => y.Id == meetingDelegateId);

            // If either the reading's delegate or the current occupant is scheduled for the
            // meeting, the seat is treated as fixed and the fixed-seat rules apply.
            if (isScheduledMeetingUser || (seat.OnSeatMeetingUser != null && seat.OnSeatMeetingUser.IsScheduled == true))
            {
                ValidFingerprintInFixSeatAuthenticationSelfMod(seat, meetingDelegateId);
                return true;
            }
            else
            {
                // A failed reading evicts a present occupant before the wrong-credential report;
                // an empty seat, or one whose occupant is absent, only gets the report.
                if (_request.Validation == false)
                {
                    if (seat.IsDelegatePresent && seat.OnSeatMeetingUser != null)
                    {
                        UnseatMeetingDelegate(seat);

                        seat.WrongCredential(AuthenticationType, Dealer.NotifyToSystem, () =>
                        {
                            PublishWrongCredentialToClient(seat.Number, AuthenticationType);
                        });
                    }
                    else
                    {
                        seat.WrongCredential(AuthenticationType, Dealer.NotifyToSystem, () =>
                        {
                            PublishWrongCredentialToClient(seat.Number, AuthenticationType);
                        });
                    }

                    return true;
                }

                // If the same delegate is already present, the seat is kept and at most its
                // authentication type is switched, exactly as in fixed-seat mode.
                if (seat.IsDelegatePresent && seat.OnSeatMeetingUser != null)
                {
                    if (seat.OnSeatMeetingUser.Id == meetingDelegateId)
                    {
                        if (seat.AuthenticationType != AuthenticationType)
                        {
                            //Change the authen type to match with authen mean.
                            seat.DelegatePresent(AuthenticationType);

                            Dealer.NotifyToClients.MeetingDelegateSeated(Dealer.Data.ActiveMeetingId, seat.Number, AuthenticationType,
                                seat.OnSeatMeetingUser);
                            Dealer.NotifyToSystem.NotifyDelegateOnSeatStatusToCd(seat.MulticosUnitId,
                                seat.OnSeatStatus.Translate<SeatStatus>(), seat.AuthenticationType);
                        }
                        else
                        {
                            Dealer.NotifyToClients.MeetingDelegateSeated(Dealer.Data.ActiveMeetingId, seat.Number, AuthenticationType,
                                seat.OnSeatMeetingUser);
                        }

                        return true;
                    }
                    else
                    {
                        // A different delegate holds the seat, so that delegate is unseated and
                        // the seat is marked temporarily empty before the new one is placed.
                        UnseatMeetingDelegate(seat);
                        seat.NoDelegatePresentTemporary();
                    }
                }

                // An id that resolves to no meeting delegate is reported as a wrong credential,
                // using the vote-specific variant while a vote is ongoing.
                MeetingUser meetingDelegate= Dealer.LoginData.FetchMeetingDelegateById(meetingDelegateId);
                if (meetingDelegate == null)
                {
                    if (Dealer.VotingManager.IsVotingOngoing)
                    {
                        seat.WrongCredentialDuringVote(AuthenticationType, Dealer.NotifyToSystem, () =>
                        {
                            PublishWrongCredentialToClient(seat.Number, AuthenticationType);
                        });
                    }
                    else
                    {
                        seat.WrongCredential(AuthenticationType, Dealer.NotifyToSystem, () =>
                        {
                            PublishWrongCredentialToClient(seat.Number, AuthenticationType);
                        });
                    }
                    return true;
                }

                // A delegate holds only one seat, so any other seat they occupy is unseated and
                // emptied first. SingleOrDefault throws if the delegate appears on more than one
                // seat.
                var existingSeat = Dealer.LoginData.SeatsWithMeetingUserNotNull.SingleOrDefault(y => y.OnSeatMeetingUser.Id == meetingDelegate.Id);
                if (existingSeat != null)
                {
                    UnseatMeetingDelegate(existingSeat);
                    existingSeat.NoDelegatePresent();
                }

                // The user id is passed, not the meeting delegate id, because AssignDelegateToSeat
                // looks the meeting user up by delegate id.
                return AssignDelegateToSeat(meetingDelegate.UserId, seat);
            }
        }

        /// <summary>
        /// Looks up the meeting user for the delegate and, if found, seats them on a background
        /// task. Allocation must succeed before the seat is updated, voting is joined and the
        /// nameplate is refreshed, while the voting-right count is published either way. The method
        /// returns true only when no meeting user was found, which tells the caller to publish the
        /// count because no task will.
        /// </summary>
        private bool AssignDelegateToSeat(int delegateId, MeetingSeat seat)
        {
            var meetingUser = Dealer.LoginData.GetMeetingUserByDelegateId(delegateId);
            if (meetingUser != null)
            {
                Task.Run(() =>
                {
                    if (Dealer.LoginManagement.AllocateMeetingUserOnSeat(meetingUser.Id, seat.Id))
                    {
                        InviteDelegateToSeat(meetingUser, seat);

                        if (CanDelegateParticipateInVoteSession(meetingUser.Id))
                        {
                            Dealer.VotingManager.AddDelegateToVoting(seat.MulticosUnitId, seat.OnSeatMeetingUser);
                        }

                        Dealer.NameplateManager.UpdateNameplateOfSeat(seat, delegateId);
                    }

                    Dealer.Data.Meetings.NotifyDelegateNumberWithVotingRight();
                });
            }

            return meetingUser == null;
        }

        /// <summary>
        /// Clears the seat's previous holder in both the login data and on the seat before inviting
        /// the new meeting user. It then marks that user present with this authentication type and
        /// notifies the status change.
        /// </summary>
        private void InviteDelegateToSeat(MeetingUser meetingDelegate, MeetingSeat seat)
        {
            Dealer.LoginData.UnseatMeetingDelegate(seat);
            seat.UnseatMeetingDelegate(Dealer.NotifyToSystem);
            seat.InviteMeetingUser(meetingDelegate, Dealer.NotifyToSystem);
            seat.DelegatePresent(AuthenticationType);
            NotifyMeetingDelegateStatusChanged(meetingDelegate, seat);
        }

        /// <summary>
        /// Logs the seat out first, then clears the occupant locally only if LoginManagement
        /// confirms the unseat; otherwise the local seat, nameplate and vote entries are left as
        /// they are. It requires a non-null seat.OnSeatMeetingUser, and reads that occupant for the
        /// status notification before seat.UnseatMeetingDelegate runs.
        /// </summary>
        private void UnseatMeetingDelegate(MeetingSeat seat)
        {
            DelegateLoggedOutFactory.Create(true).HandleDelegateLoggedOut(seat.Number);
            if (Dealer.LoginManagement.UnseatMeetingDelegate(seat.OnSeatMeetingUser.Id))
            {
                Dealer.LoginData.UnseatMeetingDelegate(seat);
                NotifyMeetingDelegateStatusChanged(seat.OnSeatMeetingUser, null);
                seat.UnseatMeetingDelegate(Dealer.NotifyToSystem);
                Dealer.NameplateManager.ClearNameplateOfSeat(seat);

                // The seat's vote entry is removed only while a vote is running.
                if (Dealer.VotingManager.IsVotingOngoing)
                {
                    Dealer.VotingManager.RemoveVoteUserFromVoting(seat.MulticosUnitId, seat.Id);
                }
            }
        }

        /// <summary>
        /// Returns true only for a present occupant with this meeting delegate id; an assigned but
        /// absent delegate does not count.
        /// </summary>
        private bool IsSameDelegateSeated(MeetingSeat seat, int meetingDelegateId)
        {
            return seat.IsDelegatePresent && seat.OnSeatMeetingUser != null && seat.OnSeatMeetingUser.Id == meetingDelegateId;
        }
    }
}
