/*
 * Runs the speech-time countdowns of a running meeting. There is one meeting timer and one
 * agenda-item timer, plus dictionaries of timers per seat, per delegate (meeting user) and per
 * meeting group. Meeting state, microphone, connection and logout messages arrive through the
 * Caliburn.Micro event aggregator: a Running state builds the meeting, agenda and seat timers from
 * stored settings, and Paused or Ended cleans every timer up. Timer ticks and pause changes come
 * back through handlers that push updates to clients through the dealer and refresh TimerToCdMgt.
 * Host commands and settings updates first save to the database through Entity Framework contexts,
 * then change the live timers and notify clients.
 */
using NLog;
using Caliburn.Micro;
using System.Collections.Concurrent;
using System.Linq;
using System.Collections.Generic;
using System;
using SolnoRia.Processor.Extensions;
using System.Data.Objects;
using SolnoRia.Processor.Caliburn.Micro;
using System.Runtime.InteropServices;
using SolnoRia.DataAccess;
using SolnoRia.DataAccess.Infrastructure;
using SolnoRia.Processor.InternalEventShared;
using SolnoRia.Processor.InternalEventShared.MeetingEvents;
using SolnoRia.Processor.Meetings.Timers.Cache;
using SolnoRia.Processor.Meetings.Domain;
using Quartz.Util;
using CodeProject.Data.Entity;
using ServerShared;
using ServerShared.Configuration;
using ServerShared.MicStateSharedNs;

namespace SolnoRia.Processor.Meetings.Timers
{
    /// <summary>
    /// Receives six aggregator message types through its Handle overloads. Everything else enters
    /// through public methods that hosts or the API call.
    /// </summary>
    public class TimerManagement : IHandle<SystemDisconnected>, IHandle<SystemConnected>
        , IHandle<MeetingStateChanged> ,IHandle<SeatMicrophoneStateChanged>, IHandle<MeetingUserUnjoined>
        , IHandle<MeetingUserLogOut>
    {

        /// <summary>
        /// Shared hub for every client notification, microphone query, login-data lookup and
        /// TimerToCdMgt refresh. The constructor sets it and nothing replaces it afterwards.
        /// </summary>
        readonly DataDealer _dealer;

        #region helpers

        /// <summary>
        /// Shortcut to the ConferenceData singleton. Methods read meeting state both from here and
        /// from _dealer.Data, so both must describe the same meeting.
        /// </summary>
        private ConferenceData Data
        {
            get { return ConferenceData.Instance; }
        }

        #endregion helpers

        #region properties

        /// <summary>
        /// Null until a Running meeting with meeting speech settings arrives. The setter is
        /// private, so only Handle(MeetingStateChanged) replaces it.
        /// </summary>
        public CoConTimer MeetingSpeechTimer { get; private set; }

        /// <summary>
        /// Meeting-level settings captured when the meeting starts. NotifySpeechTimeStates checks
        /// them before reporting the meeting timer.
        /// </summary>
        public MeetingSpeechTimeSettings CurrentMeetingSpeechTimeSettings { get; set; }

        /// <summary>
        /// Individual settings shared by every seat timer and used as the template for delegate
        /// settings. Seat tick handlers, ChangeSeatTimer and ResumeSeatTimers dereference it
        /// without a null check. This works because seat timers are created only in the branch that
        /// assigns it.
        /// </summary>
        public IndividualSpeechTimeSettings CurrentIndividualSpeechTimeSettings { get; set; }

        /// <summary>
        /// Default group settings. New group settings are copied from them when a group has none
        /// stored, so they must be set before UpdateSpecificMeetingGroupSpeechTime meets such a
        /// group.
        /// </summary>
        public GroupSpeechTimeSettings CurrentGroupSpeechTimeSettings { get; set; }

        /// <summary>
        /// Settings of the agenda item currently shown. AgendaTimer_TimespanChanged reads
        /// CanGoNegative from them to decide whether to stop the timer at zero.
        /// </summary>
        public AgendaItemSpeechTimeSettings CurrentAgendaItemSpeechTimeSettings { get; set; }

        /// <summary>
        /// Single timer that follows the current agenda item by changing its Context instead of
        /// being recreated, see UpdateAgendaTimer.
        /// </summary>
        public CoConTimer AgendaTimer { get; private set; }

        /// <summary>
        /// Not stored here: each read asks the cache adapter, so adding or removing entries changes
        /// the adapter's dictionary. Keys are group ids, which are compared with
        /// MeetingGroup.GroupId elsewhere.
        /// </summary>
        public ConcurrentDictionary<int, CoConGroupTimer> TimersForGroups {  get { return CacheFactory.GetGroupTimers(); }} 

        /// <summary>
        /// Owned by this class and keyed by seat Guid. It is filled when a meeting starts and
        /// emptied by ClearSeatTimers or CleanUpAllSpeechTimers. A seat timer is used when no
        /// delegate sits on that seat.
        /// </summary>
        public ConcurrentDictionary<Guid, CoConTimer> TimersForSeats { get; set; } = new ConcurrentDictionary<Guid, CoConTimer>();

        /// <summary>
        /// Read from the cache adapter on every access and keyed by meeting-user Id, not by UserId.
        /// </summary>
        public ConcurrentDictionary<int, CoConTimer> TimersForDelegates {  get { return CacheFactory.GetDelegateTimers(); }} 

        /// <summary>
        /// Built once in the constructor. It supplies the group and delegate dictionaries and the
        /// UseMeetingTimer switch checked by the microphone and logout handlers.
        /// </summary>
        public TimerCacheAdapter CacheFactory { get; private set; }

        #endregion properties

        #region private members

        private readonly Logger _logger = LogManager.GetCurrentClassLogger();

        #endregion private members

        #region constructors

        /// <summary>
        /// The cache adapter is created before Subscribe, so no aggregator message can reach a
        /// handler while CacheFactory is still null.
        /// </summary>
        public TimerManagement(DataDealer dataDealer)
        {
            _dealer = dataDealer;
            CacheFactory = new TimerCacheAdapter(dataDealer);
            EventAggregatorUtility.GetInstance().Subscribe(this);
        }

        #endregion constructors

        #region methods

        /// <summary>
        /// Builds a meeting timer with the meeting id as Context and the configured tick interval,
        /// copies the settings in, and wires the meeting handlers. The caller must call Start.
        /// </summary>
        private CoConTimer CreateMeetingTimer(int meetingId, MeetingSpeechTimeSettings settings)
        {
            var meetingTimer = new CoConTimer(true, meetingId, SystemConfiguration.TimerEventIntervalSeconds);
            settings.UpdateToCoConTimer(meetingTimer, true);

            meetingTimer.TimespanChanged += MeetingSpeechTimer_TimespanChanged;
            meetingTimer.HasBeenPaused += MeetingSpeechTimer_HasBeenPaused;
            return meetingTimer;
        }

        /// <summary>
        /// The seat Guid becomes the Context. Both seat handlers test for it with "is Guid" before
        /// they look the seat up.
        /// </summary>
        private CoConTimer CreateSeatTimer(Guid seatId, IndividualSpeechTimeSettings settings)
        {
            var timer = new CoConTimer(true, seatId, SystemConfiguration.TimerEventIntervalSeconds);
            settings.UpdateToCoConTimer(timer, true);

            timer.TimespanChanged += SeatTimer_TimespanChanged;
            timer.HasBeenPaused += SeatTimer_HasBeenPaused;

            return timer;
        }

        /// <summary>
        /// The Context is the agenda item id as an int. The agenda handlers and
        /// SpeechTimeEnableDisable cast it back with (int), so a different boxed type would throw
        /// there.
        /// </summary>
        private CoConTimer CreateAgendaTimer(int agendaItemId, AgendaItemSpeechTimeSettings settings)
        {
            var agendaTimer = new CoConTimer(true, agendaItemId, SystemConfiguration.TimerEventIntervalSeconds);
            settings.UpdateToCoConTimer(agendaTimer,true);
            agendaTimer.HasBeenPaused += AgendaTimer_HasBeenPaused;
            agendaTimer.TimespanChanged += AgendaTimer_TimespanChanged;
            return agendaTimer;
        }


        /// <summary>
        /// Handlers are detached before the dictionary is cleared, so timers that are dropped no
        /// longer call back into this class. The timers themselves are not cleaned up here.
        /// </summary>
        private void ClearSeatTimers()
        {
            foreach (var timer in TimersForSeats.Values)
            {
                timer.TimespanChanged -= SeatTimer_TimespanChanged;
                timer.HasBeenPaused -= SeatTimer_HasBeenPaused;
            }
            TimersForSeats.Clear();
        }

        /// <summary>
        /// Used when a group is removed from the meeting. A missing timer yields null and is
        /// skipped by the null-conditional call. The key is still removed, which does nothing when
        /// it is absent.
        /// </summary>
        public void ApplySpeechTimeSettingsMeetingGroupRemoved(int groupId)
        {
            var timerForGroup = TimersForGroups.TryGetAndReturn(groupId);
            timerForGroup?.CleanUp();
            TimersForGroups.TryRemove(groupId);
        }

        /// <summary>
        /// Reports the new pause state with the agenda item id as the id string, then refreshes the
        /// TimerToCdMgt agenda view. A timer without Context is ignored.
        /// </summary>
        private void AgendaTimer_HasBeenPaused(CoConTimer sender, bool paused)
        {
            if (sender.Context != null)
            {
                _dealer.NotifyToClients.SpeechTimePauseResumed(SpeechTimeType.AgendaItem, sender.Context.ToString(), paused, sender);
                _dealer.TimerToCdMgt.UpdateAgendaItemTimers();
            }
        }

        /// <summary>
        /// On each tick the timer either stops itself at zero or broadcasts its remaining time.
        /// Both do not happen in the same tick.
        /// </summary>
        private void AgendaTimer_TimespanChanged(CoConTimer sender, TimeSpan timeLeft)
        {
            if (sender.Context != null)
            {
                // The timer is paused only if it belongs to the current agenda item, the current
                // settings exist, CanGoNegative is false and the time is exceeded. Example: the
                // timer of item 7 runs out while item 7 is current with CanGoNegative false, so it
                // pauses. If item 8 were current, the timer of item 7 would keep sending
                // remaining-time events.
                if (_dealer.Data.Meetings.CurrentAgendaItem != null &&
                    _dealer.Data.Meetings.CurrentAgendaItem.Id == (int)sender.Context &&
                    CurrentAgendaItemSpeechTimeSettings != null &&
                    !CurrentAgendaItemSpeechTimeSettings.CanGoNegative &&
                    sender.HasBeenExceeded)
                {
                    sender.Pause();
                }

                else
                {
                    _dealer.NotifyToClients.SpeechTimeTimeRemainingEvent(SpeechTimeType.AgendaItem, sender.Context.ToString(), sender);
                }
            }
        }

        /// <summary>
        /// The meeting timer is unique, so its client id string is empty. TimerToCdMgt is refreshed
        /// after every pause or resume.
        /// </summary>
        private void MeetingSpeechTimer_HasBeenPaused(CoConTimer sender, bool paused)
        {
            _dealer.NotifyToClients.SpeechTimePauseResumed(SpeechTimeType.Meeting, string.Empty, paused, sender);
            _dealer.TimerToCdMgt.UpdateMeetingTimer();
        }

        /// <summary>
        /// Sends the MeetingSpeechTimer property, not the sender argument. These are the same
        /// object only while the timer that raised the event is still the current one.
        /// </summary>
        private void MeetingSpeechTimer_TimespanChanged(object context, TimeSpan timeLeft)
        {
            _dealer.NotifyToClients.SpeechTimeTimeRemainingEvent(SpeechTimeType.Meeting, string.Empty, MeetingSpeechTimer);
        }

        /// <summary>
        /// Pause changes of a seat timer are reported as "seatGuid&amp;seatNr=N". For seat number
        /// 12 the suffix is "&amp;seatNr=12". A seat that FetchSeat cannot resolve produces no
        /// notification and no TimerToCdMgt update.
        /// </summary>
        private void SeatTimer_HasBeenPaused(CoConTimer sender, bool paused)
        {
            if ( sender.Context is Guid )
            {
                var seatId = (Guid)sender.Context;
                var seat = Data.Dealer.LoginData.FetchSeat(seatId);
                if (seat != null)
                {
                    _dealer.NotifyToClients.SpeechTimePauseResumed(SpeechTimeType.Seat, string.Format("{0}&seatNr={1}", seatId, seat.Number), paused, sender);
                    _dealer.TimerToCdMgt.UpdateDelegateTimers();
                }
            }
        }
        /// <summary>
        /// Per-tick state machine of a seat timer. It first broadcasts the remaining time, then
        /// decides between the warning phase, running out of time and clearing the LED.
        /// </summary>
        private void SeatTimer_TimespanChanged(CoConTimer timer, TimeSpan timeLeft)
        {

            if ( timer.Context is Guid)
            {
                var seatId = (Guid)timer.Context;
                var seat = Data.Dealer.LoginData.FetchSeat(seatId);
                if (seat != null)
                {
                    _dealer.NotifyToClients.SpeechTimeTimeRemainingEvent(SpeechTimeType.Seat, string.Format("{0}&seatNr={1}", seatId, seat.Number), timer);
                    // Warning handling applies only while the timer runs. A paused timer past its
                    // warning keeps its LED state untouched.
                    if ( !timer.IsPaused && timer.IsWarningExceeded )
                    {
                        // Exceeded means past zero. Warning without exceeded means inside the
                        // warning window, which only makes the LED blink.
                        if ( timer.HasBeenExceeded )
                        {
                            // Without CanGoNegative the countdown stops at zero. With it, the
                            // timer keeps counting into negative time.
                            if (!CurrentIndividualSpeechTimeSettings.CanGoNegative)
                            {
                                timer.Pause();
                            }
                            // Switching the microphone off is independent of pausing, so a timer
                            // that may go negative can still cut the speaker off when
                            // AutoSwitchOff allows it.
                            if (CanAutoSwitchOff(seat))
                            {
                                _dealer.MicrophoneManager.SetSeatMicrophone(seat.Number, MicrophoneState.Off);
                            }
                        }
                        else
                        {
                            // Inside the warning window the blink state follows the settings and
                            // speaker priority. If warning indication is not allowed, a blinking
                            // LED is turned off.
                            IndicateWarningOnMicrophone(seat, CanIndicateWarningOnMicrophone(seat));
                        }
                    }
                    else
                    {
                        // Once the timer is back before the warning point, for example after a
                        // Reset, any leftover blinking is stopped.
                        if (!timer.IsWarningExceeded)
                        {
                            if (seat.IsMulticosUnitLedBlinking)
                            {
                                seat.SetMicrophoneBlinking(false);
                            }
                        }
                    }
                }
            }          
        }

        /// <summary>
        /// Auto switch-off needs the setting and a seat whose priority is counted, see
        /// ValidateSpeakPriority.
        /// </summary>
        private bool CanAutoSwitchOff(MeetingSeat seat)
        {
            return CurrentIndividualSpeechTimeSettings.AutoSwitchOff && ValidateSpeakPriority(seat);
        }

        private bool CanIndicateWarningOnMicrophone(MeetingSeat seat)
        {
            return CurrentIndividualSpeechTimeSettings.IsIndicateWarningOnMicrophone && ValidateSpeakPriority(seat);
        }

        /// <summary>
        /// Seats at ByPass priority or higher (chairmen) are counted only when IncludeChairman is
        /// set. Example: a priority below ByPass returns true whatever IncludeChairman is; a ByPass
        /// seat with IncludeChairman false returns false.
        /// </summary>
        private bool ValidateSpeakPriority(MeetingSeat seat)
        {
            return CurrentIndividualSpeechTimeSettings.IncludeChairman || seat.SpeakPriority < (int)SeatUnitSpeakPriority.ByPass;
        }

        /// <summary>
        /// Sends a blink command only when the LED state differs from the wanted state, so repeated
        /// ticks do not resend the same command.
        /// </summary>
        private void IndicateWarningOnMicrophone(MeetingSeat seat, bool canIndicateWarningOnMicrophone)
        {
            if ( canIndicateWarningOnMicrophone )
            {
                if ( ! seat.IsMulticosUnitLedBlinking )
                {
                    seat.SetMicrophoneBlinking(true);
                }
            }
            else
            {
                if ( seat.IsMulticosUnitLedBlinking )
                {
                    seat.SetMicrophoneBlinking(false);
                }
            }
        }

        /// <summary>
        /// Used to notify the clients of completely new state of the various speech time timers
        /// </summary>
        public void NotifySpeechTimeStates([Optional]List<MeetingUser> allMeetingUsers)
        {
            // Sends a full snapshot of pause states to clients. Any exception stops it part-way
            // and is only logged, so some timers may already have been reported.
            try
            {
                // Outside the MeetingActivated conference state nothing is sent.
                if (Data.ConferenceState == ConferenceStatus.MeetingActivated)
                {
                    if (MeetingSpeechTimer != null && CurrentMeetingSpeechTimeSettings != null)
                    {
                        _dealer.NotifyToClients.SpeechTimePauseResumed(SpeechTimeType.Meeting, String.Empty, MeetingSpeechTimer.IsPaused, MeetingSpeechTimer);
                    }

                    if (AgendaTimer != null && CurrentAgendaItemSpeechTimeSettings != null)
                    {
                        // An agenda timer is reported only when its settings are enabled and it
                        // has a Context to use as id.
                        if (CurrentAgendaItemSpeechTimeSettings.IsEnabled && AgendaTimer.Context != null)
                        {
                            _dealer.NotifyToClients.SpeechTimePauseResumed(SpeechTimeType.AgendaItem, AgendaTimer.Context.ToString(), AgendaTimer.IsPaused, AgendaTimer);
                        }
                    }

                    Dictionary<MeetingGroup, List<Seat>> groupToSeats = new Dictionary<MeetingGroup, List<Seat>>();

                    // Delegate and seat timers are reported only while individual settings exist.
                    // Group timers are reported below either way.
                    if (CurrentIndividualSpeechTimeSettings != null)
                    {
                        var speakers = _dealer.MicrophoneManager.GetSpeakers().GetSeats();
                        var localMeetingUsers = new List<MeetingUser>();
                        if (allMeetingUsers == null || allMeetingUsers.Count == 0)
                        {
                            localMeetingUsers = Data.GetMeetingUsers(MeetingUserInclude.MeetingGroups);
                        }
                        // Each delegate timer whose user has a seat is reported with
                        // "seatGuid&delegateId=UserId". Users without a seat are skipped.
                        foreach (var dTimer in TimersForDelegates)
                        {
                            var mu = localMeetingUsers.FirstOrDefault(u => u.Id == dTimer.Key);
                            if (mu != null && mu.Seat != null)
                            {
                                var ti = dTimer.Value;
                                string contextMsg;
                                // Collect the groups of the users that are currently speaking
                                if (speakers.Any(s => s.Id == mu.Seat.Id))
                                {
                                    foreach (var mGroup in mu.MeetingGroups)
                                    {
                                        if (!groupToSeats.ContainsKey(mGroup))
                                        {
                                            groupToSeats.Add(mGroup, new List<Seat>() { mu.Seat });
                                        }
                                        else
                                        {
                                            groupToSeats[mGroup].Add(mu.Seat);
                                        }
                                    }
                                }
                                // The message uses the user's UserId, not the meeting-user Id that
                                // keys TimersForDelegates.
                                contextMsg = mu.Seat.Id + "&" + "delegateId=" + mu.UserId;

                                _dealer.NotifyToClients.SpeechTimePauseResumed(SpeechTimeType.Seat, contextMsg, ti.IsPaused, ti);
                            }
                        }
                        //For all seats that are not owned by a delegate
                        var seatIdsDelegates = localMeetingUsers.Where(s => s.SeatId.HasValue).Select(s => s.SeatId.Value).ToList();
                        foreach (var dTimer in TimersForSeats)
                        {
                            var seat = Data.Dealer.LoginData.FetchSeat(dTimer.Key);
                            // A seat timer is reported as "seatGuid&seatNr=N" only when the seat
                            // resolves and is not in the delegate seat list.
                            if (_dealer.MicrophoneManager.GetSpeakers() != null && seat != null && !seatIdsDelegates.Contains(seat.Id))
                            {
                                var contextMsg = dTimer.Key.ToString() + "&" + "seatNr=" + seat.Number.ToString();
                                _dealer.NotifyToClients.SpeechTimePauseResumed(SpeechTimeType.Seat, contextMsg, dTimer.Value.IsPaused, dTimer.Value);
                            }
                        }
                    }


                    // Every group timer is reported by its key, whatever the individual settings
                    // are.
                    foreach (var groupTimer in TimersForGroups)
                    {
                        var ti = groupTimer.Value;

                        _dealer.NotifyToClients.SpeechGroupTimePauseResumed(groupTimer.Key.ToString(), ti.IsPaused, ti);
                    }

                }
            }
            catch (Exception ex)
            {
                _logger.Error(ex, ex.Message);
            }
        }

        /// <summary>
        /// Called when hosts pressed timer pause/resume buttons manually
        /// </summary>
        public void SpeechTimePauseResume(SpeechTimeType speechTimeType, string id, bool pause)
        {
            // Applies a host pause or resume to the timer or timers selected by type and id. Bad
            // ids and missing timers end in the logged catch or are silently skipped.
            try
            {
                // Null timers are ignored, so a lookup that finds nothing does no harm. Pause and
                // Resume are chosen from the captured pause flag.
                Action<CoConTimer> singleAction = s =>
                {
                    if (s == null) return;
                    if (pause)
                    {
                        s.Pause();
                    }
                    else
                    {
                        s.Resume();
                    }
                };

                // Used for the loops over several timers and for id lookups that may return null.
                Action<CoConTimer> multiAction = s =>
                {
                    if (s == null) return;
                    if (pause)
                    {
                        s.Pause();
                    }
                    else
                    {
                        s.Resume();
                    }
                };

                switch (speechTimeType)
                {
                    case SpeechTimeType.Meeting:
                        singleAction(MeetingSpeechTimer);
                        break;

                    case SpeechTimeType.Seat:
                        // An empty id pauses or resumes every delegate timer and every seat timer.
                        if (String.IsNullOrEmpty(id))
                        {
                            foreach (var dTimer in TimersForDelegates)
                            {
                                multiAction(dTimer.Value);
                            }
                            foreach (var dTimer in TimersForSeats)
                            {
                                multiAction(dTimer.Value);
                            }
                        }
                        else
                        {
                            // A non-empty id must be a seat Guid; Guid.Parse throws on anything
                            // else and the catch logs it. If a user sits on that seat their
                            // delegate timer is used, otherwise the seat's own timer.
                            var meetingUser = Data.GetMeetingUserOnSeat(Guid.Parse(id));
                            multiAction(meetingUser != null
                                            ? TimersForDelegates.TryGetAndReturn(meetingUser.Id)
                                            : TimersForSeats.TryGetAndReturn(Guid.Parse(id)));

                        }
                        break;

                    case SpeechTimeType.Group:
                        if (string.IsNullOrEmpty(id))
                        {
                            foreach (var g in TimersForGroups)
                            {
                                multiAction(g.Value);
                            }
                        }
                        else
                        {
                            // The group id is parsed as an int and looked up among the group
                            // timers. A non-numeric id throws and is logged.
                            multiAction(TimersForGroups.TryGetAndReturn(int.Parse(id)));
                        }
                        break;

                    case SpeechTimeType.AgendaItem:
                        singleAction(AgendaTimer);
                        break;
                    case SpeechTimeType.VotingAgendaItem:
                        // The voting timer belongs to the voting manager and is only paused or
                        // resumed from here.
                        singleAction(Data.Dealer.VotingManager.VotingTimer);
                        break;

                    // Recurses once per speaking seat with the Seat type, so each speaker goes
                    // through the same delegate-or-seat lookup. Types not listed in the switch do
                    // nothing.
                    case SpeechTimeType.Speakers:
                        foreach (var speaker in _dealer.MicrophoneManager.GetSpeakers().GetSeats())
                        {
                            SpeechTimePauseResume(SpeechTimeType.Seat, speaker.Id.ToString(), pause);
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                _logger.Error(ex, ex.Message);
            }
        }

        /// <summary>
        /// Called when hosts pressed timer restart button manually;
        /// </summary>
        public void SpeechTimeRestart(SpeechTimeType speechTimeType, string id)
        {
            // Restarts the selected timers and reports their new state. TimerToCdMgt.ResetTimer
            // runs after the try block, so it runs even when a restart threw.
            try
            {
                switch (speechTimeType)
                {
                    case SpeechTimeType.Meeting:
                        // Reset comes first so the notification carries the restarted values.
                        MeetingSpeechTimer.Reset();
                        _dealer.NotifyToClients.SpeechTimePauseResumed(SpeechTimeType.Meeting, String.Empty, MeetingSpeechTimer.IsPaused, MeetingSpeechTimer);
                        break;
                    case SpeechTimeType.Seat:
                        // An empty id restarts every timer that belongs to a seat in
                        // TimersForSeats.
                        if (string.IsNullOrEmpty(id))
                        {
                            #region reset all seat and deleg timers
                            // Users are loaded with their Seat so each seat timer key can be
                            // matched to its occupant.
                            var users = Data.GetMeetingUsers(MeetingUserInclude.Seat);
                            foreach (var ct in TimersForSeats)
                            {
                                // If a user sits on the seat, that user's delegate timer is reset
                                // and reported with "seatGuid&delegateId=UserId". Otherwise the
                                // seat timer is reset without a client notification.
                                var mUser = users.FirstOrDefault(mUser1 => mUser1.Seat != null && mUser1.Seat.Id == ct.Key);
                                if (mUser != null)
                                {
                                    var timerDel = TimersForDelegates.TryGetAndReturn(mUser.Id);
                                    if (timerDel != null)
                                    {
                                        timerDel.Reset();
                                        _dealer.NotifyToClients.SpeechTimePauseResumed(SpeechTimeType.Seat, string.Format("{0}&delegateId={1}", mUser.Seat.Id, mUser.UserId), timerDel.IsPaused, timerDel);
                                    }
                                }
                                else
                                {
                                    ct.Value.Reset();
                                }
                            }

                            #endregion
                        }
                        else
                        {
                            #region reset specific seat or deleg timer

                            // With a specific seat Guid the same delegate-or-seat choice is made
                            // for that seat alone.
                            var meetingUser = Data.GetMeetingUserOnSeat(Guid.Parse(id));
                            if (meetingUser != null)
                            {
                                var timerDel = TimersForDelegates.TryGetAndReturn(meetingUser.Id);
                                if (timerDel != null)
                                {
                                    timerDel.Reset();
                                    _dealer.NotifyToClients.SpeechTimePauseResumed(SpeechTimeType.Seat, string.Format("{0}&delegateId={1}", meetingUser.Seat.Id, meetingUser.UserId), timerDel.IsPaused, timerDel);
                                }
                            }
                            else
                            {
                                var timerSeat = TimersForSeats.TryGetAndReturn(Guid.Parse(id));
                                // The seat is looked up only to build "id&seatNr=N". If the seat
                                // cannot be resolved the timer is still reset but nothing is
                                // reported.
                                var seat = Data.Dealer.LoginData.FetchSeat(Guid.Parse(id));
                                if (timerSeat != null)
                                {
                                    timerSeat.Reset();

                                    if (seat != null)
                                        _dealer.NotifyToClients.SpeechTimePauseResumed(SpeechTimeType.Seat, string.Format("{0}&seatNr={1}", id, seat.Number), timerSeat.IsPaused, timerSeat);
                                }
                            }


                            #endregion
                        }
                        break;

                    case SpeechTimeType.Group:
                        {
                            // Group restarts report by the timer's Context rather than its
                            // dictionary key.
                            if (string.IsNullOrEmpty(id))
                            {
                                #region reset all groups timers

                                foreach (var group in TimersForGroups)
                                {
                                    group.Value.Reset();

                                    _dealer.NotifyToClients.SpeechGroupTimePauseResumed(group.Value.Context.ToString(), group.Value.IsPaused, group.Value);
                                }
                                #endregion
                            }
                            else
                            {
                                #region reset specific group timer
                                // A non-numeric group id throws in int.Parse and is logged. An
                                // unknown id is skipped.
                                var groupTimer = TimersForGroups.TryGetAndReturn(int.Parse(id));
                                if(groupTimer != null)
                                {
                                    groupTimer.Reset();

                                    _dealer.NotifyToClients.SpeechGroupTimePauseResumed(groupTimer.Context.ToString(), groupTimer.IsPaused, groupTimer);
                                }
                                #endregion
                            }
                        }
                        break;

                    case SpeechTimeType.AgendaItem:
                        // The agenda timer must exist and have a Context; otherwise the exception
                        // is logged and ResetTimer below still runs.
                        AgendaTimer.Reset();
                        _dealer.NotifyToClients.SpeechTimePauseResumed(SpeechTimeType.AgendaItem, AgendaTimer.Context.ToString(), AgendaTimer.IsPaused, AgendaTimer);
                        break;

                    // Restarts each speaking seat through the Seat branch, which resolves delegate
                    // or seat timer per seat.
                    case SpeechTimeType.Speakers:
                        foreach (var speaker in _dealer.MicrophoneManager.GetSpeakers().GetSeats())
                        {
                            SpeechTimeRestart(SpeechTimeType.Seat, speaker.Id.ToString());
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                _logger.Error(ex, ex.Message);
            }
            // Outside the try block, so TimerToCdMgt is reset after every call, whatever happened
            // above.
            _dealer.TimerToCdMgt.ResetTimer();
        }

        /// <summary>
        /// Called when the meeting pauses or ends. Every timer gets CleanUp and the three
        /// dictionaries are emptied. The meeting and agenda timer properties keep their cleaned-up
        /// objects.
        /// </summary>
        private void CleanUpAllSpeechTimers()
        {

            MeetingSpeechTimer?.CleanUp();
            AgendaTimer?.CleanUp();

            foreach (var speakingTimer in TimersForDelegates)
            {
                speakingTimer.Value.CleanUp();
            }

            TimersForDelegates?.Clear();

            foreach (var speakingTimer in TimersForSeats)
            {
                speakingTimer.Value.CleanUp();
            }

            TimersForSeats?.Clear();

            foreach (var groupTimer in TimersForGroups)
            {
                groupTimer.Value.CleanUp();
            }

            TimersForGroups?.Clear();


        }

        /// <summary>
        /// Saves new settings for the given meeting-group ids, then updates the matching live group
        /// timers. Events and client notifications follow the commit.
        /// </summary>
        public void UpdateSpecificMeetingGroupSpeechTime(ICollection<int> mGroupIds, GroupSpeechTimeSettings settings, bool isNotifyToClients = true)
        {
            // Null or empty id lists return before any database work.
            if (mGroupIds == null || !mGroupIds.Any())
            {
                return;
            }
            try
            {
                List<MeetingGroup> mtGroups;
                // The unit of work loads the groups with their settings so the Copy below changes
                // tracked entities.
                using (var context = new EfUnitOfWork())
                {
                    mtGroups = context.Context.MeetingGroupSet.Include("GroupSpeechTimeSettings")
                                        .Where(s => mGroupIds.Contains(s.Id)).ToList();

                    // Ids that match no stored group cause an early return with nothing saved or
                    // published.
                    if (!mtGroups.Any())
                    {
                        return;
                    }

                    foreach (var mtGroup in mtGroups)
                    {
                        if (mtGroup.GroupSpeechTimeSettings == null)
                        {
                            // A group without settings gets a copy of
                            // CurrentGroupSpeechTimeSettings first. That property must be set,
                            // which happens when a running meeting had group settings.
                            mtGroup.GroupSpeechTimeSettings = CurrentGroupSpeechTimeSettings.CopyThisInstance();
                        }
                        mtGroup.GroupSpeechTimeSettings.Copy(settings);

                        // Enabling clears HasBeenDisabled. Disabling leaves that flag as it was.
                        if (mtGroup.GroupSpeechTimeSettings.IsEnabled)
                        {
                            mtGroup.GroupSpeechTimeSettings.HasBeenDisabled = false;
                        }
                    }

                    // Commit happens before events are published and timers are adjusted. If
                    // saving throws, the catch stops the method before any live timer changes.
                    context.Commit();
                    foreach (var meetingGroup in mtGroups)
                    {
                        EventAggregatorUtility.GetInstance()
                            .Publish(
                                new MeetingGroupSpeechTimeSettingChanged()
                                {
                                    MeetingGroupId = meetingGroup.Id,
                                    Setting = meetingGroup.GroupSpeechTimeSettings,
                                });
                        // The speaker list is read again for every group, so each group sees the
                        // microphones as they are at that moment.
                        var speakers = _dealer.MicrophoneManager.GetSpeakers().GetSeats();
                        // Live timers are keyed by GroupId, while the database query above used
                        // the meeting group's Id.
                        var groupTimer = TimersForGroups.TryGetAndReturn(meetingGroup.GroupId);
                        // Chairmen are left out of the count unless IncludeChairman is set.
                        // Example: three speakers, one a chairman; if the other two belong to the
                        // group and IncludeChairman is false, actualSpeakers is 2.
                        int actualSpeakers = NumberOfSpeakers(meetingGroup.GroupSpeechTimeSettings.IncludeChairman ? speakers : speakers.Where(o => o.SpeakPriority < (int)SeatUnitSpeakPriority.ByPass).ToList(), meetingGroup.Id);
                        if (groupTimer != null)
                        {
                            // With CountForEverySpeaker the group spends one second per speaker
                            // per second. With 2 speakers it counts down 2 seconds each second;
                            // otherwise it counts 1.
                            groupTimer.SecondsToCountDownPerSecond = meetingGroup.GroupSpeechTimeSettings.CountForEverySpeaker ? actualSpeakers : 1;
                            // A group with no counted speaker is paused. One or more speakers
                            // resume it.
                            groupTimer.IsPaused = actualSpeakers == 0;
                            // SpeechTimeUpdated carries the settings passed by the caller, not the
                            // merged stored copy.
                            if (isNotifyToClients)
                            {
                                _dealer.NotifyToClients.SpeechTimeUpdated(SpeechTimeType.Group, string.Empty,
                                                                        meetingGroup.Id, groupTimer.IsPaused,
                                                                        groupTimer.SpeechTime, groupTimer.SpeechTimeUsed,
                                                                        settings);
                            }

                            // Both flags are set from the incoming settings before the pause and
                            // remaining-time messages go out.
                            groupTimer.IncludeChairmen = settings.IncludeChairman;
                            groupTimer.CountForEverySpeaker = settings.CountForEverySpeaker;
                            _dealer.NotifyToClients.SpeechGroupTimePauseResumed(groupTimer.Context.ToString(), groupTimer.IsPaused, groupTimer);

                            _dealer.NotifyToClients.SpeechGroupTimeTimeRemainingEvent(groupTimer.Context.ToString(), groupTimer);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                _logger.Error(ex, ex.Message);
            }

        }

        //Retrieves the number of speakers in a meeting belonging to a given group
        private int NumberOfSpeakers(List<Seat> speakers, int meetingGroupId)
        {
            // Counts active-meeting seats that are in the speaker list and have a user who belongs
            // to the meeting group. Example: speakers on seats A, B and C, where A and C are held
            // by members of group 5, gives 2. The result is the same as GetNumberOfSpeakers.
            return _dealer.LoginData.SeatsInActiveMeeting.Where(mu => speakers.Any(s => s.Id == mu.Id) && mu.OnSeatMeetingUser != null).Select(mu => mu.OnSeatMeetingUser).Where(mu => mu.MeetingGroups.Any(mg => mg.Id == meetingGroupId)).Count();
        }

        /// <summary>
        /// Enables or disables the speech timers per speech time type; an empty id applies to all timers of that type.
        /// </summary>
        public void SpeechTimeEnableDisable(Dictionary<SpeechTimeType, string> speechTimeTypeAndIdDic, bool enable)
        {
            // All database changes go through one context and are saved together at the end.
            // Client notifications and the refresh follow only after that save succeeds.
            try
            {
                // Collects the ids that changed for each type so clients get one enabled/disabled
                // notification at the end.
                var updateNotifyDic = new Dictionary<SpeechTimeType, List<string>>();
                using (CoCoSEntities context = new CoCoSEntities())
                {
                    // The input is a dictionary, so each type appears once and the Add calls on
                    // updateNotifyDic cannot collide.
                    foreach (var speechTimeTypeToId in speechTimeTypeAndIdDic)
                    {
                        var speechTimeType = speechTimeTypeToId.Key;
                        var id = speechTimeTypeToId.Value;

                        switch (speechTimeType)
                        {
                            case SpeechTimeType.Meeting:
                                // SingleOrDefault throws if more than one meeting settings row is
                                // linked to the active meeting. The catch then logs it and nothing
                                // is saved.
                                var meetingSpeechTimeSettings =
                                    context.SpeechTimeSettingsSet.OfType<MeetingSpeechTimeSettings>()
                                        .SingleOrDefault(x => x.Meetings.Any(y => y.Id == Data.ActiveMeetingId));
                                if (meetingSpeechTimeSettings != null)
                                {
                                    // Enabling restores the stored running state (IsRunning false
                                    // means paused). Disabling always pauses the meeting timer.
                                    if (enable)
                                        MeetingSpeechTimer.IsPaused = !meetingSpeechTimeSettings.IsRunning;
                                    else
                                        MeetingSpeechTimer.IsPaused = true;

                                    meetingSpeechTimeSettings.HasBeenDisabled = !enable;
                                    updateNotifyDic.Add(speechTimeType, new List<string> {String.Empty});
                                }
                                // The meeting-wide flag is set even when no settings row was
                                // found.
                                _dealer.Data.Meetings.IsMeetingTimersEnabled = enable;
                                break;
                            case SpeechTimeType.AgendaItem:
                                // Only an empty id walks the agenda items; a specific id changes
                                // just the flag set below.
                                if (string.IsNullOrEmpty(id))
                                {
                                    var aid = Data.GetActiveAgenda();
                                    var agendaItemIds = new List<string>();

                                    foreach (var ai in aid.AgendaItems)
                                    {
                                        var aiId = ai.Id;
                                        // Only items with enabled settings are changed and
                                        // reported.
                                        if (ai.AgendaItemSpeechTimeSettings != null && ai.AgendaItemSpeechTimeSettings.IsEnabled)
                                        {
                                            // The live agenda timer is touched only when its
                                            // Context is this item's id. Items that are not shown
                                            // just have their stored flags changed.
                                            if (AgendaTimer != null && AgendaTimer.Context != null && (int)AgendaTimer.Context == aiId)
                                            {
                                                AgendaTimer.IsEnable = enable;
                                                if (enable) //restart timer
                                                {
                                                    AgendaTimer.IsPaused = !ai.AgendaItemSpeechTimeSettings.IsRunning;
                                                }
                                                else //pause them
                                                {
                                                    // The current running state is stored before the
                                                    // pause, so a later enable can restore it through
                                                    // IsRunning.
                                                    ai.AgendaItemSpeechTimeSettings.IsRunning = !AgendaTimer.IsPaused;
                                                    AgendaTimer.IsPaused = true;
                                                }
                                                _dealer.NotifyToClients.SpeechTimePauseResumed(SpeechTimeType.AgendaItem, AgendaTimer.Context.ToString(), AgendaTimer.IsPaused, AgendaTimer);
                                            }
                                            ai.AgendaItemSpeechTimeSettings.HasBeenDisabled = !enable;
                                            // The in-memory settings and the row tracked by this
                                            // context both get HasBeenDisabled. Only the tracked
                                            // row is saved by SaveChanges.
                                            var setting = context.SpeechTimeSettingsSet.OfType<AgendaItemSpeechTimeSettings>().FirstOrDefault(x => x.Id == ai.AgendaItemSpeechTimeSettings.Id);
                                            if(setting != null)
                                                setting.HasBeenDisabled = !enable;
                                            agendaItemIds.Add(ai.Id.ToString());
                                        }
                                            
                                    }
                                    updateNotifyDic.Add(speechTimeType, agendaItemIds);
                                }

                                _dealer.Data.Meetings.IsAgendaItemTimersEnabled = enable;
                                break;

                            case SpeechTimeType.Seat:
                                if (string.IsNullOrEmpty(id))
                                {
                                    // Users are loaded with their speech settings to check
                                    // per-delegate enablement.
                                    var meetingUsers = Data.GetMeetingUsers(MeetingUserInclude.Speechtime);

                                    var seatIds = new List<string>();
                                    var delegateOrSeatIds = new List<string>();

                                    //foreach delegate timer
                                    foreach (var timerForDelegate in TimersForDelegates)
                                    {
                                        // Delegate timers whose user is not in the active meeting
                                        // list are skipped.
                                        var mu = meetingUsers.FirstOrDefault(y => y.Id == timerForDelegate.Key);
                                        if (mu != null)
                                        {
                                            // Only delegates with their own enabled settings are
                                            // switched. The rest keep their state.
                                            if (mu.IndividualSpeechTimeSettings != null && mu.IndividualSpeechTimeSettings.IsEnabled)
                                            {
                                                timerForDelegate.Value.IsEnable = enable;
                                                if (enable)
                                                {
                                                    // When enabling, the timer runs only if the
                                                    // delegate's seat is speaking and the seat is not a
                                                    // chairman, or chairmen are included. Example: a
                                                    // chairman seat that is speaking with
                                                    // IncludeChairman false stays paused and its timer
                                                    // is also marked not enabled below.
                                                    if (mu.Seat != null && _dealer.MicrophoneManager.GetSpeakers().List.ContainsKey(mu.Seat.Id))
                                                    {
                                                        if (mu.Seat.SpeakPriority != (int)SeatUnitSpeakPriority.ByPass || mu.IndividualSpeechTimeSettings.IncludeChairman)
                                                        {
                                                            timerForDelegate.Value.IsPaused = false;
                                                        }
                                                        else
                                                        {
                                                            timerForDelegate.Value.IsPaused = true;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        timerForDelegate.Value.IsPaused = true;
                                                    }


                                                    // enable only if it's not a chairmen timer and chairmen is set to ignore.
                                                    if (mu.Seat != null && mu.Seat.SpeakPriority == (int)SeatUnitSpeakPriority.ByPass && !mu.IndividualSpeechTimeSettings.IncludeChairman)
                                                    {
                                                        // Even while enabling, a chairman timer that does
                                                        // not count stays disabled, overriding the IsEnable
                                                        // assignment above.
                                                        timerForDelegate.Value.IsEnable = false;
                                                    }
                                                }
                                                else // disable
                                                {
                                                    timerForDelegate.Value.IsPaused = true;
                                                }

                                                // save state
                                                var aMu = context.MeetingUserSet.FirstOrDefault(y => y.Id == mu.Id);
                                                // The stored user is fetched through the same
                                                // context so its settings are saved with the others.
                                                if (aMu != null)
                                                {
                                                    // The settings reference is loaded before its fields
                                                    // are written, because the query above did not
                                                    // include it.
                                                    aMu.IndividualSpeechTimeSettingsReference.LoadWithRetry(3);
                                                    if (aMu.IndividualSpeechTimeSettings != null)
                                                    {
                                                        // The running flag is saved from the timer's pause
                                                        // state so the state can be restored later.
                                                        aMu.IndividualSpeechTimeSettings.IsRunning =
                                                            !timerForDelegate.Value.IsPaused;
                                                        aMu.IndividualSpeechTimeSettings.HasBeenDisabled = !enable;
                                                    }
                                                }

                                                // Delegate entries are identified by meeting-user Id
                                                // in the enabled/disabled notification.
                                                delegateOrSeatIds.Add(timerForDelegate.Key.ToString());
                                                EventAggregatorUtility.GetInstance().Publish(new MeetingUserSpeechTimeSettingActivated()
                                                {
                                                    MeetingUserId = mu.Id,
                                                    IsEnabled = enable
                                                });
                                                _dealer.NotifyToClients.SpeechTimePauseResumed(SpeechTimeType.Seat, string.Format("{0}&delegateId={1}", mu.SeatId, mu.UserId), timerForDelegate.Value.IsPaused, timerForDelegate.Value);
                                            }
                                        }
                                    }
                                    // TimerToCdMgt is refreshed once after all delegate timers
                                    // have been changed.
                                    _dealer.TimerToCdMgt.UpdateDelegateTimers();
                                    // foreach seat timer
                                    if (CurrentIndividualSpeechTimeSettings.IsEnabled)
                                    {
                                        // Seat timers change only when the meeting-wide individual
                                        // settings are enabled.
                                        foreach (var timerForSeat in TimersForSeats)
                                        {
                                            var seatInListVisualMode = _dealer.Data.Rooms.GetSeatById(timerForSeat.Key);
                                            // A seat timer runs only when enabling, when the seat
                                            // is speaking and when no meeting user occupies it. A
                                            // chairman seat is paused again unless IncludeChairman
                                            // is set.
                                            if (enable && _dealer.MicrophoneManager.GetSpeakers().List.ContainsKey(timerForSeat.Key) && meetingUsers.All(y => y.SeatId != timerForSeat.Key))
                                            {
                                                timerForSeat.Value.IsPaused = false;

                                                if (seatInListVisualMode.SpeakPriority == (int)SeatUnitSpeakPriority.ByPass && !CurrentIndividualSpeechTimeSettings.IncludeChairman)
                                                {
                                                    timerForSeat.Value.IsPaused = true;
                                                }
                                            }
                                            else
                                            {
                                                timerForSeat.Value.IsPaused = true;
                                            }
                                            // The enabled flag is set on every seat timer, whether
                                            // it runs or is paused.
                                            timerForSeat.Value.IsEnable = enable;
                                            seatIds.Add(timerForSeat.Key.ToString());
                                        }

                                        //save state
                                        var rtIstGlobal = context.SpeechTimeSettingsSet.OfType<IndividualSpeechTimeSettings>().FirstOrDefault(x => x.Meetings.Any(y => y.Id == Data.ActiveMeetingId));

                                        // The stored meeting-wide settings are marked only if they
                                        // are enabled. The in-memory current settings are marked
                                        // regardless.
                                        if (rtIstGlobal != null && rtIstGlobal.IsEnabled)
                                            rtIstGlobal.HasBeenDisabled = !enable;
                                        CurrentIndividualSpeechTimeSettings.HasBeenDisabled = !enable;
                                    }
                                    
                                    // The reported list holds delegate meeting-user ids followed
                                    // by seat Guids.
                                    delegateOrSeatIds.AddRange(seatIds);
                                    updateNotifyDic.Add(speechTimeType, delegateOrSeatIds);
                                }
                                // The type-wide flag changes even for a specific id that did no
                                // per-timer work.
                                _dealer.Data.Meetings.IsIndividualTimersEnabled = enable;
                                break;

                            case SpeechTimeType.Group:
                                if (string.IsNullOrEmpty(id))
                                {
                                    // Groups of the active meeting are loaded to map each timer
                                    // key (a GroupId) to its meeting group.
                                    var meetingGroupsInActiveMeeting = Data.GetMeetingGroups();
                                    var meetingGroupIds = new List<string>();
                                    foreach (var timerForGroup in TimersForGroups)
                                    {
                                        // The group's settings row is fetched through this context
                                        // so HasBeenDisabled and IsRunning are saved.
                                        var mGroup = meetingGroupsInActiveMeeting.FirstOrDefault(x => x.GroupId == timerForGroup.Key);
                                        var gSt = mGroup == null ? null : context.SpeechTimeSettingsSet.OfType<GroupSpeechTimeSettings>().FirstOrDefault(x => x.Id == mGroup.GroupSpeechTimeSettings.Id);
                                        // The warning below is logged whenever this test fails.
                                        // That includes a group that was found but whose settings
                                        // are disabled.
                                        if (mGroup != null && mGroup.GroupSpeechTimeSettings.IsEnabled && gSt != null)
                                        {
                                            if (gSt.IsEnabled)
                                            {
                                                if (enable)
                                                {
                                                    // The stored running state is only a starting value.
                                                    // When the group has members, the member loop below
                                                    // decides the final pause state.
                                                    timerForGroup.Value.IsPaused = !gSt.IsRunning;

                                                    // The timer runs as soon as one member sits on a
                                                    // speaking non-chairman seat. Example: with three
                                                    // members where the second is speaking, the first
                                                    // pass pauses, the second resumes and the loop
                                                    // breaks.
                                                    foreach (var meetingUser in mGroup.MeetingUsers)
                                                    {
                                                        List<Guid> speakingSeatIds = _dealer.MicrophoneManager.GetSpeakers().GetNonchairmenSeatIds().ToList();
                                                        if (speakingSeatIds.Contains(meetingUser.SeatId ?? new Guid()))
                                                        {
                                                            timerForGroup.Value.IsPaused = false;
                                                            break;
                                                        }
                                                        timerForGroup.Value.IsPaused = true;
                                                    }
                                                }
                                                else
                                                {
                                                    // The running state is stored before pausing, so
                                                    // enabling later can restart from IsRunning.
                                                    gSt.IsRunning = !timerForGroup.Value.IsPaused;
                                                    timerForGroup.Value.IsPaused = true;
                                                }

                                                timerForGroup.Value.IsEnable = enable;
                                                gSt.HasBeenDisabled = !enable;
                                                meetingGroupIds.Add(timerForGroup.Key.ToString());
                                            }

                                            // The activation event is published for every group
                                            // that passed the test above, even when the stored row
                                            // is disabled.
                                            EventAggregatorUtility.GetInstance().Publish(new MeetingGroupSpeechTimeSettingActivated()
                                            {
                                                MeetingGroupId = mGroup.Id,
                                                IsEnabled = enable
                                            });

                                            _dealer.NotifyToClients.SpeechGroupTimePauseResumed(timerForGroup.Value.Context.ToString(), timerForGroup.Value.IsPaused, timerForGroup.Value);
                                        }
                                        else
                                        {
                                            _logger.Warn("Could not find meetinggroup with groupId " + timerForGroup.Key.ToString() + " while trying "
                                                + "to dis/enable the speechtime");
                                        }
                                    }
                                    // Group entries are reported by timer key.
                                    updateNotifyDic.Add(speechTimeType, meetingGroupIds);
                                }
                                _dealer.Data.Meetings.IsGroupTimersEnabled = enable;
                                break;
                        }
                    }
                    // One save commits every change made for every type in this call.
                    context.SaveChanges();
                }

                // Clients learn about the change only after the save; then microphone clients and
                // remaining times are refreshed.
                _dealer.NotifyToClients.SpeechTimeEnabledDisabled(updateNotifyDic, enable);
                _dealer.MicrophoneManager.RefreshClients();
                RefreshTimers();
            }
            catch (Exception ex)
            {
                _logger.Error(ex,ex.Message);
            }
        }

        /// <summary>
        /// Saves settings for one agenda or voting item and, when the live agenda timer shows that
        /// item, applies them at once. A negative id or null settings are ignored.
        /// </summary>
        public void UpdateAgendaItemTimer(int agendaItemId, int settingId, SpeechTimeSettings settings)
        {
            if (settingId < 0 || settings == null)
            {
                return;
            }

            try
            {
                SpeechTimeSettings sts;
                using (var context = new CoCoSEntities())
                {
                    // The row is found by settings id; a missing row ends the call with nothing
                    // changed.
                    sts = context.SpeechTimeSettingsSet.FirstOrDefault(s => s.Id == settingId);

                    if (sts == null)
                    {
                        return;
                    }
                    // Disabling also clears IsRunning on the caller's object before it is copied,
                    // so a disabled item is saved as not running.
                    if (!settings.IsEnabled)
                    {
                        settings.IsRunning = false;
                    }
                    sts.Copy(settings);
                    context.SaveChanges();

                }
                // The concrete type of the loaded row decides the branch: agenda item settings
                // touch the live timer, voting settings only notify.
                if (sts is AgendaItemSpeechTimeSettings)
                {
                    // The live timer is updated only if its Context is this agenda item. Otherwise
                    // only the SpeechTimeUpdated below is sent.
                    if (AgendaTimer != null && AgendaTimer.Context.ToString().Equals(agendaItemId.ToString()))
                    {
                        CurrentAgendaItemSpeechTimeSettings = (AgendaItemSpeechTimeSettings)sts;

                        sts.UpdateToCoConTimer(AgendaTimer, false);

                        // The explicit notification is sent only when the pause state already
                        // matches the saved running flag, so the assignment after it changes
                        // nothing.
                        if (AgendaTimer.IsPaused == !sts.IsRunning)
                        {
                            _dealer.NotifyToClients.SpeechTimePauseResumed(SpeechTimeType.AgendaItem, AgendaTimer.Context.ToString(), AgendaTimer.IsPaused, AgendaTimer);
                        }

                        AgendaTimer.IsPaused = !sts.IsRunning;
                    }

                    _dealer.NotifyToClients.SpeechTimeUpdated(SpeechTimeType.AgendaItem, string.Empty, agendaItemId, AgendaTimer.IsPaused, sts.SpeechTime, sts.SpeechTimeUsed, sts);
                    
                }
                else if (sts is VotingAgendaTimeSettings)
                {
                    // Voting items are reported as paused with zero time used.
                    _dealer.NotifyToClients.SpeechTimeUpdated(SpeechTimeType.VotingAgendaItem, string.Empty, agendaItemId, true, sts.SpeechTime, TimeSpan.FromSeconds(0), sts);
                }
            }
            catch (Exception ex)
            {
                _logger.Error(ex, ex.Message);
            }
        }

        /// <summary>
        /// Replaces the current agenda settings without touching the live timer; UpdateAgendaTimer
        /// applies them later.
        /// </summary>
        public void UpdateCurrentAgendaItemSpeechTimeSettings(AgendaItemSpeechTimeSettings timeSetting)
        {
            CurrentAgendaItemSpeechTimeSettings = timeSetting;
        }

        /// <summary>
        /// Moves the single agenda timer to a new item by replacing its Context. It then runs with
        /// the current settings if they are enabled, or pauses. Does nothing when no agenda timer
        /// exists.
        /// </summary>
        public void UpdateAgendaTimer(object context)
        {
            try
            {
                if (AgendaTimer == null) return;
                AgendaTimer.Context = context;
                

                if (CurrentAgendaItemSpeechTimeSettings != null && CurrentAgendaItemSpeechTimeSettings.IsEnabled)
                {
                    // The new item's settings are copied into the timer before it is resumed.
                    CurrentAgendaItemSpeechTimeSettings.UpdateToCoConTimer(AgendaTimer, false);
                    // A notification is sent here only if the timer was already running. The
                    // resume is then set on the next line.
                    if (!AgendaTimer.IsPaused)
                    {
                        _dealer.NotifyToClients.SpeechTimePauseResumed(SpeechTimeType.AgendaItem, AgendaTimer.Context.ToString(), AgendaTimer.IsPaused, AgendaTimer);
                    }
                    AgendaTimer.IsPaused = false;
                }
                else
                {
                    // Disabled or missing settings leave the timer paused on the new item.
                    AgendaTimer.Pause();
                }
            }
            catch (Exception ex)
            {
                _logger.Error(ex, ex.Message);
            }
        }

        /// <summary>
        /// Saves seat-wide individual settings on the active meeting, then applies them to the seat
        /// timers of the listed seats and to CurrentIndividualSpeechTimeSettings.
        /// </summary>
        public void UpdateSeatSpeechTimeSettings(List<Guid> seatIds, SeatSpeechTimeSettings speechTimeSettings)
        {
            if (TimersForDelegates == null || TimersForSeats == null || seatIds == null)
            {
                return;
            }
            try
            {
                using (var context = new CoCoSEntities())
                {
                    // The meeting is loaded with its individual settings because
                    // CopyFromSeatSettings writes into that related entity.
                    var meeting = context.MeetingSet.Include("IndividualSpeechTimeSettings").FirstOrDefault(mt => mt.Id == Data.ActiveMeetingId);
                    if (meeting == null)
                    {
                        return;
                    }
                    meeting.IndividualSpeechTimeSettings.CopyFromSeatSettings(speechTimeSettings);
                    context.SaveChanges();
                }
                var seats = seatIds.Select(s => Data.Dealer.LoginData.FetchSeat(s)).ToList();
                foreach (var meetingSeat in seats)
                {
                    // Seats without a seat timer are skipped.
                    var timerFromCache = TimersForSeats.TryGetAndReturn(meetingSeat.Id);
                    if (timerFromCache != null)
                    {
                        speechTimeSettings.UpdateToCoConTimer(timerFromCache,false);
                        // The conditional has lower precedence than the && terms, so all three
                        // conditions are tested first. If settings are enabled, the seat counts
                        // (non-chairman or IncludeChairman) and it is speaking, the timer pauses
                        // only when a meeting user sits there. Otherwise it pauses. Example:
                        // enabled, non-chairman, speaking and no delegate gives false, so the
                        // timer runs.
                        var isPaused = speechTimeSettings.IsEnabled && (meetingSeat.SpeakPriority < (int)SeatUnitSpeakPriority.ByPass || speechTimeSettings.IncludeChairman)
                                    && _dealer.MicrophoneManager.GetSpeakers().Contains(meetingSeat.Id)
                                    ? _dealer.LoginData.FetchSeat(meetingSeat.Id)?.OnSeatMeetingUser != null : true;          //if off microphone or roam mode, pause;

                        timerFromCache.IsPaused = isPaused;
                        // The seat Guid is the id string and 0 stands where a meeting-user id
                        // would go.
                        _dealer.NotifyToClients.SpeechTimeUpdated(SpeechTimeType.Seat, meetingSeat.Id.ToString(), 0, timerFromCache.IsPaused, timerFromCache.SpeechTime, timerFromCache.SpeechTimeUsed, speechTimeSettings);
                    }
                }
                // The current settings are created if missing and then overwritten. Later ticks
                // and microphone changes then use the new values.
                CurrentIndividualSpeechTimeSettings = CurrentIndividualSpeechTimeSettings ?? new IndividualSpeechTimeSettings();
                CurrentIndividualSpeechTimeSettings.CopyFromSeatSettings(speechTimeSettings);
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "Failed to update delegate speechtime: " + ex.Message);
            }
        }

        /// <summary>
        /// Saves per-delegate settings, publishes a change event per user and reports the
        /// delegates' timers. Empty id lists or null settings are ignored.
        /// </summary>
        public void UpdateSpecificDelegateSpeechTime(List<int> meetingUserIds,
                                                        IndividualSpeechTimeSettings speechTimeSettings, bool isNotifyToClients = true)
        {
            if (meetingUserIds == null || !meetingUserIds.Any() || speechTimeSettings == null)
            {
                return;
            }
            try
            {
                using (var context = new EfUnitOfWork())
                {
                    // Ids that match no stored meeting user are dropped silently.
                    var meetingUsers = context.Context.MeetingUserSet.Include("IndividualSpeechTimeSettings").Where(s => meetingUserIds.Contains(s.Id)).ToList();


                    foreach (var meetingUser in meetingUsers)
                    {
                        if (meetingUser.IndividualSpeechTimeSettings == null)
                        {
                            // A user without settings starts from a copy of the current individual
                            // settings, so that property must be set.
                            meetingUser.IndividualSpeechTimeSettings = CurrentIndividualSpeechTimeSettings.CopyThisInstance();
                        }
                        meetingUser.IndividualSpeechTimeSettings.Copy(speechTimeSettings);

                        // Enabling clears HasBeenDisabled; disabling leaves it unchanged.
                        if (speechTimeSettings.IsEnabled)
                        {
                            meetingUser.IndividualSpeechTimeSettings.HasBeenDisabled = false;
                        }
                    }

                    // Commit comes before events and notifications, so listeners are told only
                    // about saved changes.
                    context.Commit();

                    foreach (var meetingUser in meetingUsers)
                    {
                        EventAggregatorUtility.GetInstance().Publish(new MeetingUserSpeechTimeSettingChanged()
                        {
                            MeetingUserId = meetingUser.Id,
                            Setting = meetingUser.IndividualSpeechTimeSettings
                        });
                    }
                    _dealer.TimerToCdMgt.UpdateDelegateTimers();
                    // Each user is paired with their live delegate timer, looked up by
                    // meeting-user Id.
                    var usersToNotify = meetingUsers.ToDictionary(s => s, s => TimersForDelegates.TryGetAndReturn(s.Id));

                    foreach (var user in usersToNotify)
                    {
                        if (isNotifyToClients)
                        {
                            _dealer.NotifyToClients.SpeechTimeUpdated(SpeechTimeType.Seat, user.Key.SeatId.ToString(),
                                                                        user.Key.Id, user.Value.IsPaused,
                                                                        user.Value.SpeechTime, user.Value.SpeechTimeUsed,
                                                                        speechTimeSettings);
                        }

                        // The pause state is always reported; isNotifyToClients only suppresses
                        // the SpeechTimeUpdated above.
                        _dealer.NotifyToClients.SpeechTimePauseResumed(SpeechTimeType.Seat, string.Format("{0}&delegateId={1}", user.Key.SeatId.ToString(), user.Key.UserId), user.Value.IsPaused, user.Value);
                    }
                }
            }
            catch (Exception ex)
            {
                _logger.Error(ex, ex.Message);
            }

        }

        /// <summary>
        /// Sends remaining time for every group timer and for every delegate timer whose user has a
        /// seat. Seat timers are not included.
        /// </summary>
        public void RefreshTimers()
        {
            foreach (var gTimer in TimersForGroups)
            {
                _dealer.NotifyToClients.SpeechGroupTimeTimeRemainingEvent(gTimer.Key.ToString(), gTimer.Value);
            }
            using (var context = new CoCoSEntities())
            {
                // Users of the active meeting are loaded with Seat and User to build
                // "seatGuid&delegateId=UserId".
                var meetingUsers = context.MeetingUserSet.Include("Seat").Include("User")
                    .Where(y => y.MeetingId == Data.ActiveMeetingId).ToList();
                foreach (var timersForDelegate in TimersForDelegates)
                {
                    var mu = meetingUsers.FirstOrDefault(y => y.Id == timersForDelegate.Key);
                    if (mu != null && mu.Seat != null)
                    {
                        _dealer.NotifyToClients.SpeechTimeTimeRemainingEvent(SpeechTimeType.Seat,
                            string.Format("{0}&delegateId={1}", mu.Seat.Id, mu.UserId), timersForDelegate.Value);
                    }
                }
            }
        }

        /// <summary>
        /// Called when a unit goes offline or comes back online; updates the delegate, seat and group timers of that seat.
        /// </summary>
        public void UnitStateUpdated(UnitDetail message)
        {
            // Reacts to a unit going offline or online, but only for a seat that resolves during a
            // running meeting. Exceptions are logged.
            try
            {
                var seat = _dealer.LoginData.FetchSeatBySystemUnitId(message.SystemUnitId);
                if (seat != null && _dealer.Data.IsMeetingRunning)
                {
                    var meetingUser = Data.Meetings.GetMeetingUserFromSeat(seat.Id, _dealer.Data.ActiveMeetingId);

                    if (meetingUser != null)
                    {
                        // When the unit goes offline, group timers are recomputed as if this seat
                        // were not speaking and the delegate timer is paused.
                        if (message.IsOffline)
                        {
                            HandleMeetingGroupTimer(meetingUser, _dealer.MicrophoneManager.GetSpeakers().GetSeats().Where(o => o.Number != seat.Number).ToList());
                            TimersForDelegates.TryGetAndReturn(meetingUser.Id)?.Pause();
                        }
                        else
                        {
                            // Back online, group timers use the full speaker list, and an enabled
                            // delegate timer runs only if the user's microphone is on.
                            HandleMeetingGroupTimer(meetingUser, _dealer.MicrophoneManager.GetSpeakers().GetSeats());
                            var speechTimer = TimersForDelegates.TryGetAndReturn(meetingUser.Id);

                            if (speechTimer != null && speechTimer.IsEnable)
                            {
                                speechTimer.IsPaused = !_dealer.MicrophoneManager.IsMicOn(meetingUser.Id);
                            }
                        }
                    }
                    else
                    {
                        // Seats without a user fall back to their own seat timer with the same
                        // offline-pause and online rule.
                        if (message.IsOffline)
                        {
                            TimersForSeats.TryGetAndReturn(seat.Id)?.Pause();
                        }
                        else
                        {
                            var speechTimer = TimersForSeats.TryGetAndReturn(seat.Id);
                            if (speechTimer != null && speechTimer.IsEnable)
                            {
                                // An enabled seat timer runs again only if the seat's number is in
                                // the speaker list.
                                speechTimer.IsPaused = !_dealer.MicrophoneManager.GetSpeakers().GetSeats().Any(o => o.Number == seat.Number);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
            }
        }

        //Pauses the group timers of the meeting user's groups when none of their members is speaking, and resumes them otherwise
        private void HandleMeetingGroupTimer(MeetingUser meetingUser, List<Seat> speakingSeats)
        {
            if (meetingUser.MeetingGroups != null)
            {
                foreach (var mGroup in meetingUser.MeetingGroups)
                {
                    // Groups without settings in the active meeting are skipped.
                    var groupSpeech = _dealer.LoginData.GetMeetingGroupInActiveMeeting(mGroup.Id)?.GroupSpeechTimeSettings;
                    if (groupSpeech != null)
                    {
                        int actualSpeakers;
                        // IncludeChairman decides whether chairman seats count. Example: one
                        // chairman and one member of the group speaking counts 2 with
                        // IncludeChairman, 1 without.
                        if (groupSpeech.IncludeChairman){
                            actualSpeakers = GetNumberOfSpeakers(speakingSeats, mGroup.Id);

                        }
                        else
                        {
                            actualSpeakers = GetNumberOfSpeakers(speakingSeats.Where(o => o.SpeakPriority < (int)SeatUnitSpeakPriority.ByPass).ToList(), mGroup.Id);
                        }
                        // Only enabled timers are changed, so a disabled group stays paused
                        // whatever the speakers do.
                        var groupTimer = TimersForGroups.TryGetAndReturn(mGroup.GroupId);
                        if(groupTimer != null && groupTimer.IsEnable)
                        {
                            groupTimer.IsPaused = actualSpeakers == 0;
                        }
                    }
                }
            }
        }

        private int GetNumberOfSpeakers(List<Seat> speakers, int meetingGroupId)
        {
            // Counts speaking seats of the active meeting held by a user who belongs to the given
            // meeting group.
            return _dealer.LoginData.SeatsInActiveMeeting.Where(mu => speakers.Any(s => s.Id == mu.Id) && mu.OnSeatMeetingUser != null).Select(mu => mu.OnSeatMeetingUser).Where(mu => mu.MeetingGroups.Any(mg => mg.Id == meetingGroupId)).Count();
        }


        #region Esoteric methods

        /// <summary>
        /// Plain accessor returning the current meeting timer, which may be null before a meeting
        /// starts.
        /// </summary>
        public CoConTimer GetMeetingTimer()
        {
            return MeetingSpeechTimer;
        }

        public CoConTimer GetActiveAgendaTimer()
        {
            return AgendaTimer;
        }

        public CoConTimer GetVotingTimer()
        {
            // The voting timer comes from the voting manager; this class only exposes it.
            return _dealer.VotingManager.VotingTimer;
        }

        /// <summary>
        /// Re-keys seat timers by seat number. Seats that cannot be resolved are left out, and a
        /// repeated number keeps its first timer.
        /// </summary>
        public Dictionary<int, CoConTimer> GetSeatsTimer()
        {
            var timers = new Dictionary<int, CoConTimer>();
            foreach (var timer in TimersForSeats)
            {
                var meetingSeat = _dealer.LoginData.FetchSeat(timer.Key);
                if (meetingSeat != null && !timers.ContainsKey(meetingSeat.Number))
                {
                    timers.Add(meetingSeat.Number, timer.Value);
                }
            }
            return timers;
        }

        /// <summary>
        /// Re-keys delegate timers by UserId for users of the active meeting. Add throws if two
        /// meeting users share a UserId.
        /// </summary>
        public Dictionary<int, CoConTimer> GetDelegatesTimer()
        {
            var timers = new Dictionary<int, CoConTimer>();

            foreach (var timer in TimersForDelegates)
            {
                var mu = _dealer.LoginData.GetMeetingUserInActiveMeeting(timer.Key);
                
                if (mu != null) timers.Add(mu.UserId, timer.Value);
            }
            return timers;
        }

        public Dictionary<int, CoConGroupTimer> GetGroupsTimer()
        {
            // Returns a copy, so callers can iterate it while the cache changes.
            return TimersForGroups.Select(o => o).ToDictionary(o => o.Key, o => o.Value);
        }

        #endregion Esoteric methods

        /// <summary>
        /// Builds fresh individual settings for one delegate and applies them through
        /// UpdateSpecificDelegateSpeechTime. Id, IsGlobal and the warning-indication flag come from
        /// the stored settings; timing and behaviour come from the argument.
        /// </summary>
        public SpeechTimeSettings UpdateDelegateSpeechTimersForApi(int meetingUserId, SpeechTimeSettings settings)
        {
            var clonedSettings = new IndividualSpeechTimeSettings();
            using (var context = new CoCoSEntities())
            {
                // Single throws if the user is not in the active meeting. There is no catch here,
                // so the caller receives the exception.
                var mu = context.MeetingUserSet.Include("IndividualSpeechTimeSettings").Single(x => x.MeetingId == Data.ActiveMeetingId && x.Id == meetingUserId);
                if (mu.IndividualSpeechTimeSettings != null)
                {
                    clonedSettings.Id = mu.IndividualSpeechTimeSettings.Id;
                    clonedSettings.IsGlobal = mu.IndividualSpeechTimeSettings.IsGlobal;
                    clonedSettings.IsIndicateWarningOnMicrophone = mu.IndividualSpeechTimeSettings.IsIndicateWarningOnMicrophone;
                }
            }
            clonedSettings.SpeechTime = settings.SpeechTime;
            clonedSettings.WarningTime = settings.WarningTime;
            clonedSettings.IsDifferent = settings.IsDifferent;
            clonedSettings.IsEnabled = settings.IsEnabled;
            clonedSettings.CountDown = settings.CountDown;
            clonedSettings.IncludeChairman = settings.IncludeChairman;
            clonedSettings.CanGoNegative = settings.CanGoNegative;
            clonedSettings.AutoSwitchOff = settings.AutoSwitchOff;
            clonedSettings.ResetAfterTurnOff = settings.ResetAfterTurnOff;

            // The clone is saved and reported; the caller gets it back with the stored Id filled
            // in when one existed.
            UpdateSpecificDelegateSpeechTime(new List<int> { meetingUserId }, clonedSettings, true);

            return clonedSettings;
        }

        public SpeechTimeSettings UpdateGroupSpeechTimersForApi(int groupId, GroupSpeechTimeSettings settings)
        {
            KeyValuePair<int, GroupSpeechTimeSettings> updatedSettings;

            using (var context = new CoCoSEntities())
            {
                // Groups are filtered in memory after loading. The pair's key is the meeting
                // group's Id and its value the stored settings. If no group matches,
                // FirstOrDefault gives a default pair whose Value is null.
                var updatedMeetingGroupsWithSettings =
                        context.MeetingGroupSet.Include("Meeting").Include("GroupSpeechTimeSettings").ToList()
                                                .Where(x => x.Meeting.Id == Data.ActiveMeetingId && x.GroupId == groupId)
                                                .Select(s => new KeyValuePair<int, GroupSpeechTimeSettings>(s.Id, s.GroupSpeechTimeSettings))
                                                .ToDictionary(x => x.Key, x => x.Value).FirstOrDefault();

                // The pair is detached from the context, so the edits below are not tracked.
                // UpdateSpecificMeetingGroupSpeechTime then reloads and copies them.
                updatedSettings = context.DetachObjectGraph(updatedMeetingGroupsWithSettings);
            }

            // Only these eight fields are taken from the argument; the others keep their stored
            // values.
            updatedSettings.Value.SpeechTime = settings.SpeechTime;
            updatedSettings.Value.WarningTime = settings.WarningTime;
            updatedSettings.Value.IsEnabled = settings.IsEnabled;
            updatedSettings.Value.CountDown = settings.CountDown;
            updatedSettings.Value.IncludeChairman = settings.IncludeChairman;
            updatedSettings.Value.CanGoNegative = settings.CanGoNegative;
            updatedSettings.Value.AutoSwitchOff = settings.AutoSwitchOff;
            updatedSettings.Value.CountForEverySpeaker = settings.CountForEverySpeaker;

            // The key is the meeting group Id, which the update method uses for its database
            // query.
            UpdateSpecificMeetingGroupSpeechTime(new List<int>() { updatedSettings.Key }, updatedSettings.Value, true);

            return updatedSettings.Value;
        }

        public SpeechTimeSettings UpdateOverallDelegateSpeechTimersForApi(SpeechTimeSettings settings)
        {
            Dictionary<int, IndividualSpeechTimeSettings> updatedSettings;

            using (var context = new CoCoSEntities())
            {
                // Only users with a seat are included. Their stored settings are detached so they
                // can be edited freely.
                var meetingUsers = context.MeetingUserSet.Include("Seat").Include("IndividualSpeechTimeSettings").Where(mu => mu.MeetingId == Data.ActiveMeetingId && mu.Seat != null).ToList();

                updatedSettings = context.DetachObjectGraph(meetingUsers.Select(s => new KeyValuePair<int, IndividualSpeechTimeSettings>(s.Id, s.IndividualSpeechTimeSettings)).ToDictionary(x => x.Key, x => x.Value));
            }

            foreach (var kvp in updatedSettings)
            {
                // Users without their own settings are skipped. Each remaining user is saved in a
                // separate call and commit.
                if (kvp.Value == null) continue;
                kvp.Value.SpeechTime = settings.SpeechTime;
                kvp.Value.WarningTime = settings.WarningTime;
                kvp.Value.IsDifferent = settings.IsDifferent;
                kvp.Value.IsEnabled = settings.IsEnabled;
                kvp.Value.CountDown = settings.CountDown;
                kvp.Value.IncludeChairman = settings.IncludeChairman;
                kvp.Value.CanGoNegative = settings.CanGoNegative;
                kvp.Value.AutoSwitchOff = settings.AutoSwitchOff;
                kvp.Value.ResetAfterTurnOff = settings.ResetAfterTurnOff;

                UpdateSpecificDelegateSpeechTime(new List<int> { kvp.Key }, kvp.Value, true);
            }

            // Returns the first edited settings, or null when no user had their own settings.
            return updatedSettings.Values.FirstOrDefault(v => v != null);
        }

        public SpeechTimeSettings UpdateOverallSeatSpeechTimersForApi(SpeechTimeSettings settings)
        {
            List<Guid> seatIds;
            using (var context = new CoCoSEntities())
            {
                var seats = new List<Seat>();

                // Seats are taken from the master synoptic of the active room. A room without one
                // gives an empty seat list.
                var synoptic = context.RoomSynopticSet.Include("RoomNodes").FirstOrDefault(
                        x => x.IsMasterSynoptic && x.RoomId == Data.ActiveRoom);

                if (synoptic != null)
                {
                    foreach (var node in synoptic.RoomNodes)
                    {
                        // Each node's RoomNode reference is loaded before it is tested for being a
                        // Seat.
                        node.RoomNodeReference.LoadWithRetry(3);
                        var seat = node.RoomNode as Seat;
                        if (seat != null)
                        {
                            seat.MeetingUsers.LoadWithRetry(3);
                            seats.Add(seat);
                        }
                    }
                }

                seatIds = seats.Select( s => s.Id ).ToList();
            }
            // A seat-level settings object is built from the argument and passed on. The same
            // object is returned to the caller.
            var speechSettings =new SeatSpeechTimeSettings()
            {
                SpeechTime = settings.SpeechTime,
                WarningTime =  settings.WarningTime,
                IsEnabled =  settings.IsEnabled,
                CountDown =  settings.CountDown,
                IncludeChairman =  settings.IncludeChairman,
                CanGoNegative=  settings.CanGoNegative,
                AutoSwitchOff =  settings.AutoSwitchOff,
                HasBeenDisabled =  settings.HasBeenDisabled,
                IsDifferent = settings.IsDifferent,
                ResetAfterTurnOff = settings.ResetAfterTurnOff
            };
            // Saves the settings on the meeting and applies them to the seat timers of all
            // collected seats.
            UpdateSeatSpeechTimeSettings(seatIds, speechSettings);
            return speechSettings;
        }

        public SpeechTimeSettings UpdateOverallGroupSpeechTimersForApi(GroupSpeechTimeSettings settings)
        {
            Dictionary<int, GroupSpeechTimeSettings> updatedSettings;

            using (var context = new CoCoSEntities())
            {
                // All groups of the active meeting are loaded with their settings and detached,
                // keyed by meeting group Id.
                var updatedMeetingGroupsWithSettings = context.MeetingGroupSet.Include("Meeting").Include("GroupSpeechTimeSettings").ToList()
                                        .Where(x => x.Meeting.Id == Data.ActiveMeetingId).Select(s => new KeyValuePair<int, GroupSpeechTimeSettings>(s.Id, s.GroupSpeechTimeSettings))
                                        .ToDictionary(x => x.Key, x => x.Value);

                updatedSettings = context.DetachObjectGraph(updatedMeetingGroupsWithSettings);
            }

            foreach (var kvp in updatedSettings)
            {
                kvp.Value.SpeechTime = settings.SpeechTime;
                kvp.Value.WarningTime = settings.WarningTime;
                kvp.Value.IsEnabled = settings.IsEnabled;
                kvp.Value.CountDown = settings.CountDown;
                kvp.Value.IncludeChairman = settings.IncludeChairman;
                kvp.Value.CanGoNegative = settings.CanGoNegative;
                kvp.Value.AutoSwitchOff = settings.AutoSwitchOff;
                kvp.Value.CountForEverySpeaker = settings.CountForEverySpeaker;

                // Each group is saved and notified in its own call, with client notification left
                // at its default.
                UpdateSpecificMeetingGroupSpeechTime(new List<int> { kvp.Key }, kvp.Value);
            }

            // The current group defaults take the same values, so groups that get settings later
            // copy them.
            CurrentGroupSpeechTimeSettings.SpeechTime = settings.SpeechTime;
            CurrentGroupSpeechTimeSettings.WarningTime = settings.WarningTime;
            CurrentGroupSpeechTimeSettings.IsEnabled = settings.IsEnabled;
            CurrentGroupSpeechTimeSettings.CountDown = settings.CountDown;
            CurrentGroupSpeechTimeSettings.IncludeChairman = settings.IncludeChairman;
            CurrentGroupSpeechTimeSettings.CanGoNegative = settings.CanGoNegative;
            CurrentGroupSpeechTimeSettings.AutoSwitchOff = settings.AutoSwitchOff;
            CurrentGroupSpeechTimeSettings.ResetAfterTurnOff = settings.ResetAfterTurnOff;

            return CurrentGroupSpeechTimeSettings;
        }

        /// <summary>
        /// Saves meeting-level settings only; the live meeting timer is not touched. An unknown
        /// meeting id returns without saving.
        /// </summary>
        public void UpdateMeetingSpeechTimer(int meetingId, MeetingSpeechTimeSettings speechTimeSettings)
        {
            try
            {
                using (var context = new CoCoSEntities())
                {
                    var meetingSettingToUpdate = context.MeetingSet.FirstOrDefault(x => x.Id == meetingId);
                    if (meetingSettingToUpdate == null)
                    {
                        return;
                    }
                    // The related settings are loaded explicitly so the null test reflects the
                    // stored relation.
                    meetingSettingToUpdate.MeetingSpeechTimeSettingsReference.Load();
                    if (meetingSettingToUpdate.MeetingSpeechTimeSettings == null)
                    {
                        // Without stored settings, the passed object itself is attached to the
                        // meeting and saved.
                        meetingSettingToUpdate.MeetingSpeechTimeSettings = speechTimeSettings;
                    }
                    else
                    {
                        meetingSettingToUpdate.MeetingSpeechTimeSettings.Copy(speechTimeSettings);
                    }

                    // CountForEverySpeaker is set explicitly after the copy so the saved row
                    // carries the caller's value.
                    meetingSettingToUpdate.MeetingSpeechTimeSettings.CountForEverySpeaker = speechTimeSettings.CountForEverySpeaker;

                    context.SaveChanges();
                }

            }
            catch (Exception e)
            {
                _logger.Error(e, e.Message);
            }
        }


        /// <summary>
        /// Same load-attach-or-copy pattern for the meeting's agenda item defaults; only the
        /// database changes.
        /// </summary>
        public void UpdateAgendaItemSpeechTimerOfMeeting(int meetingId, AgendaItemSpeechTimeSettings speechTimeSettings)
        {
            try
            {
                using (var context = new CoCoSEntities())
                {
                    var meeting = context.MeetingSet.FirstOrDefault(x => x.Id == meetingId);
                    if (meeting == null)
                    {
                        return;
                    }

                    meeting.AgendaItemSpeechTimeSettingsReference.Load();
                    if (meeting.AgendaItemSpeechTimeSettings == null)
                    {
                        meeting.AgendaItemSpeechTimeSettings = speechTimeSettings;
                    }
                    else
                    {
                        meeting.AgendaItemSpeechTimeSettings.Copy(speechTimeSettings);
                    }

                    context.SaveChanges();
                }
            }
            catch (Exception e)
            {
                _logger.Error(e, e.Message);
            }

        }

        /// <summary>
        /// Same pattern for the meeting's group defaults. CurrentGroupSpeechTimeSettings is not
        /// updated here.
        /// </summary>
        public void UpdateGroupSpeechTimerOfMeeting(int meetingId, GroupSpeechTimeSettings speechTimeSettings)
        {
            try
            {
                using (var context = new CoCoSEntities())
                {
                    var meeting = context.MeetingSet.FirstOrDefault(x => x.Id == meetingId);
                    if (meeting == null)
                    {
                        return;
                    }
                    meeting.GroupSpeechTimeSettingsReference.Load();
                    if (meeting.GroupSpeechTimeSettings == null)
                    {
                        meeting.GroupSpeechTimeSettings = speechTimeSettings;
                    }
                    else
                    {
                        meeting.GroupSpeechTimeSettings.Copy(speechTimeSettings);
                    }

                    context.SaveChanges();
                }
            }
            catch (Exception e)
            {
                _logger.Error(e, e.Message);
            }
        }

        /// <summary>
        /// Same pattern for the meeting's individual defaults. Live seat timers and
        /// CurrentIndividualSpeechTimeSettings are not changed here.
        /// </summary>
        public void UpdateIndividualSpeechTimerOfMeeting(int meetingId, IndividualSpeechTimeSettings speechTimeSettings)
        {
            try
            {
                using (var context = new CoCoSEntities())
                {
                    var meeting = context.MeetingSet.FirstOrDefault(x => x.Id == meetingId);
                    if (meeting == null)
                    {
                        return;
                    }
                    meeting.IndividualSpeechTimeSettingsReference.Load();
                    if (meeting.IndividualSpeechTimeSettings == null)
                    {
                        meeting.IndividualSpeechTimeSettings = speechTimeSettings;
                    }
                    else
                    {
                        meeting.IndividualSpeechTimeSettings.Copy(speechTimeSettings);

                    }

                    context.SaveChanges();
                }
            }
            catch (Exception e)
            {
                _logger.Error(e, e.Message);
            }
        }


        public CoConTimer GetDelegateTimer(int meetingUserId)
        {
            // Looks up by meeting-user Id. Callers elsewhere treat a null result as no timer.
            return TimersForDelegates.TryGetAndReturn(meetingUserId);
        }

        public CoConGroupTimer GetGroupTimer(int meetingGroupId)
        {
            //if the groupTimer is not present, return null
            if (!TimersForGroups.ContainsKey(meetingGroupId))
                return null;

            // The key is checked first, so a missing group returns null before the lookup runs.
            return TimersForGroups.TryGetAndReturn(meetingGroupId);
        }

        #region system connection events

        /// <summary>
        /// On loss of the system connection, every running delegate, group and seat timer is paused
        /// while a meeting runs. The meeting and agenda timers keep running.
        /// </summary>
        public void Handle(SystemDisconnected message)
        {
            try
            {
                if (_dealer.Data.IsMeetingRunning)
                {
                    // Only timers that are running are paused, so paused ones do not get a second
                    // Pause.
                    foreach (var delegTimer in TimersForDelegates.Values.Where(t => !t.IsPaused))
                    {
                        delegTimer.Pause();
                    }

                    foreach (var groupTimer in TimersForGroups.Values.Where(t => !t.IsPaused))
                    {
                        groupTimer.Pause();
                    }

                    foreach (var seatTimer in TimersForSeats.Values.Where(t => !t.IsPaused))
                    {
                        seatTimer.Pause();
                    }
                }
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
            }

        }

        /// <summary>
        /// On reconnect, timers are resumed only for seats that are speaking. Delegate and group
        /// timers are recomputed per speaking delegate, and seat timers are used for seats without
        /// a user.
        /// </summary>
        public void Handle(SystemConnected message)
        {
            try
            {
                if (_dealer.Data.IsMeetingRunning)
                {
                    var speakingSeats = _dealer.MicrophoneManager.GetSpeakers().GetSeats();
                    foreach (var speakingSeat in speakingSeats)
                    {
                        var meetingSeat = _dealer.LoginData.FetchSeat(speakingSeat.Id);
                        if (meetingSeat != null)
                        {
                            var meetingUser = Data.Meetings.GetMeetingUserFromSeat(meetingSeat.Id, _dealer.Data.ActiveMeetingId);

                            if (meetingUser != null)
                            {
                                // Group timers of the delegate's groups are recomputed against the
                                // full speaker list.
                                HandleMeetingGroupTimer(meetingUser, speakingSeats);

                                var delegTimer = TimersForDelegates.TryGetAndReturn(meetingUser.Id);
                                if (delegTimer != null )
                                {
                                    // Disabled timers stay paused, so a reconnect does not revive
                                    // a timer a host turned off.
                                    if (delegTimer.IsEnable)
                                    {
                                        delegTimer.Resume();
                                    }
                                }
                                    
                            }
                            else
                            {
                                var seatTimer = TimersForSeats.TryGetAndReturn(meetingSeat.Id);
                                if (seatTimer != null)
                                {
                                    if (seatTimer.IsEnable)
                                    {
                                        seatTimer.Resume();
                                    }
                                    
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
            }

        }

        #endregion system connection events

        /// <summary>
        /// Builds timers when a meeting starts running and tears them down when it pauses or ends.
        /// The cache adapter is told about every state change at the end.
        /// </summary>
        public void Handle(MeetingStateChanged message)
        {
            try
            {
                if (message.MeetingState == MeetingStatus.Running)
                {
                    using (var uow = new EfUnitOfWork())
                    {
                        // Lazy loading lets the settings, agenda item, groups and users below load
                        // when they are first accessed.
                        uow.Context.ContextOptions.LazyLoadingEnabled = true;

                        var meeting =
                            uow.Context.MeetingSet.SingleOrDefault(m => m.Id == message.MeetingId);

                        if (meeting != null)
                        {
                            if (meeting.MeetingSpeechTimeSettings != null) // means that timer is present
                            {
                                CurrentMeetingSpeechTimeSettings = meeting.MeetingSpeechTimeSettings;
                                // A new meeting timer replaces the property for every Running
                                // message that has meeting settings, and starts at once.
                                MeetingSpeechTimer = CreateMeetingTimer(message.MeetingId,meeting.MeetingSpeechTimeSettings);
                                MeetingSpeechTimer.Start();

                                _dealer.Data.Meetings.IsMeetingTimersEnabled = meeting.MeetingSpeechTimeSettings.IsEnabled;
                                _dealer.TimerToCdMgt.UpdateMeetingTimer();
                            }

                            if (meeting.AgendaItemSpeechTimeSettings != null)
                            {
                                // With no agenda item on the settings, the Context is 0 until
                                // UpdateAgendaTimer sets the real item.
                                AgendaTimer = CreateAgendaTimer( meeting.AgendaItemSpeechTimeSettings.AgendaItem == null ? 0 : meeting.AgendaItemSpeechTimeSettings.AgendaItem.Id , 
                                                        meeting.AgendaItemSpeechTimeSettings);
                                AgendaTimer.Start();

                                _dealer.Data.Meetings.IsAgendaItemTimersEnabled = meeting.AgendaItemSpeechTimeSettings.IsEnabled;
                                _dealer.TimerToCdMgt.UpdateAgendaItemTimers();
                            }


                            // Only the defaults and flags are set here; no group or delegate
                            // timers are built in this method. Those dictionaries come from the
                            // cache adapter, which gets this message at the end.
                            if (meeting.GroupSpeechTimeSettings != null)
                            {
                                CurrentGroupSpeechTimeSettings = meeting.GroupSpeechTimeSettings;

                                if (meeting.MeetingGroups != null)
                                {
                                    _dealer.Data.Meetings.IsGroupTimersEnabled = meeting.GroupSpeechTimeSettings.IsEnabled;
                                }

                                _dealer.TimerToCdMgt.UpdateGroupTimers();
                            }

                            if (meeting.IndividualSpeechTimeSettings != null)
                            {
                                // Old seat timers are unsubscribed and removed before new ones are
                                // built for this meeting.
                                ClearSeatTimers();
                                CurrentIndividualSpeechTimeSettings = meeting.IndividualSpeechTimeSettings;
                                // Seats are those placed on the active synoptic. Every seat timer
                                // is built from the meeting's individual settings.
                                var seats = uow.Context.RoomNodeSet.OfType<Seat>().Include(s => s.SeatSpeechTimeSettings)
                                    .Include(s=>s.RoomSynopticNodes).Where(s => s.RoomSynopticNodes.Select(o => o.RoomSynopticId)
                                        .Contains(_dealer.Data.ActiveSynoptic)).ToList();
                                // Seat timers are created only when the meeting's user collection
                                // is present.
                                if (meeting.MeetingUsers != null)
                                {
                                    foreach (var seat in seats)
                                    {
                                        CoConTimer seatTimer = CreateSeatTimer(seat.Id,
                                                                                 meeting.IndividualSpeechTimeSettings);
                                        seatTimer.Start();
                                        // TryAdd keeps the first timer if a seat somehow appears
                                        // twice.
                                        TimersForSeats.TryAdd(seat.Id, seatTimer);
                                    }
                                    _dealer.Data.Meetings.IsIndividualTimersEnabled = meeting.IndividualSpeechTimeSettings.IsEnabled;
                                    _dealer.TimerToCdMgt.UpdateDelegateTimers();
                                }
                            }
                        }
                    }
                }
                else if (message.MeetingState == MeetingStatus.Running)
                {
                    _dealer.TimerToCdMgt.SendTimers();
                    if (CurrentMeetingSpeechTimeSettings != null && CurrentMeetingSpeechTimeSettings.IsEnabled)
                    {
                        MeetingSpeechTimer.Resume();
                    }

                    foreach (Guid speakingSeatId in _dealer.MicrophoneManager.GetSpeakersNotBroken().Select(s => s.Id))
                    {
                        if (_dealer.LoginData.FetMeetingUserBySeatId(speakingSeatId) == null)
                        {
                            var seat = _dealer.LoginData.FetchSeat(speakingSeatId);
                            if (seat != null)
                            {
                                ChangeSeatTimer(seat.Number, AudioInputState.On);
                            }
                        }
                    }
                }
                else if (message.MeetingState == MeetingStatus.Paused || message.MeetingState == MeetingStatus.Ended)
                {
                    // Timers are cleaned up locally first, then TimerToCdMgt stops its own copies.
                    CleanUpAllSpeechTimers();
                    _dealer.TimerToCdMgt.StopAllTimers();
                }

                // Runs for every state, after the local handling, so the adapter's group and
                // delegate timers follow the same meeting state.
                CacheFactory.MeetingStateChanged(message);
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
            }

        }

        public void Handle(SeatMicrophoneStateChanged message)
        {
            // Microphone changes drive seat timers only when the adapter uses meeting timers and a
            // meeting is running.
            if (!CacheFactory.UseMeetingTimer) return;

            if (!_dealer.Data.IsMeetingRunning) return;

            ChangeSeatTimer(message.SeatNumber, message.State);
        }

        /// <summary>
        /// Seat timers follow the microphone: on resumes, anything else pauses and, with
        /// ResetAfterTurnOff, resets. A chairman turning on while IncludeChairman is false is
        /// ignored. Example: non-chairman seat 4 turns on, so its timer runs; it turns off with
        /// ResetAfterTurnOff, so it pauses and resets.
        /// </summary>
        public void ChangeSeatTimer(int seatNumber, AudioInputState state)
        {
            var seat = _dealer.Data.Rooms.GetSeatBySeatNumber(seatNumber);
            if (seat == null)
            {
                return;
            }

            // Seats without a seat timer and disabled individual settings leave everything
            // unchanged.
            if (TimersForSeats.ContainsKey(seat.Id))
            {
                if (CurrentIndividualSpeechTimeSettings.IsEnabled)
                {
                    // Turning off always passes this test, so a chairman's timer is still paused
                    // even when chairmen do not count.
                    if (state != AudioInputState.On || CurrentIndividualSpeechTimeSettings.IncludeChairman || seat.SpeakPriority < (int)SeatUnitSpeakPriority.ByPass)
                    {
                        var seatTimer = TimersForSeats.TryGetAndReturn(seat.Id);
                        if (seatTimer != null)
                        {
                            seatTimer.IsPaused = state != AudioInputState.On;
                            if (state != AudioInputState.On && CurrentIndividualSpeechTimeSettings.ResetAfterTurnOff)
                            {
                                seatTimer.Reset();
                            }
                        }
                    }
                  }
            }
        }

        public void Handle(MeetingUserUnjoined message)
        {
            // A user who leaves the meeting hands their seat back to the seat timer.
            ApplySpeechTimeChangeMeetingUserRemoved(message.SeatId);
        }

        public void Handle(MeetingUserLogOut message)
        {
            // A logout is handled the same way as unjoining, using the seat's id.
            ApplySpeechTimeChangeMeetingUserRemoved(message.Seat.Id);
        }

        /// <summary>
        /// When a user leaves a seat, its seat timer takes over. A speaking non-chairman seat
        /// resets and runs if individual timers are enabled. A speaking chairman seat resets and
        /// pauses. A silent seat only pauses and keeps its used time.
        /// </summary>
        private void ApplySpeechTimeChangeMeetingUserRemoved(Guid seatId)
        {
            if (CacheFactory.UseMeetingTimer)
            {
                if (TimersForSeats.ContainsKey(seatId))
                {
                    var seatTimer = TimersForSeats.TryGetAndReturn(seatId);
                    if (_dealer.MicrophoneManager.GetSpeakers().List.ContainsKey(seatId))
                    {
                        var speakingSeat =
                        _dealer.MicrophoneManager.GetSpeakers().GetSeats().FirstOrDefault(y => y.Id == seatId);
                        if (speakingSeat != null && speakingSeat.SpeakPriority < (int)SeatUnitSpeakPriority.ByPass)
                        {
                            seatTimer.Reset();
                            seatTimer.IsPaused = !CurrentIndividualSpeechTimeSettings.IsEnabled;
                        }
                        else
                        {
                            seatTimer.Reset();
                            seatTimer.IsPaused = true;
                        }
                    }
                    else
                    {
                        seatTimer.IsPaused = true;
                    }
                }
            }
        }

        /// <summary>
        /// Pauses only seat timers that are running; delegate and group timers are not touched.
        /// </summary>
        public void PauseSeatTimers()
        {
            foreach(var timer in TimersForSeats.Values.Where(t => !t.IsPaused))
            {
                timer.Pause();
            }
        }

        /// <summary>
        /// Resumes seat timers of speaking seats, skipping chairmen unless IncludeChairman is set.
        /// A seat number of null becomes 0 before lookup.
        /// </summary>
        public void ResumeSeatTimers()
        {
            foreach (var seat in _dealer.MicrophoneManager.GetSpeakers().GetSeats())
            {
                var seatInListVisualMode = _dealer.Data.Rooms.GetSeatBySeatNumber(seat.Number.GetValueOrDefault());
                if (CurrentIndividualSpeechTimeSettings.IncludeChairman || seatInListVisualMode.SpeakPriority < (int)SeatUnitSpeakPriority.ByPass)
                {
                    //automatically resume
                    TimersForSeats.TryGetAndReturn(seatInListVisualMode.Id)?.Resume();
                }
            }
        }

        #endregion methods
    }
}
