/*
 * Handles meeting lifecycle requests and keeps the active meeting in step with the delegate units,
 * clients and database. SetMeetingState checks a request against the shared conference state in
 * _dealer.Data and the stored meeting, then runs one state object through a Context. Other public
 * methods resend the meeting, clear seats, switch agenda items and store per-meeting settings.
 * Registered event handlers react to delegate, seat, microphone and nameplate changes while a
 * meeting is not idle. Almost every path reads or updates the state held by the DataDealer, so
 * ordering against those shared objects matters.
 */
using System;
using System.Linq;
using Caliburn.Micro;
using SolnoRia.DataAccess;
using SolnoRia.Processor.Caliburn.Micro;
using SolnoRia.Processor.InternalEventShared.DelegateEvents;
using SolnoRia.Processor.InternalEventShared.MeetingEvents;
using SolnoRia.Processor.Meetings.NotifyMeetingState;
using SolnoRia.Processor.Processors;
using SolnoRia.Processor.Services.RoomConfiguration;
using SolnoRia.Processor.Extensions;
using SolnoRia.Processor.Mapping;
using SolnoRia.Processor.Meetings.ChangeMeetingState;
using SolnoRia.Processor.Meetings.Specifications;
using SolnoRia.Processor.Meetings.Domain;
using SolnoRia.Processor.Meetings.NotifyMeetingState.Fingerprints;
using SolnoRia.Processor.Processors.LoginProcessor.EditDelegateImpact;
using ServerShared;
using ServerShared.Extensions;
using ServerShared.MicStateSharedNs;
using SolnoRia.Processor.Processors.Events;
using NLog;
using System.Collections.Generic;
using ServerShared.UniCosPlugin;

namespace SolnoRia.Processor.Meetings
{
    /// <summary>
    /// Each IHandle&lt;T&gt; is delivered through the aggregator subscription made in the
    /// constructor. Most handlers return at once when the meeting is idle.
    /// </summary>
    public class MeetingManagement :
        IHandle<NotifyMeetingStatusChangedToUniCos>,
        IHandle<DelegatesDeleted>,
        IHandle<DelegateChangedInMeeting>,
        IHandle<DelegateAdded>,
        IHandle<MeetingDelegatesAdded>,
        IHandle<MeetingDelegateAdded>,
        IHandle<DelegateMicrophoneStateChanged>,
        IHandle<SeatMicrophoneStateChanged>,
        IHandle<DelegateNameplateLayoutUpdated>
    {
        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Shared hub for data, notifiers and managers. Every method reads conference state through
        /// it, so it must be given before any call.
        /// </summary>
        private readonly DataDealer _dealer;

        public string StateBeforeMeetingPrepared { get; set; }

        public MeetingManagement(DataDealer dealer)
        {
            _dealer = dealer;
            // Subscribing here lets events reach the Handle methods from construction on. The
            // instance stays registered with the aggregator singleton.
            EventAggregatorUtility.GetInstance().Subscribe(this);
        }

        /// <summary>
        /// Validates the request, runs the matching state transition and returns Ok; any
        /// exception becomes an ExecutionError result carrying the exception message. The cases in the
        /// switch below are matched top to bottom. The guarded cases must stay above the plain list
        /// of statuses, or a rejecting guard would never be reached.
        /// </summary>
        public ProcessorResult SetMeetingState(int meetingId, MeetingStatus state)
        {
            _logger.Info($"SetMeetingState, State = {state}");
            try
            {
                // Both checks run before any database access. A zero ActiveRoom means no room, so
                // no meeting can be matched to one.
                if (meetingId <= 0) return new ProcessorResult(ProcessorState.ValidationError, "Invalid meeting ID.");
                if (_dealer.Data.ActiveRoom == 0) return new ProcessorResult(ProcessorState.ValidationError, "The server is not associated with a room.");

                switch (state)
                {
                    case MeetingStatus.Running when _dealer.Data.ConferenceState == ConferenceStatus.MeetingActivated:
                        return new ProcessorResult(ProcessorState.ValidationError, "A meeting is already activated.");
                    case MeetingStatus.Paused when _dealer.Data.ConferenceState != ConferenceStatus.MeetingActivated:
                        return new ProcessorResult(ProcessorState.ValidationError, "No active meeting to pause.");
                    // This is reached only when the guard above has passed, meaning a meeting is
                    // activated. A pause for a different meeting id is then refused.
                    case MeetingStatus.Paused when _dealer.Data.ActiveMeetingId != meetingId:
                        return new ProcessorResult(ProcessorState.ValidationError,
                            "The ID of the meeting does not match the activated meeting.");
                    // This rejects only when the id matches the active meeting and it is neither
                    // activated nor paused. For example, with ActiveMeetingId 5 and a request to
                    // end meeting 7, the guard fails and the request goes on to the database
                    // lookup.
                    case MeetingStatus.Ended when
                        _dealer.Data.ActiveMeetingId == meetingId && _dealer.Data.ConferenceState != ConferenceStatus.MeetingActivated &&
                        _dealer.Data.ConferenceState != ConferenceStatus.Paused:
                        return new ProcessorResult(ProcessorState.ValidationError, "No active meeting to end.");
                    // A Prepared request passes this guard when the conference is idle or in any
                    // other state that is not MeetingActivated or Paused.
                    case MeetingStatus.Prepared
                        when _dealer.Data.ConferenceState == ConferenceStatus.MeetingActivated ||
                             _dealer.Data.ConferenceState == ConferenceStatus.Paused:
                        return new ProcessorResult(ProcessorState.ValidationError, "A meeting is already prepared or activated.");
                    case MeetingStatus.New:
                    case MeetingStatus.Prepared:
                    case MeetingStatus.Running:
                    case MeetingStatus.Paused:
                    case MeetingStatus.Ended:
                    case MeetingStatus.Editing:
                        // The statuses listed here share one lookup. The meeting must exist and be
                        // linked to the active room before the inner switch runs any transition.
                        using (var db = new CoCoSEntities())
                        {
                            // Include loads MeetingRooms with the meeting, so the room match on
                            // the next line needs no further query.
                            var meeting = db.MeetingSet.Include("MeetingRooms").SingleOrDefault(m => m.Id == meetingId);
                            var meetingRoom = meeting?.MeetingRooms.FirstOrDefault(y => y.RoomId == _dealer.Data.ActiveRoom);

                            if (meeting == null || meetingRoom == null)
                                return new ProcessorResult(ProcessorState.ValidationError, "This meeting does not exist in this room.");

                            switch (state)
                            {
                                case MeetingStatus.Prepared:
                                    // Prepared and Running both refuse a meeting whose stored
                                    // MeetingState is Ended. They also need a synoptic, which
                                    // ValidSynoptic may set as the active one as a side effect.
                                    if (!ValidMeetingState(meeting))
                                        return new ProcessorResult(ProcessorState.ValidationError, "A meeting that was ended cannot be started or prepared again.");
                                    if (!ValidSynoptic(meetingRoom.DefaultSynopticId))
                                        return new ProcessorResult(ProcessorState.ValidationError, "No synoptic available for this room, minimum 1 synoptic should be available.");

                                    new Context(new Prepared(_dealer)).Prepare(meetingId);
                                    break;
                                case MeetingStatus.Running:
                                    if (!ValidMeetingState(meeting))
                                        return new ProcessorResult(ProcessorState.ValidationError, "A meeting that was ended cannot be started or prepared again.");
                                    if (!ValidSynoptic(meetingRoom.DefaultSynopticId))
                                        return new ProcessorResult(ProcessorState.ValidationError, "No synoptic available for this room, minimum 1 synoptic should be available.");

                                    var context = new Context();
                                    // A meeting stored as Paused is passed through Prepared before
                                    // Running, so resuming repeats the preparation step. A meeting
                                    // in any other state goes straight to Running on the same
                                    // Context.
                                    if (EnumExtension.CastEnumerationValue(meeting.State, MeetingStatus.Running) == MeetingStatus.Paused)
                                    {
                                        context.TransitionTo(new Prepared(_dealer));
                                        context.Prepare(meetingId);
                                    }
                                    context.TransitionTo(new Running(_dealer));
                                    context.Start(meetingId);
                                    // After the start, the voting-right delegate count is pushed
                                    // from meeting data. Pause and End instead send zeros to
                                    // clients.
                                    _dealer.Data.Meetings.NotifyDelegateNumberWithVotingRight();
                                    break;
                                case MeetingStatus.Paused:
                                    new Context(new Paused(_dealer)).Pause(meetingId);
                                    _dealer.NotifyToClients.DelegateNumberWithVotingRight(0, 0);
                                    break;
                                case MeetingStatus.Ended:
                                    new Context(new End(_dealer)).Finish(meetingId);
                                    _dealer.NotifyToClients.DelegateNumberWithVotingRight(0, 0);
                                    break;
                                case MeetingStatus.Editing:
                                    new Context(new Edit(_dealer)).Edit(meetingId);
                                    break;
                                case MeetingStatus.New:
                                    new Context(new New(_dealer)).New(meetingId);
                                    break;
                            }

                            // The camera system is told about the new state after the transition,
                            // and only while it is connected. When it is not connected, the step
                            // is skipped and the result is still Ok.
                            if (_dealer.CameraManager.IsConnected)
                            {
                                _dealer.CameraManager.Send2CameraSystem(meeting, state);
                            }
                            _logger.Info("Timestamp: SetMeetingState STOP");
                            return new ProcessorResult(ProcessorState.Ok);
                        }

                    // Reached only by statuses not listed above.
                    default:
                        return new ProcessorResult(ProcessorState.ValidationError, "This state doesn't do anything");
                }
            }
            catch (Exception e)
            {
                _logger.Error(e);
                return new ProcessorResult(ProcessorState.ExecutionError, e.Message);
            }
        }

        /// <summary>
        /// Sends the whole active meeting again to the delegate units: languages, delegates,
        /// groups, units, agenda, services, meeting info, screens and the started status. Refused
        /// (ValidationError) unless the conference is MeetingActivated.
        /// </summary>
        public ProcessorResult ResendMeeting()
        {
            try
            {
                if (_dealer.Data.ConferenceState != ConferenceStatus.MeetingActivated) return new ProcessorResult(ProcessorState.ValidationError, "There is no active meeting");

                _dealer.UnicosInterfaceLanguageManagement.NotifyUnicosInterfaceLanguage();

                // The meeting is loaded with all options, including languages. The sends below use
                // its groups, users, agenda, services and authentication fields.
                var meeting = _dealer.Data.Meetings.GetMeeting(_dealer.Data.ActiveMeetingId, MeetingOptions.AllOptionsWithLanguage);

                if (meeting != null && meeting.IsFingerprintEnabled)
                {
                    SendFingerprintDataFactory.Create(_dealer.NotifyToSystem, meeting).Send();
                }

                // The agenda is cut down to items with no parent before sorting and sending, so
                // the units receive only top-level items. The same collection is reused, so the
                // sort and NotifyAgendaToCd see the reduced list.
                var itemsOnTopLevel = meeting.Agenda.AgendaItems.Where(x => x.ParentId == null).ToList();
                meeting.Agenda.AgendaItems.Clear();
                foreach (var item in itemsOnTopLevel)
                {
                    meeting.Agenda.AgendaItems.Add(item);
                }

                _dealer.Data.Meetings.SortAgendaItems(meeting.Agenda.AgendaItems);

                _dealer.NotifyToSystem.NotifyLanguagesToCd();
                // Sends three lists in one call: groups sorted by name, delegates sorted by name
                // with each one's seat from LoginData, and units with seats. The delegate flag is
                // true when either MeetingAuthenticationMod (null read as 0) or
                // CoconAuthenticationMode equals 1.
                _dealer.NotifyToSystem.NotifyAllDelegateInfoToCd(meeting.MeetingGroups.Select(MeetingTranslator.TranslateMeetingGroupToUnicosGroupData).OrderBy(g => g.Name).ToList(),
                    meeting.MeetingUsers.Select(meetingDelegate => MeetingTranslator.TranslateMeetingDelegateToUnicosDelegateData(meetingDelegate, _dealer.LoginData.FetchSeatByMeetingDelegateId(meetingDelegate.Id),
                        meeting.MeetingAuthenticationMod.GetValueOrDefault() == 1 || meeting.CoconAuthenticationMode == 1)).OrderBy(x => x.Name).ToList(),
                    _dealer.Data.Meetings.GetUnitWithSeats().Select(x => MeetingTranslator.TranslateUnitToUnicosUnit(x.SystemUnitId, _dealer.LoginData.FetchSeatBySystemUnitId(x.SystemUnitId))).ToList());
                _dealer.NotifyToSystem.NotifyAgendaToCd(meeting.Agenda);
                // Runs after the agenda is sent, so the selection applies to the list the units
                // have just received. Voting status is then reset against the same agenda.
                _dealer.Data.Meetings.SelectAgendaItem();

                _dealer.VotingManager.ResetVotingStatus(meeting.Agenda);

                // A null service collection is sent as an empty list.
                _dealer.NotifyToSystem.NotifyServiceListToCd(meeting.Services != null ? meeting.Services.ToList() : new List<ConferenceService>());
                _dealer.NotifyToSystem.NotifyMeetingInfoToCd(meeting.Title, meeting.Description, _dealer.Data.Meetings.CreateMeetingAuthenticationMode(
                        meeting.MeetingAuthenticationMod.GetValueOrDefault(), meeting.CoconAuthenticationMode),
                    meeting.MeetingAuthenticationType.GetValueOrDefault(), meeting.LoginAuthenticationType);

                // Screen settings are rebuilt, checked and resumed in this order before the units
                // get the SessionOpen status, which is the last step.
                _dealer.ScreenManagement.InitScreenSetting();
                _dealer.ScreenManagement.CheckScreenSettings();
                _dealer.ScreenManagement.ResumeScreen();

                _dealer.NotifyToSystem.NotifyMeetingStatusToMulticos(_dealer.Data.ActiveMeetingId,
                    MultiCosMeetingState.SessionOpen, _dealer.BadgeManager.RfidCardType, _dealer.BadgeManager.DataBlock);
                return new ProcessorResult(ProcessorState.Ok);
            }
            catch (Exception e)
            {
                _logger.Error(e);
                return new ProcessorResult(ProcessorState.ExecutionError, e.Message);
            }
        }

        /// <summary>
        /// Removes every delegate from its seat on the units, in the database and in memory. This
        /// only happens when authentication is licensed; otherwise nothing is done.
        /// </summary>
        public void ResetMeetingSeats()
        {
            if (!_dealer.License.IsAuthenticationLicensed)
            {
                return;
            }

            // Seat number 0 with SeatStatus.NoDelegatePresent is sent as a single notification that covers all
            // seats.
            _dealer.NotifyToSystem.NotifyDelegateOnSeatStatusToCd(0, SeatStatus.NoDelegatePresent, LoginAuthenticationType.None, 0, null, null);
            // Seat numbers come from the in-memory seats that have a delegate, read before
            // ResetSeats clears them. The in-memory reset runs only after Commit succeeds, so a
            // failed commit leaves it unchanged.
            using (var unitOfWork = new DataAccess.Infrastructure.EfUnitOfWork())
            {
                // Lazy loading is switched on for this unit of work before the repository uses it.
                unitOfWork.SetLazyLoadingEnabled(true);

                var repository = new DataAccess.Repository.Meetings.MeetingRepository(unitOfWork);
                repository.UnseatAll(_dealer.Data.ActiveMeetingId, _dealer.LoginData.SeatsWithMeetingUserNotNull.Select(s => s.Number).ToArray());

                unitOfWork.Commit();
                _dealer.LoginData.ResetSeats();
            }
        }

        /// <summary>
        /// The factory picks the info to send from message.Status. Exceptions are logged and
        /// swallowed, so a failed send does not stop the aggregator from delivering to other
        /// handlers.
        /// </summary>
        public void Handle(NotifyMeetingStatusChangedToUniCos message)
        {
            try
            {
                var command = new NotifyMeetingInfoCommand(NotifyMeetingInfoFactory.Create(message.Status, _dealer));
                command.Send(message);
            }
            catch (Exception e)
            {
                _logger.Error(e);
            }
        }

        /// <summary>
        /// Only Ended counts as invalid. All other stored states allow prepare or start.
        /// </summary>
        private bool ValidMeetingState(Meeting meeting) => meeting.MeetingState != MeetingStatus.Ended;

        /// <summary>
        /// Returns the id of the first synoptic row for the active room. If the room has none, the
        /// result is 0, which ValidSynoptic treats as no synoptic.
        /// </summary>
        private int GetActiveSynoptic()
        {
            var activeSynopticId = -1;
            using (var db = new CoCoSEntities())
            {
                activeSynopticId = db.RoomSynopticSet.Where(s => s.RoomId == _dealer.Data.ActiveRoom).Select(s => s.Id).FirstOrDefault();
            }
            return activeSynopticId;
        }

        /// <summary>
        /// An already active synoptic passes at once. Otherwise the room's default id is used, or,
        /// when that is null, the room's first synoptic. Example: default null and no synoptic rows
        /// gives 0, so the result is false and nothing is set. A positive id becomes the active
        /// synoptic.
        /// </summary>
        private bool ValidSynoptic(int? defaultSynopticId)
        {
            if (_dealer.Data.ActiveSynoptic != 0) return true;

            int synopticId = defaultSynopticId ?? GetActiveSynoptic();
            if (synopticId <= 0) return false;

            _dealer.Data.SetActiveSynopticId(synopticId);
            return true;
        }

        /// <summary>
        /// Ends the item of the active agenda whose State is "active" (case-insensitive). If there
        /// is no such item, nothing happens. More than one active item makes SingleOrDefault throw,
        /// and that is only logged.
        /// </summary>
        public void StopActiveAgendaItem()
        {
            try
            {
                var activeItem = _dealer.Data.Meetings.GetAgenda(_dealer.Data.ActiveAgendaId).AgendaItems
                    .SingleOrDefault(a => a.State.Equals("active", StringComparison.CurrentCultureIgnoreCase));

                if (activeItem != null)
                {
                    // The state is set on the loaded object before notifying. The clients and
                    // units then receive the item already marked "ended".
                    activeItem.State = "ended";

                    _dealer.Data.Meetings.DeactivateAgendaItem(activeItem.Id);
                    _dealer.NotifyToClients.AgendaItemsStateChanged(activeItem.Agenda.Meeting.Id, new List<AgendaItem>() { activeItem });

                    // Zero and "0" tell clients that no agenda item is active now. The speech
                    // timer is then refreshed from the timer cache's agenda item id.
                    _dealer.NotifyToClients.ActiveAgendaItemChanged(0, "0");
                    _dealer.NotifyToClients.ActiveAdvancedSpeechTimerChanged(_dealer.TimerManager.CacheFactory.GetAgendaItemId());
                    EventAggregatorUtility.GetInstance().Publish(new AgendaItemDeactivated());
                    _dealer.NotifyToSystem.NotifyAgendaItemStateToCd(new List<AgendaItem>() { activeItem });
                }
            }
            catch (Exception e)
            {
                _logger.Error(e, e.Message);
            }
        }

        /// <summary>
        /// Runs only for an active meeting that requires participants. It turns discussion
        /// capability back on for each seat that supports it but has it disabled, using one room
        /// configuration service for all of them.
        /// </summary>
        public void ResetSeatCapabilities()
        {
            try
            {
                if (_dealer.Data.ActiveMeetingId == 0 || _dealer.Data.ConferenceState == ConferenceStatus.NoMeetingActive ||
                    !_dealer.Data.ActiveMeetingIsParticipantMandatory) return;

                Service<IRoomConfigurationService>.Use(service =>
                {
                    foreach (var seat in _dealer.LoginData.SeatsInActiveMeeting.Where(x => x.CanDiscussionCapability && !x.IsDiscussionCapabilityEnabled))
                    {
                        seat.SetDiscussionCapability(service, true);
                    }
                });
            }
            catch (Exception e)
            {
                _logger.Error(e);
            }
        }

        /// <summary>
        /// Translates the system's MultiCos state to a MeetingStatus and goes through the same
        /// checks as any other request. The returned ProcessorResult is not passed back to the
        /// caller.
        /// </summary>
        public void HandleChangeMeetingStatusRequestFromSystem(int meetingId, MultiCosMeetingState requestStatus)
        {
            SetMeetingState(meetingId, requestStatus.Translate<MeetingStatus>());
        }

        /// <summary>
        /// Needs a running meeting with a nonzero id. An agendaItemId of 0 means deactivate the
        /// current item. Any other id must belong to the active agenda before it is activated.
        /// </summary>
        public void HandleChangeActiveAgendaItemFromSystem(int agendaItemId)
        {
            if (!_dealer.Data.IsMeetingRunning || _dealer.Data.ActiveMeetingId == 0)
            {
                _logger.Warn("Request Agenda Item: meeting is not running.");
                return;
            }

            // Deactivate last active AgendaItem and inform UniCos
            if (agendaItemId == 0)
            {
                // This follows the same steps as StopActiveAgendaItem, except that clients get
                // agendaItemId (0) as the new active item. After that, SelectAgendaItem runs
                // whether or not an item was active.
                var activeAgendaItem = _dealer.Data.Meetings.GetAgenda(_dealer.Data.ActiveAgendaId).AgendaItems
                    .SingleOrDefault(a => a.State.Equals("active", StringComparison.CurrentCultureIgnoreCase));

                if (activeAgendaItem != null)
                {
                    activeAgendaItem.State = "ended";

                    _dealer.Data.Meetings.DeactivateAgendaItem(activeAgendaItem.Id);
                    _dealer.NotifyToClients.AgendaItemsStateChanged(activeAgendaItem.Agenda.Meeting.Id, new List<AgendaItem>() { activeAgendaItem });

                    _dealer.NotifyToClients.ActiveAgendaItemChanged(agendaItemId, agendaItemId.ToString());
                    _dealer.NotifyToClients.ActiveAdvancedSpeechTimerChanged(_dealer.TimerManager.CacheFactory.GetAgendaItemId());
                    EventAggregatorUtility.GetInstance().Publish(new AgendaItemDeactivated());
                    _dealer.NotifyToSystem.NotifyAgendaItemStateToCd(new List<AgendaItem>() { activeAgendaItem });
                }

                _dealer.Data.Meetings.SelectAgendaItem();

                return;
            }

            using (var db = new CoCoSEntities())
            {
                // Checks existence only. An id from another agenda is logged and ignored, and
                // nothing is changed.
                var requestedAgendaItem = db.AgendaItemSet.Any(a => a.Id == agendaItemId && a.AgendaId == _dealer.Data.ActiveAgendaId);
                if (!requestedAgendaItem)
                {
                    _logger.Warn("Request Agenda Item: agenda item not found.");
                    return;
                }

                // ToLower is used instead of a culture-aware comparison because this expression
                // runs as a database query. More than one active row throws, and the exception is
                // not caught here.
                var activeAgendaItem = db.AgendaItemSet.SingleOrDefault(a =>
                    a.AgendaId == _dealer.Data.ActiveAgendaId && a.State.ToLower() == "active");

                // Leaving a voting item is refused while voting is ongoing. A stopped vote has its
                // result cleared before the new item is activated. Items of other types need
                // neither step.
                if (activeAgendaItem is VotingAgendaItem)
                {
                    if (_dealer.VotingManager.IsVotingOngoing)
                    {
                        _logger.Warn("Request Agenda Item: voting is ongoing.");
                        return;
                    }

                    if (_dealer.VotingManager.VotingStatus == VotingStatus.VotingStopped)
                        _dealer.VotingManager.ClearVotingResult();
                }
            }

            // Runs after the database context is disposed, and only when the requested item exists
            // in the active agenda.
            _dealer.Data.Meetings.ActivateSelectedItem(agendaItemId);
        }

        /// <summary>
        /// Returns false, with no event or client notice, when the meeting is not found or already
        /// has the requested value. It returns true only after the change is committed and
        /// announced.
        /// </summary>
        public bool ChangeMeetingInstantSpeechTimer(int roomId, int meetingId, bool isInstant)
        {
            using (var unitOfWork = new DataAccess.Infrastructure.EfUnitOfWork())
            {
                var meeting = unitOfWork.Context.MeetingSet.SingleOrDefault(m => m.Id == meetingId);
                if (meeting == null) return false;
                if (meeting.UseInstantAdvancedSpeechTimer == isInstant) return false;

                meeting.UseInstantAdvancedSpeechTimer = isInstant;
                unitOfWork.Commit();
            }

            // The aggregator event and the client notice are sent after the unit of work is
            // committed and disposed. Listeners that reread the meeting therefore see the new
            // value.
            EventAggregatorUtility.GetInstance().Publish(new MeetingInstantAdvancedSpeechTimerChanged() { MeetingId = meetingId });
            _dealer.NotifyToClients.MeetingInstantAdvancedSpeechTimerChanged(meetingId, isInstant);
            return true;
        }

        /// <summary>
        /// Upserts the offset for one meeting and seat pair. An existing row is updated, otherwise
        /// a new one is added, and a single commit covers both cases. Duplicate rows for the pair
        /// make SingleOrDefault throw.
        /// </summary>
        public void MeetingSetSeatSensitivityOffset(int meetingId, int seatNumber, int sensitivityOffset)
        {
            using (var unitOfWork = new DataAccess.Infrastructure.EfUnitOfWork())
            {
                unitOfWork.SetLazyLoadingEnabled(true);

                var meetingSeatDetail =
                    unitOfWork.Context.MeetingSeatDetailSet.SingleOrDefault(x => x.MeetingId == meetingId && x.SeatNumber == seatNumber);

                if (meetingSeatDetail != null)
                {
                    meetingSeatDetail.SensitivityOffset = sensitivityOffset;
                }
                else
                {
                    unitOfWork.Context.MeetingSeatDetailSet.AddObject(new MeetingSeatDetail()
                    {
                        MeetingId = meetingId,
                        SeatNumber = seatNumber,
                        SensitivityOffset = sensitivityOffset
                    });
                }

                unitOfWork.Commit();
            }
        }

        /// <summary>
        /// When the active meeting uses fingerprints, the fingerprint data is sent again after
        /// delegates are removed. This happens only if the factory returns a command that allows
        /// sending after delegate changes.
        /// </summary>
        public void Handle(DelegatesDeleted message)
        {
            if (_dealer.Data.IsMeetingIdle) return;

            using (var unitOfWork = new DataAccess.Infrastructure.EfUnitOfWork())
            {
                var repository = new DataAccess.Repository.Meetings.MeetingRepository(unitOfWork);
                var meeting = repository.Query(new MeetingByIdSpec(_dealer.Data.ActiveMeetingId));

                if (meeting == null || !meeting.IsFingerprintEnabled) return;

                var command = SendFingerprintDataFactory.Create(_dealer.NotifyToSystem, meeting);

                if (command != null && command.CanSendIfDelegateChanged)
                {
                    command.Send();
                }
            }
        }

        /// <summary>
        /// The handler is chosen from the old user data before UpdateUserInfo overwrites it. The
        /// checks run in priority order: badge or backup badge, then keypad data, then
        /// fingerprints, then none. So a badge change hides a keypad change made at the same time.
        /// </summary>
        public void Handle(DelegateChangedInMeeting message)
        {
            if (_dealer.Data.IsMeetingIdle) return;

            var meetingDelegate = _dealer.LoginData.FetchMeetingDelegateByDelegateId(message.OldUserId);

            if (meetingDelegate != null)
            {
                DelegateIdentificationChangedHandler handler;

                if (!meetingDelegate.User.BadgeNumber.EqualsIgnoreCase(message.NewUser.BadgeNumber) ||
                    !meetingDelegate.User.BackupBadgeNumber.EqualsIgnoreCase(message.NewUser.BackupBadgeNumber))
                {
                    handler = new BadgeChangedHandler(_dealer, meetingDelegate);
                }
                else if (!meetingDelegate.User.NumericKeypadData.EqualsIgnoreCase(message.NewUser.NumericKeypadData))
                {
                    handler = new KeypadChangedHandler(_dealer, meetingDelegate.Id);
                }
                else if (!meetingDelegate.User.Fingerprints.OrderBy(fp => fp.Index).SequenceEqual(message.NewUser.Fingerprints.OrderBy(fp => fp.Index)))
                {
                    handler = new FingerprintChangedHandler(_dealer, meetingDelegate.Id);
                }
                else
                {
                    handler = new NoneHandler(_dealer, meetingDelegate.Id);
                }

                meetingDelegate.UpdateUserInfo(message.NewUser);
                // The units get the updated delegate data, including the seat that delegate is on,
                // if any, before the chosen handler runs. The nameplate is published after both
                // steps.
                _dealer.NotifyToSystem.ChangeDelegateInfo(
                    MeetingTranslator.TranslateMeetingDelegateToUnicosDelegateData(
                        meetingDelegate, _dealer.LoginData.SeatsWithMeetingUserNotNull
                            .SingleOrDefault(o => o.OnSeatMeetingUser.Id == meetingDelegate.Id), _dealer.Data.IsFixedSeating));
                handler.Handle();

                _dealer.NameplateManager.PublishUserNameplate(_dealer.Data.ActiveMeetingId, meetingDelegate.UserId);
            }

            // This runs even when the old user is not a delegate in the active meeting. It sends
            // fingerprint data again when the meeting uses fingerprints.
            using (var unitOfWork = new DataAccess.Infrastructure.EfUnitOfWork())
            {
                var repository = new DataAccess.Repository.Meetings.MeetingRepository(unitOfWork);
                var meeting = repository.Query(new MeetingByIdSpec(_dealer.Data.ActiveMeetingId));

                if (meeting == null || !meeting.IsFingerprintEnabled) return;

                var command = SendFingerprintDataFactory.Create(_dealer.NotifyToSystem, meeting);

                if (command != null && command.CanSendIfDelegateChanged)
                {
                    command.Send();
                }
            }
        }

        /// <summary>
        /// Adding a delegate can change the fingerprint set, so it follows the same resend rule as
        /// the deletion and change handlers.
        /// </summary>
        public void Handle(DelegateAdded message)
        {
            if (_dealer.Data.IsMeetingIdle) return;
            using (var unitOfWork = new DataAccess.Infrastructure.EfUnitOfWork())
            {
                var repository = new DataAccess.Repository.Meetings.MeetingRepository(unitOfWork);
                var meeting = repository.Query(new MeetingByIdSpec(_dealer.Data.ActiveMeetingId));

                if (meeting == null || !meeting.IsFingerprintEnabled) return;

                var command = SendFingerprintDataFactory.Create(_dealer.NotifyToSystem, meeting);

                if (command != null && command.CanSendIfDelegateChanged)
                {
                    command.Send();
                }
            }
        }

        public void Handle(MeetingDelegatesAdded message)
        {
            if (_dealer.Data.IsMeetingIdle) return;

            // Every delegate is cached, with an existing id replaced, before any nameplate image
            // is published.
            foreach (var meetingDelegate in message.MeetingDelegates)
            {
                _dealer.LoginData.MeetingUsersInActiveMeeting.AddOrUpdate(meetingDelegate.Id, meetingDelegate);
            }

            foreach (var meetingDelegate in message.MeetingDelegates)
            {
                _dealer.NameplateManager.PublishUserNameplateImage(_dealer.Data.ActiveMeetingId, meetingDelegate.UserId);
            }
        }

        public void Handle(MeetingDelegateAdded message)
        {
            if (_dealer.Data.IsMeetingIdle) return;

            // Single-delegate form of the handler above: cache first, then publish its nameplate
            // image.
            _dealer.LoginData.MeetingUsersInActiveMeeting.AddOrUpdate(message.MeetingDelegate.Id, message.MeetingDelegate);
            _dealer.NameplateManager.PublishUserNameplateImage(_dealer.Data.ActiveMeetingId, message.MeetingDelegate.UserId);
        }

        /// <summary>
        /// Delegate and seat microphone events both go through the same seat logic.
        /// </summary>
        public void Handle(DelegateMicrophoneStateChanged message)
        {
            HandleMicrophoneStateChanged(message.SeatNumber, message.State);
        }

        public void Handle(SeatMicrophoneStateChanged message)
        {
            HandleMicrophoneStateChanged(message.SeatNumber, message.State);
        }

        /// <summary>
        /// Applies only to an active meeting that requires participants, and only to a seat known
        /// to LoginData. States not listed below are ignored.
        /// </summary>
        private void HandleMicrophoneStateChanged(int seatNumber, AudioInputState state)
        {
            if (_dealer.Data.ActiveMeetingId == 0 || _dealer.Data.ConferenceState == ConferenceStatus.NoMeetingActive ||
                !_dealer.Data.ActiveMeetingIsParticipantMandatory) return;

            MeetingSeat seat = _dealer.LoginData.FetchSeat(seatNumber);
            if (seat == null) return;

            switch (state)
            {
                case AudioInputState.On:

                    // Turning the microphone on stops the unit LED blinking. If discussion was
                    // enabled only temporarily, it is disabled again and the temporary flag is
                    // cleared.
                    seat.IsMulticosUnitLedBlinking = false;

                    if (seat.IsDiscussionCapabilityTemporaryChanged && seat.IsDiscussionCapabilityEnabled)
                    {
                        Service<IRoomConfigurationService>.Use(service =>
                        {
                            seat.SetDiscussionCapability(service, false);
                            seat.SetDiscussionCapabilityTemporary(false);
                        });
                    }

                    break;

                case AudioInputState.Off:
                case AudioInputState.MutedBySystem:
                case AudioInputState.MutedByDevice:

                    // Off and both muted states enable discussion temporarily when it is off. A
                    // later On event reverses this through the temporary flag.
                    if (!seat.IsDiscussionCapabilityEnabled)
                    {
                        seat.EnableDiscussionCapabilityTemporary();
                    }

                    break;
            }
        }

        /// <summary>
        /// Applies a delegate's nameplate layout change to that delegate's own layout in the active
        /// meeting. Delegates not in the meeting are ignored.
        /// </summary>
        public void Handle(DelegateNameplateLayoutUpdated message)
        {
            if (_dealer.Data.IsMeetingIdle) return;

            var meetingUser = _dealer.Data.GetMeetingUsers().SingleOrDefault(x => x.UserId == message.DelegateId);

            if (meetingUser == null) return;

            var meetingsApi = new CoConServiceApiClient.Api.MeetingsApi();
            var nameplateApi = new CoConServiceApiClient.Api.NameplatesApi();

            // An empty layout id removes the delegate's own layout, resets the nameplate and
            // publishes it. If the delegate had no layout, nothing is called.
            if (string.IsNullOrEmpty(message.NameplateLayoutId))
            {
                if (!string.IsNullOrEmpty(meetingUser.Nameplate_Layout))
                {
                    nameplateApi.NameplatesRemoveNameplateLayout(meetingUser.Nameplate_Layout);
                    meetingsApi.MeetingsResetMeetingDelegateNameplate(_dealer.Data.ActiveMeetingId.ToString(), meetingUser.UserId.ToString());

                    meetingsApi.MeetingsPublishMeetingDelegateNameplate(_dealer.Data.ActiveMeetingId.ToString(), meetingUser.UserId.ToString());
                }
            }
            else if (!string.IsNullOrEmpty(message.NameplateLayoutId))
            {
                // With no layout of their own, the delegate gets a new MeetingUserLayout copied
                // from the template, and its id is stored for the meeting. If the template is not
                // found, nothing is created, but the nameplate is still published below.
                if (string.IsNullOrEmpty(meetingUser.Nameplate_Layout))
                {
                    var nameplateLayout = nameplateApi.NameplatesGetNameplateLayoutDetails(message.NameplateLayoutId);

                    if (nameplateLayout != null)
                    {
                        var addedNameplateLayout = nameplateApi.NameplatesCreateNameplateLayout(new CoConServiceApiClient.Model.NameplateLayoutData
                        {
                            Name = nameplateLayout.Name,
                            Type = CoConServiceApiClient.Model.NameplateLayoutData.TypeEnum.MeetingUserLayout,
                            FrontSide = nameplateLayout.FrontSide,
                            BackSide = nameplateLayout.BackSide
                        });

                        _dealer.Data.Meetings.UpdateDelegateNameplateLayout(_dealer.Data.ActiveMeetingId, meetingUser.UserId, addedNameplateLayout.Id);
                    }
                }
                else
                {
                    // An existing delegate layout keeps its id and is overwritten with the
                    // template's name and both sides.
                    var nameplateLayout = nameplateApi.NameplatesGetNameplateLayoutDetails(message.NameplateLayoutId);

                    nameplateApi.NameplatesUpdateNameplateLayout(meetingUser.Nameplate_Layout, new CoConServiceApiClient.Model.NameplateLayoutData
                    {
                        Name = nameplateLayout.Name,
                        Type = CoConServiceApiClient.Model.NameplateLayoutData.TypeEnum.MeetingUserLayout,
                        FrontSide = nameplateLayout.FrontSide,
                        BackSide = nameplateLayout.BackSide
                    });
                }

                // Publishing runs after either branch, so clients see the created or updated
                // layout.
                meetingsApi.MeetingsPublishMeetingDelegateNameplate(_dealer.Data.ActiveMeetingId.ToString(), meetingUser.UserId.ToString());
            }
        }
    }
}
