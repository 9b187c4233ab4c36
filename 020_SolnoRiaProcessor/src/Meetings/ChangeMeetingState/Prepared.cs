/*
 * Moves a meeting into the Prepared state, the only transition this state object carries out, and
 * prepares the processor's in-memory data for it to run. One unit of work loads the meeting,
 * demotes any other prepared meeting in the active room, fills in missing conference settings,
 * seat details and speech time settings from defaults, and saves. It then hands users, groups and
 * seats to the login data, sends nameplates, sets the authentication options and notifies the
 * event aggregator, clients and the external status API. The state the meeting had before this
 * call is stored on the meeting manager, where Running reads it to tell a resume from a fresh
 * start.
 */
using System;
using System.Collections.Generic;
using System.Data.Objects;
using System.Linq;
using System.Threading.Tasks;
using CodeProject.Data.Entity;
using SolnoRia.DataAccess;
using SolnoRia.DataAccess.Infrastructure;
using SolnoRia.Processor.Caliburn.Micro;
using SolnoRia.Processor.Extensions;
using SolnoRia.Processor.InternalEventShared.MeetingEvents;
using ServerShared.Dto;

namespace SolnoRia.Processor.Meetings.ChangeMeetingState
{
    public class Prepared : State
    {
        public Prepared(DataDealer dealer) : base(dealer) { }

        public override void HandleEdited(int meetingId)
        {
            throw new NotImplementedException();
        }

        public override void HandleStopped(int meetingId)
        {
            throw new NotImplementedException();
        }

        public override void HandleNew(int meetingId)
        {
            throw new NotImplementedException();
        }

        public override void HandlePaused(int meetingId)
        {
            throw new NotImplementedException();
        }

        public override void HandlePrepared(int meetingId)
        {
            // Room data is cached and seat properties updated before the unit of work opens,
            // because CurrentSeats is read further down both for seat details and for speak
            // priorities.
            _dealer.Data.Rooms.Cache();
            _dealer.Data.Rooms.UpdateSeatProperties();

            using (EfUnitOfWork unitOfWork = new EfUnitOfWork())
            {
                Meeting meeting =
                    unitOfWork.Context.MeetingSet.Include(x => x.MeetingRooms)
                        .Include(x => x.MeetingUsers)
                        .Include(x => x.ConferenceSettings)
                        .Include(x => x.MeetingSeatDetails)
                        .SingleOrDefault(m => m.Id == meetingId);


                //Update active old meeting to New if active in room.
                var currentState = meeting.State;
                // Computed before the query so that the expression compares against a plain string
                // value rather than a ToString call inside the query.
                var strPrepared = MeetingStatus.Prepared.ToString();
                // SingleOrDefault throws if more than one prepared meeting matches the active
                // room. If the meeting being prepared is itself already prepared, the context
                // returns the same tracked entity, and the assignment further down sets it back to
                // Prepared.
                var activeOldMeeting =
                    unitOfWork
                        .Context
                        .MeetingSet
                        .Include("MeetingRooms")
                        .Where(m => m.MeetingRooms.Any(x => x.RoomId == _dealer.Data.ActiveRoom))
                        .SingleOrDefault(x => x.State == strPrepared);

                // The previously prepared meeting in this room drops back to New so that
                // only the new one remains prepared.
                if (activeOldMeeting != null)
                    activeOldMeeting.MeetingState = MeetingStatus.New;

                // Settings already stored for the meeting are kept. Only a meeting without any
                // gets a copy of the microphone manager's current conference mode.
                if (meeting.ConferenceSettings == null)
                {
                    OperationMode om = _dealer.MicrophoneManager.GetConferenceSettings().ConferenceMode;

                    meeting.ConferenceSettings = new ConferenceSettings
                    {
                        Mode = om.Mode.ToString(),
                        ActivationType = (int)om.ActivatedType,
                        AllowOverride = om.OverrideOption,
                        NumberOfSpeakers = om.MaximumAllowedActive,
                        AllowSwitchOffMic = om.DelegateSwitchOffMicAllowed,
                        AllowCancelRequest = om.DelegateCancelRequestAllowed,
                        EnabledReply = om.EnableReply,
                        NextPersonToSpeakIndication = om.Nextpersonspeak
                    };
                }

                // Each seat of the current room without a detail row gets one. Because Add puts
                // the row into the same collection that Any searches, a number is never added
                // twice. For example, with seats 1, 2, null and null and an existing row for 1,
                // rows for 2 and 0 are added: both unnumbered seats map to 0, so only the first of
                // them gets a row.
                foreach (Seat seat in _dealer.Data.Rooms.CurrentSeats)
                {
                    if (!meeting.MeetingSeatDetails.Any(x => x.SeatNumber == seat.Number.GetValueOrDefault()))
                    {
                        meeting.MeetingSeatDetails.Add(
                            new MeetingSeatDetail
                            {
                                MeetingId = meeting.Id,
                                SeatNumber = seat.Number.GetValueOrDefault(),
                                SensitivityOffset = seat.SensitivityOffset
                            });
                    }
                }

                // Document validation gets this unit of work, so anything it stages in the context
                // is committed by the same SaveChanges as the state change.
                _dealer.DocumentManager.ValidateDocuments(unitOfWork, meetingId);
                meeting.MeetingState = MeetingStatus.Prepared;
                unitOfWork.Context.SaveChanges();
                // The in-memory prepared meeting is set only after the save succeeds. If
                // SaveChanges throws, the processor's active data is left unchanged.
                _dealer.Data.SetPreparedMeeting(meeting.Id);
                _dealer.Data.SetActiveMeetingIsParticipantMandatory(meeting.IsParticipantMandatory);

                // Runs without being awaited. An exception inside it does not reach this method.
                Task.Run(() => { _dealer.DocumentManager.NotifyFilesToNFS(meeting.Id); });

                var meetingUsers = _dealer.Data.Meetings.GetAllMeetingUsers(meeting.Id, unitOfWork.Context);
                // Copies are taken before the users are detached and given to the login data, and
                // the size of this list decides the API feedback near the end.
                List<MeetingUser> backUpMeetingUserList = new List<MeetingUser>();
                foreach (MeetingUser meetingUser in meetingUsers)
                {
                    backUpMeetingUserList.Add(meetingUser.CopyThisInstance());
                }
                var meetingGroups =
                    unitOfWork.Context.MeetingGroupSet.Include(s => s.Group)
                        .Include(s => s.GroupSpeechTimeSettings)
                        .Where(x => x.Meeting.Id == meetingId)
                        .ToList();
                // Seats are chosen by the active synoptic, not by the meeting. The speak
                // priorities set on them below are written by whichever of the settings blocks'
                // SaveChanges calls runs.
                var meetingSeats =
                    unitOfWork.Context.RoomNodeSet.OfType<Seat>()
                        .Include(s => s.SeatSpeechTimeSettings)
                        .Include(s => s.RoomSynopticNodes)
                        .Where(s => s.RoomSynopticNodes.Select(o => o.RoomSynopticId).Contains(_dealer.Data.ActiveSynoptic))
                        .ToList();
                var meetingAgendaItems =
                    unitOfWork.Context.AgendaItemSet.Include(s => s.AgendaItemSpeechTimeSettings)
                        .Where(x => x.Agenda.Meeting.Id == meetingId)
                        .ToList();
                //Update SpeakPriorities on meetingSeats
                var roomSeats = _dealer.Data.Rooms.CurrentSeats.Where(x => x.Number != null).ToDictionary(x => x.Number);
                foreach (Seat meetingseat in meetingSeats)
                {
                    if (meetingseat.Number != null && roomSeats.ContainsKey(meetingseat.Number))
                    {
                        meetingseat.SpeakPriority = roomSeats[meetingseat.Number].SpeakPriority;
                    }
                }
                // The default settings are not part of the query at the top, so the reference is
                // loaded explicitly before the null check.
                var dbSpeechTimeSettings = meeting.GroupSpeechTimeSettingsReference;
                dbSpeechTimeSettings.LoadWithRetry(3);
                if (meeting.GroupSpeechTimeSettings != null)
                {
                    foreach (MeetingGroup meetingGroup in meetingGroups)
                    {
                        // Only groups without their own settings get a copy of the meeting
                        // default, marked IsDifferent false. Groups that have settings keep them.
                        if (meetingGroup.GroupSpeechTimeSettings == null)
                        {
                            meetingGroup.GroupSpeechTimeSettings = meeting.GroupSpeechTimeSettings.CopyThisInstance();
                            meetingGroup.GroupSpeechTimeSettings.IsDifferent = false;
                        }
                    }

                    unitOfWork.Context.SaveChanges();
                }

                var individualSpeechTimeSettingsReference = meeting.IndividualSpeechTimeSettingsReference;
                individualSpeechTimeSettingsReference.LoadWithRetry(3);
                if (meeting.IndividualSpeechTimeSettings != null)
                {
                    // Users without a seat are skipped and get no individual speech time settings.
                    foreach (MeetingUser user in meetingUsers.Where(mu => mu.SeatId != null))
                    {
                        if (user.IndividualSpeechTimeSettings == null)
                        {
                            user.IndividualSpeechTimeSettings = meeting.IndividualSpeechTimeSettings.CopyThisInstance();
                            user.IndividualSpeechTimeSettings.IsDifferent = false;
                        }
                    }

                    unitOfWork.Context.SaveChanges();
                }

                var agendaItemSpeechTimeSettingsReference = meeting.AgendaItemSpeechTimeSettingsReference;
                agendaItemSpeechTimeSettingsReference.LoadWithRetry(3);
                if (meeting.AgendaItemSpeechTimeSettings != null)
                {
                    // Agenda items that already have their own settings keep them. Each other item
                    // gets its own copy of the meeting default.
                    foreach (AgendaItem item in meetingAgendaItems.Where(item => item.AgendaItemSpeechTimeSettings == null))
                    {
                        item.AgendaItemSpeechTimeSettings = meeting.AgendaItemSpeechTimeSettings.CopyThisInstance();
                        item.AgendaItemSpeechTimeSettings.IsDifferent = false;
                    }

                    unitOfWork.Context.SaveChanges();
                }
                // Seats are initialised in the login data before delegates and groups are added.
                _dealer.LoginData.InitSeats();
                //BackUp The Meeting Before Populate With Users. According To Login Will Happen And Currupter Meeting Will Happen.
                _dealer.LoginData.InitMeetingDelegates(unitOfWork.Context.DetachObjectGraph(meetingUsers));

                _dealer.LoginData.InitMeetingGroups(meetingGroups);

                //Add nameplate if enabled.
                if (MeetingStatus.New.ToString().Equals(currentState) && meeting.NameplateEnabled)
                {

                    // The progress notice goes to clients only when there are meeting users, while
                    // the nameplate send below runs in either case.
                    if (meeting.MeetingUsers.Any())
                    {
                        _dealer.NotifyToClients.MeetingProgressChanged(meetingId, MeetingProgress.SendingNameplateToCenterUnit);
                    }

                    _dealer.NameplateManager.SendNameplatesOf(meeting);
                }

                // A prepared meeting sits in the MeetingPrepared conference state until Running
                // switches it to the MeetingActivated one.
                _dealer.Data.SetActiveConferenceState(ConferenceStatus.MeetingPrepared, meeting);

                #region Meeting Identify
                // A meeting with no stored mode falls back to RfidCardAndPin.
                _dealer.Data.ActiveMeetingIdentifyOption = (MeetingAuthenticationMode)meeting.MeetingAuthenticationMod.GetValueOrDefault((int)MeetingAuthenticationMode.RfidCardAndPin);

                _dealer.Data.ActiveLoginAuthenticationType = (LoginAuthenticationType)meeting.LoginAuthenticationType;
                #endregion
                //this goes to eventbroker with the EventAggregatorUtility - not to forget!! :-)))
                EventAggregatorUtility.GetInstance()
                    .Publish(new MeetingStateChanged(meetingId, MeetingStatus.Prepared));

                // The API gets the user list only when the meeting had users when the copies were
                // made.
                if (backUpMeetingUserList.Any())
                {
                    _dealer.NotifyToClients.CoConApiFeedBackMeetingUserInMeeting(meetingUsers.ToList());
                }

                // notify meeting-status to API - if any
                _dealer.Data.Meetings.NotifyMeetingStatusChangedToUniCos(meeting.Id,
                   MultiCosMeetingState.SessionConfiguring);

                //backup previous state for use later if meeting is started.
                _dealer.MeetingManager.StateBeforeMeetingPrepared = currentState;
            }
        }

        public override void HandleRunning(int meetingId)
        {
            throw new NotImplementedException();
        }
    }
}
