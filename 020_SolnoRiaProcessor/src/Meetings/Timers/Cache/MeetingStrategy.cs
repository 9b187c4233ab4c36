/*
 * Runs the speech timers for one meeting: one timer per meeting user and one per group. The timers
 * are driven by microphone state and seat priority, and the time they use is written back to the
 * database. Prepare builds the timers from stored settings. Resume, AddMeetingUser,
 * AddMeetingGroup, ChangeMicrophoneState and the Update methods pause or resume them according to
 * who is speaking. Close detaches and clears them. DelegateTimers is keyed by meeting-user id and
 * GroupTimers by group id. Their event handlers each open their own unit of work, copy the used
 * time into the settings, commit, notify clients and, once a timer is exceeded, may pause it,
 * switch microphones off or notify the central unit.
 */
using System;
using System.Collections.Generic;
using System.Data.Objects.DataClasses;
using System.Linq;

using NLog;
using Quartz.Util;

using SolnoRia.DataAccess;
using SolnoRia.DataAccess.Infrastructure;
using SolnoRia.DataAccess.Repository.Meetings;
using SolnoRia.Processor.Extensions;
using ServerShared;
using ServerShared.Configuration;
using ServerShared.MicStateSharedNs;
using SolnoRia.Processor.Meetings.Specifications;


namespace SolnoRia.Processor.Meetings.Timers.Cache {
    /// <summary>
    /// A non-instant, non-sub-agenda timer strategy bound to a single meeting id, which
    /// GetStrategyId also reports.
    /// </summary>
    public class MeetingStrategy : BaseTimerStrategy {

        private readonly int _meetingId;
        private readonly Logger _logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Set by Resume and cleared by Pause and Close. Only RemoveMeetingUser reads it, so a
        /// removal while not running leaves the timers untouched.
        /// </summary>
        private bool isRunning;


        public MeetingStrategy(DataDealer dealer, int meetingId) : base(dealer) {
            this._meetingId = meetingId;
        }

        public override bool IsInstantStrategy {
            get { return false; }
        }

        /// <summary>
        /// Only suitable for preparing timers in normal mode, not in run-sequence mode
        /// </summary>
        public override void Prepare() {
            // Lazy loading lets the loops below reach the meeting's users, groups and their
            // settings through navigation properties while the unit of work is open.
            using (var uow = new EfUnitOfWork()) {
                uow.SetLazyLoadingEnabled(true);

                var meeting = uow.Context.MeetingSet.SingleOrDefault(m => m.Id == this._meetingId);
                // An unknown meeting id leaves both timer dictionaries as they were.
                if (meeting == null) return;

                //prepare delegate's timers
                if (meeting.IndividualSpeechTimeSettings != null) {
                    // Delegate timers are built only when the meeting has individual settings;
                    // each user without settings of their own inherits a copy of the meeting's.
                    foreach (var meetingUser in meeting.MeetingUsers) {

                        if (meetingUser.IndividualSpeechTimeSettings == null) {
                            meetingUser.IndividualSpeechTimeSettings = meeting.IndividualSpeechTimeSettings.CopyThisInstance();
                            // IsDifferent false marks the copied settings as matching the meeting
                            // default.
                            meetingUser.IndividualSpeechTimeSettings.IsDifferent = false;
                        }

                        var timer = CreateIndividualTimer(meetingUser.Id, meetingUser.IndividualSpeechTimeSettings);
                        // CreateIndividualTimer has already started the timer; IsEnable then
                        // follows the user's IsEnabled setting.
                        timer.IsEnable = meetingUser.IndividualSpeechTimeSettings.IsEnabled;
                        // TryAdd leaves any existing entry for the same meeting user in place.
                        this.DelegateTimers.TryAdd(meetingUser.Id, timer);
                    }
                }

                //prepare group's timers
                if (meeting.GroupSpeechTimeSettings != null) {
                    // Groups whose Group is not loaded are skipped. A group's own settings take
                    // precedence over the meeting-level settings through the ?? fallback.
                    foreach (var meetingGroup in meeting.MeetingGroups.Where(s => s.Group != null)) {
                        this.GroupTimers.TryAdd(meetingGroup.Group.Id, CreateGroupTimer(meetingGroup.GroupId, meetingGroup.GroupSpeechTimeSettings ?? meeting.GroupSpeechTimeSettings));
                    }
                }
            }
        }

        public override void Close() {
            // Handlers are detached before CleanUp so that this strategy stops receiving the
            // timers' events.
            foreach (var delegateTimer in this.DelegateTimers) {
                UnsubscribeDelegateTimerEvent(delegateTimer.Value);
                delegateTimer.Value.CleanUp();
            }

            foreach (var groupTimer in this.GroupTimers) {
                UnsubscribeGroupTimerEvent(groupTimer.Value);
                groupTimer.Value.CleanUp();
            }

            // Emptying both dictionaries lets a later Prepare rebuild every timer from scratch.
            this.DelegateTimers.Clear();
            this.GroupTimers.Clear();

            this.isRunning = false;
        }

        public override void Resume() {
            using (var uow = new EfUnitOfWork()) {
                uow.SetLazyLoadingEnabled(true);

                // Only current, non-broken speakers are visited. Seats with no meeting user or no
                // matching delegate record are skipped entirely, including the
                // ResumeMicrophoneState call.
                foreach (var seatId in Dealer.MicrophoneManager.GetSpeakersNotBroken().Select(s => s.Id)) {
                    var meetingUser = Dealer.LoginData.FetMeetingUserBySeatId(seatId);
                    if (meetingUser == null) continue;

                    // The delegate is re-read in this unit of work so that
                    // CanIndicateWarningOnMicrophone reflects the stored value.
                    var mt = new MeetingDelegateRepository(uow).Query(new MeetingDelegateByIdSpec(meetingUser.Id));
                    if (mt == null) continue;

                    var delegateTimer = this.DelegateTimers.TryGetAndReturn(mt.Id);
                    // Restores LED blinking for a speaker whose warning time is already past,
                    // provided the user allows the microphone warning.
                    if (delegateTimer != null && IsWarningTimeExceed(delegateTimer) && mt.CanIndicateWarningOnMicrophone)
                        Dealer.LoginData.SeatsInActiveMeeting.SingleOrDefault(seat => seat.Id == seatId)?.SetMicrophoneBlinking(true);

                    ResumeMicrophoneState(seatId);

                }
            }
            // The flag is set only after every speaker has been processed.
            this.isRunning = true;
        }

        public override void Pause() {
            // The base class performs the actual pausing; this override only clears the running
            // flag.
            base.Pause();
            isRunning = false;
        }

        public override void AddMeetingGroup(MeetingGroup mg) {
            // Create new CoConGroupTimer
            this.GroupTimers.AddOrUpdate(mg.GroupId, CreateGroupTimer(mg.GroupId, mg.GroupSpeechTimeSettings));

            var groupTimer = this.GroupTimers.TryGetAndReturn(mg.GroupId);
            var numberOfSpeaker = 0;
            if (mg.GroupSpeechTimeSettings != null) {
                // Counts members whose seat is in the speaker list. Without IncludeChairman, only
                // seats below ByPass priority count. Example: two members speaking, one a chairman
                // at ByPass, with IncludeChairman false gives 1.
                numberOfSpeaker = mg.GroupSpeechTimeSettings.IncludeChairman
                    ? mg.MeetingUsers.Count(mu => Dealer.MicrophoneManager.GetSpeakers().List.Any(sp => sp.Key == mu.SeatId))
                    : mg.MeetingUsers.Count(mu => Dealer.MicrophoneManager.GetSpeakers().List.Any(sp => sp.Key == mu.SeatId && sp.Value.Seat.SpeakPriority < (int)SeatUnitSpeakPriority.ByPass));
            }
            // With CountForEverySpeaker the timer consumes one second per speaker each second, so
            // a 60 s budget with 2 speakers lasts 30 s. Without settings, numberOfSpeaker stays 0,
            // the rate is 1 and the timer is paused.
            if ((mg.GroupSpeechTimeSettings != null) && mg.GroupSpeechTimeSettings.CountForEverySpeaker) {
                groupTimer.SecondsToCountDownPerSecond = numberOfSpeaker;
            }else groupTimer.SecondsToCountDownPerSecond = 1;
            // The group timer runs only while at least one counted member is speaking.
            groupTimer.IsPaused = (numberOfSpeaker == 0);
        }

        public override void AddMeetingUser(MeetingUser meetingUser) {
            // Create new CoConTimer
            if (meetingUser.IndividualSpeechTimeSettings == null) {
                // The fallback here is a copy of the TimerManager's current individual settings,
                // not the meeting's settings as in Prepare.
                meetingUser.IndividualSpeechTimeSettings = this.Dealer.TimerManager.CurrentIndividualSpeechTimeSettings.CopyThisInstance();
            }
            // An existing timer is kept, so re-adding a user does not reset their count.
            if (!this.DelegateTimers.ContainsKey(meetingUser.Id)) {
                DelegateTimers.TryAdd(meetingUser.Id, CreateIndividualTimer(meetingUser.Id, meetingUser.IndividualSpeechTimeSettings));
            }
            
            //Seat assigned before
            var assigned = Dealer.MicrophoneManager.GetSpeakers().GetSeats().Any(sp => meetingUser.SeatId == sp.Id);
            // A user whose seat is not among the speakers gets a timer but no pause/resume
            // decision or group recount.
            if (!assigned) return;

            // Reaching this line means SeatId matched a speaker seat id, so it has a value and
            // GetValueOrDefault returns that real seat.
            ResumeMicrophoneState(meetingUser.SeatId.GetValueOrDefault(), meetingUser);
            HandleMeetingGroupTimers(meetingUser.MeetingGroups);
        }

        /// <summary>
        /// Decides whether one speaking seat's delegate timer runs, then recounts that user's group
        /// timers. The meeting user is looked up by seat when not supplied. Seats that are not
        /// current speakers are ignored.
        /// </summary>
        private void ResumeMicrophoneState(Guid seatId, MeetingUser meetingUser = null) {

            var seat = Dealer.MicrophoneManager.GetSpeakers().GetSeats().FirstOrDefault(y => y.Id == seatId);
            if (seat == null) return;

            if (meetingUser == null) {
                meetingUser = Dealer.LoginData.FetMeetingUserBySeatId(seatId);
            }

            // A seat with no meeting user has no delegate timer, so only the desk timer state is
            // set.
            if (meetingUser == null) {
                // A seat with no meeting user has its desk timer set to On.
                this.Dealer.TimerManager.ChangeSeatTimer(seat.Number.GetValueOrDefault(), AudioInputState.On);
                return;
            }

            // Resume requires individual timer settings to be allowed and either chairmen included
            // or a seat below ByPass. Example: a chairman seat at ByPass with IncludeChairman
            // false is paused. When the guard is true, IndividualSpeechTimeSettings is
            // dereferenced and must be non-null.
            if (meetingUser.CanIndividualSpeechTimerSettings && ((meetingUser.IndividualSpeechTimeSettings.IncludeChairman) || (seat.SpeakPriority < (int)SeatUnitSpeakPriority.ByPass))) {
                //Resume

                var delegateTimer = this.DelegateTimers.TryGetAndReturn(meetingUser.Id);
                delegateTimer?.Resume();

            }
            else {
                //Pause
                var delegateTimer = this.DelegateTimers.TryGetAndReturn(meetingUser.Id);
                delegateTimer?.Pause();
            }

            HandleMeetingGroupTimers(meetingUser.MeetingGroups);
        }


        public override void ChangeMicrophoneState(SolnoRia.Processor.InternalEventShared.MeetingEvents.DelegateMicrophoneStateChanged message) {
            var seat = this.Dealer.Data.Rooms.GetSeatBySeatNumber(message.SeatNumber);
            if (message.MeetingUser == null || seat == null) return;

            // Group timers are recounted before any individual checks. Group counts therefore
            // follow the microphone change even for users without an enabled individual timer.
            HandleMeetingGroupTimers(message.MeetingUser.MeetingGroups);

            if (!DelegateTimers.ContainsKey(message.MeetingUser.Id)) return;
            // Missing, disabled or previously disabled settings leave the individual timer as it
            // is.
            if (message.MeetingUser.IndividualSpeechTimeSettings == null || !message.MeetingUser.IndividualSpeechTimeSettings.IsEnabled
                        || message.MeetingUser.IndividualSpeechTimeSettings.HasBeenDisabled) return;


            var delegateTimer = this.DelegateTimers.TryGetAndReturn(message.MeetingUser.Id);
            // States other than On stop the count. Chairman seats stop it as well
            // unless the settings include the chairman.
            if (message.State != AudioInputState.On ||
                        (seat.SpeakPriority >= (int)SeatUnitSpeakPriority.ByPass && !message.MeetingUser.IndividualSpeechTimeSettings.IncludeChairman)) {
                delegateTimer.Pause();
            }
            else if (message.MeetingUser.CanTimerExceeded || !delegateTimer.HasBeenExceeded) {
                delegateTimer.Resume();
            }
            // Off with ResetAfterTurnOff resets the timer after pausing it. Other non-On states
            // only pause it.
            if (message.State == AudioInputState.Off && message.MeetingUser.IndividualSpeechTimeSettings.ResetAfterTurnOff) {
                delegateTimer.Reset();
            }

            // Turning a microphone on pushes the timers to the central unit and sends clients the
            // remaining time keyed as "seatId&delegateId=userId".
            if (message.State == AudioInputState.On) {
                this.Dealer.TimerToCdMgt.UpdateDelegateTimers();
                this.Dealer.NotifyToClients.SpeechTimeTimeRemainingEvent(SpeechTimeType.Individual, $"{message.MeetingUser.SeatId}&delegateId={message.MeetingUser.UserId}", delegateTimer);
            }
        }

        public override void RemoveMeetingUser(MeetingUser meetingUser) {
            if (!isRunning) return;

            var delegateTimer = this.DelegateTimers.TryGetAndReturn(meetingUser.Id);
            if (delegateTimer != null) {
                // Reset is bracketed by saving and restoring SpeechTimeUsed, so the user's used
                // time survives while the rest of the timer state is reset.
                var currentTimeUsed = delegateTimer.SpeechTimeUsed;
                delegateTimer.Reset();
                delegateTimer.SpeechTimeUsed = currentTimeUsed;
            }

            HandleMeetingGroupTimers(meetingUser.MeetingGroups);
        }


        /// <summary>
        /// For each meeting-user id, loads the user, ensures a timer exists, pushes the stored
        /// settings into it, then sets its pause state from whether the seat is speaking and
        /// allowed to count.
        /// </summary>
        public override void UpdateMeetingUserTimers(ICollection<int> meetingUserIds) {

            using (var uow = new EfUnitOfWork()) {
                uow.SetLazyLoadingEnabled(true);
                foreach (var meetingUserId in meetingUserIds) {
                    var meetingUser = uow.Context.MeetingUserSet.SingleOrDefault(o => o.Id == meetingUserId);

                    if (meetingUser == null) return;
                    if (!DelegateTimers.ContainsKey(meetingUser.Id)) {
                        this.AddMeetingUser(meetingUser);
                    }
                    // Update delegate CoConTimer                    
                    var delegateTimer = this.DelegateTimers.TryGetAndReturn(meetingUser.Id);
                    // The false flag is passed here, whereas timer creation passes true.
                    meetingUser.IndividualSpeechTimeSettings.UpdateToCoConTimer(delegateTimer, false);

                    // Check for pause or resume
                    var seat = Dealer.Data.Rooms.GetSeatById(meetingUser.SeatId.GetValueOrDefault());
                    if (seat == null) return;

                    var isListed = Dealer.MicrophoneManager.GetSpeakers().Contains(seat.Id);
                    // Example: an enabled user at a seat below ByPass who is in the speaker list
                    // runs; the same user not speaking, or at a ByPass seat with IncludeChairman
                    // false, is paused.
                    var hasAuthority = meetingUser.IndividualSpeechTimeSettings.IsEnabled && (seat.SpeakPriority < (int)SeatUnitSpeakPriority.ByPass || meetingUser.IndividualSpeechTimeSettings.IncludeChairman);

                    delegateTimer.IsPaused = !(isListed && hasAuthority);


                    // For a seat exactly at ByPass with enabled settings, the timer is enabled
                    // only when chairmen are included. Seats above ByPass are not covered by this
                    // check.
                    if (meetingUser.IndividualSpeechTimeSettings.IsEnabled && seat.SpeakPriority == (int)SeatUnitSpeakPriority.ByPass) {
                        delegateTimer.IsEnable = meetingUser.IndividualSpeechTimeSettings.IncludeChairman;
                    }
                }
            }
        }

        /// <summary>
        /// Group counterpart of UpdateMeetingUserTimers. The timer is ensured to exist even when
        /// the group has no settings, but pause state is only evaluated when settings are present.
        /// </summary>
        public override void UpdateMeetingGroupTimers(ICollection<int> meetingGroupIds) {
            using (var uow = new EfUnitOfWork()) {
                uow.SetLazyLoadingEnabled(true);
                foreach (var meetingGroupId in meetingGroupIds) {
                    var meetingGroup = uow.Context.MeetingGroupSet.SingleOrDefault(o => o.Id == meetingGroupId);
                    if (meetingGroup == null) {
                        return;
                    }
                    if (!this.GroupTimers.ContainsKey(meetingGroup.GroupId)) {
                        this.AddMeetingGroup(meetingGroup);
                    }
                    // Update group CoConTimer                    
                    var groupTimer = this.GroupTimers.TryGetAndReturn(meetingGroup.GroupId);
                    if (meetingGroup.GroupSpeechTimeSettings == null) continue;
                    meetingGroup.GroupSpeechTimeSettings.UpdateToCoConTimer(groupTimer, false);

                    // Check for pause or resume
                    var speakingSeatIds = Dealer.MicrophoneManager.GetSpeakers().GetSeats().Select(s => s.Id).ToList();
                    var speakingMeetingUsers = meetingGroup.MeetingUsers.Where(o => o.Seat != null && speakingSeatIds.Contains(o.SeatId.GetValueOrDefault())).ToList();

                    // Paused when the settings are disabled, when no member is speaking, or when
                    // chairmen are excluded and every speaking member sits at ByPass or above.
                    // Example: only the chairman speaking with IncludeChairman false pauses the
                    // timer.
                    groupTimer.IsPaused = !meetingGroup.GroupSpeechTimeSettings.IsEnabled || !speakingMeetingUsers.Any() ||
                                                (!meetingGroup.GroupSpeechTimeSettings.IncludeChairman && !speakingMeetingUsers.Any(s => s.Seat.SpeakPriority < (int)SeatUnitSpeakPriority.ByPass));
                }
            }
        }

        /// <summary>
        /// Recounts speakers for each listed group and sets the rate and pause state. Settings come
        /// from the active meeting's group in LoginData, not from the passed objects.
        /// </summary>
        private void HandleMeetingGroupTimers(ICollection<MeetingGroup> meetingGroups) {
            if (meetingGroups == null || !meetingGroups.Any()) {
                return;
            }
            var seats = Dealer.MicrophoneManager.GetSpeakers().GetSeats();

            foreach (var meetingGroup in meetingGroups) {
                var groupSpeechTimeSettings = Dealer.LoginData.GetMeetingGroupInActiveMeeting(meetingGroup.Id)?.GroupSpeechTimeSettings;
                // Disabled settings or a group without a timer are skipped.
                if (groupSpeechTimeSettings == null || !groupSpeechTimeSettings.IsEnabled || !GroupTimers.ContainsKey(meetingGroup.GroupId)) {
                    continue;
                }
                var groupTimer = this.GroupTimers.TryGetAndReturn(meetingGroup.GroupId);
                // An exceeded timer that may not go negative keeps its current rate and pause
                // state.
                if (groupTimer.HasBeenExceeded && !groupSpeechTimeSettings.CanGoNegative) {
                    continue;
                }
                // The speaker seats are narrowed to those below ByPass unless chairmen are
                // included, then counted for this meeting group's id.
                var numberOfSpeaker = NumberOfSpeakers(groupSpeechTimeSettings.IncludeChairman ? seats : seats.Where(o => o.SpeakPriority < (int)SeatUnitSpeakPriority.ByPass).ToList(), meetingGroup.Id);
                groupTimer.SecondsToCountDownPerSecond = groupSpeechTimeSettings.CountForEverySpeaker
                    ? numberOfSpeaker
                    : 1;
                groupTimer.IsPaused = numberOfSpeaker == 0;
            }
        }

        /// <summary>
        /// Null settings are tolerated: both flags become false and no settings are pushed. The
        /// timer is subscribed before Start, so its first events reach the handlers.
        /// </summary>
        private CoConGroupTimer CreateGroupTimer(int groupId, GroupSpeechTimeSettings settings) {
            var groupTimer = new CoConGroupTimer(true, groupId, SystemConfiguration.TimerEventIntervalSeconds) {
                IncludeChairmen = settings != null && settings.IncludeChairman,
                CountForEverySpeaker = settings != null && settings.CountForEverySpeaker
            };
            settings?.UpdateToCoConTimer(groupTimer, true);

            SubscribeGroupTimerEvent(groupTimer);
            groupTimer.Start();
            return groupTimer;
        }

        private void SubscribeGroupTimerEvent(CoConGroupTimer groupTimer) {
            if (groupTimer == null) {
                return;
            }
            groupTimer.TimespanChanged += this.GroupTimer_TimespanChanged;
            groupTimer.HasBeenPaused += this.GroupTimer_HasBeenPaused;
        }

        private void UnsubscribeGroupTimerEvent(CoConGroupTimer groupTimer) {
            if (groupTimer == null) {
                return;
            }
            groupTimer.TimespanChanged -= this.GroupTimer_TimespanChanged;
            groupTimer.HasBeenPaused -= this.GroupTimer_HasBeenPaused;
        }

        /// <summary>
        /// Unlike CreateGroupTimer, settings are dereferenced without a null check, so callers must
        /// supply them.
        /// </summary>
        private CoConTimer CreateIndividualTimer(int meetingUserId, IndividualSpeechTimeSettings settings) {
            var timer = new CoConTimer(true, meetingUserId, SystemConfiguration.TimerEventIntervalSeconds);

            settings.UpdateToCoConTimer(timer, true);

            this.SubscribeDelegateTimerEvent(timer);
            timer.Start();
            return timer;
        }

        private void SubscribeDelegateTimerEvent(CoConTimer delegateTimer) {
            if (delegateTimer == null) {
                return;
            }
            delegateTimer.TimespanChanged += this.IndividualTimer_TimespanChanged;
            delegateTimer.HasBeenPaused += this.IndividualTimer_HasBeenPaused;
        }

        private void UnsubscribeDelegateTimerEvent(CoConTimer delegateTimer) {
            if (delegateTimer == null) {
                return;
            }
            delegateTimer.TimespanChanged -= this.IndividualTimer_TimespanChanged;
            delegateTimer.HasBeenPaused -= this.IndividualTimer_HasBeenPaused;
        }

        /// <summary>
        /// Per-tick handler for a delegate timer. The handlers treat timer.Context as the
        /// meeting-user id. It notifies clients, persists the used time, then handles the warning
        /// and exceeded states.
        /// </summary>
        protected void IndividualTimer_TimespanChanged(CoConTimer timer, TimeSpan timeLeft) {
            using (var uow = new EfUnitOfWork()) {
                uow.SetLazyLoadingEnabled(true);
                var meetingUser = uow.Context.MeetingUserSet.SingleOrDefault(o => o.Id == (int)timer.Context );
                if (meetingUser?.Seat == null) {
                    return;
                }
                this.Dealer.NotifyToClients.SpeechTimeTimeRemainingEvent(SpeechTimeType.Individual, $"{meetingUser.Seat.Id}&delegateId={meetingUser.UserId}", timer);
                var meetingSeat = this.Dealer.LoginData.FetchSeat(meetingUser.Seat.Id);
                // Without a seat in the login data, nothing is persisted and no warning is
                // handled; only the client notification above is sent.
                if (meetingSeat == null)
                {
                    return;
                }
                if (meetingUser.IndividualSpeechTimeSettings != null) {
                    if (meetingUser.TotalSpeechTimeUsed == null) meetingUser.TotalSpeechTimeUsed = new TimeSpan(0);
                    // Adds only the increase since the last save. Example: saved total 00:40,
                    // timer total 00:45, so the user's total grows by 5 s and the saved total
                    // becomes 00:45, which avoids counting the same seconds twice.
                    meetingUser.TotalSpeechTimeUsed += (timer.TotalSpeechTimeUsed - meetingUser.IndividualSpeechTimeSettings.TotalSpeechTimeUsed);
                    meetingUser.IndividualSpeechTimeSettings.SpeechTimeUsed = timer.SpeechTimeUsed;
                    meetingUser.IndividualSpeechTimeSettings.TotalSpeechTimeUsed = timer.TotalSpeechTimeUsed;
                    uow.Commit();
                }

                // Warning handling applies only while the timer runs past its warning time. Once
                // it is exceeded, the timer pauses unless exceeding is allowed, and the central
                // unit is notified for the seat's unit.
                if (!timer.IsPaused && timer.IsWarningExceeded) {
                    if (timer.HasBeenExceeded) {
                        if (!meetingUser.CanTimerExceeded) {
                            timer.Pause();
                        }
                        Dealer.NotifyToSystem.NotifyNotificationToCd(NotificationToCuType.DelegateTimerExceeded, null, new List<int> { meetingSeat.MulticosUnitId });
                        // Auto switch-off turns the microphone off and returns, skipping the LED
                        // update below.
                        if (meetingUser.CanAutoSwitchOff) {
                            Dealer.MicrophoneManager.SetSeatMicrophone(meetingSeat.Number, MicrophoneState.Off);
                            return;
                        }
                    }
                    //Blink mic's LED
                    if (meetingUser.CanIndicateWarningOnMicrophone) {
                        // Blinking is toggled only when its state differs from what is wanted,
                        // avoiding repeated commands each tick.
                        if (!meetingSeat.IsMulticosUnitLedBlinking) meetingSeat.SetMicrophoneBlinking(true);
                    }
                    else {
                        if (meetingSeat.IsMulticosUnitLedBlinking) meetingSeat.SetMicrophoneBlinking(false);
                    }
                }
                else if (!timer.IsWarningExceeded && meetingSeat.IsMulticosUnitLedBlinking) { // when over and then return to normal
                    //Blink mic's LED
                    meetingSeat.SetMicrophoneBlinking(false);
                }
            }
        }

        /// <summary>
        /// Persists the used time in the same way as the tick handler, then notifies about the
        /// pause change even when no settings exist.
        /// </summary>
        private void IndividualTimer_HasBeenPaused(CoConTimer timer, bool paused) {
            using (var uow = new EfUnitOfWork()) {
                uow.SetLazyLoadingEnabled(true);
                var meetingUser = uow.Context.MeetingUserSet.SingleOrDefault( o => o.Id == (int)timer.Context);
                if (meetingUser == null)
                {
                    return;
                }
                if (meetingUser.IndividualSpeechTimeSettings != null) {
                    if (meetingUser.TotalSpeechTimeUsed == null) meetingUser.TotalSpeechTimeUsed = new TimeSpan(0);
                    meetingUser.TotalSpeechTimeUsed += (timer.TotalSpeechTimeUsed - meetingUser.IndividualSpeechTimeSettings.TotalSpeechTimeUsed);
                    meetingUser.IndividualSpeechTimeSettings.SpeechTimeUsed = timer.SpeechTimeUsed;
                    meetingUser.IndividualSpeechTimeSettings.TotalSpeechTimeUsed = timer.TotalSpeechTimeUsed;
                    uow.Commit();
                }

                NotifyIndividualTimer(timer, meetingUser, paused);
            }
        }

        private void GroupTimer_TimespanChanged(CoConTimer timer, TimeSpan timeLeft) {

            using (var uow = new EfUnitOfWork()) {
                uow.SetLazyLoadingEnabled(true);
                // For group timers, Context holds the group id. The client notification is sent
                // before the group is looked up, so it goes out even when no matching meeting
                // group exists.
                var groupId = (int)timer.Context;
                var groupTimer = timer as CoConGroupTimer;
                this.Dealer.NotifyToClients.SpeechGroupTimeTimeRemainingEvent(groupId.ToString(), groupTimer);
                // The group is resolved within the active meeting id from Data, not within this
                // strategy's _meetingId.
                var meetingGroup = uow.Context.MeetingGroupSet.SingleOrDefault(o => o.Meeting.Id == this.Dealer.Data.ActiveMeetingId && o.GroupId == groupId);
                if (meetingGroup == null) {
                    return;
                }
                if (meetingGroup.GroupSpeechTimeSettings != null) {
                    meetingGroup.GroupSpeechTimeSettings.SpeechTimeUsed = timer.SpeechTimeUsed;
                    meetingGroup.GroupSpeechTimeSettings.TotalSpeechTimeUsed = timer.TotalSpeechTimeUsed;
                    uow.Commit();
                }
                // Everything below runs on each tick once the group timer has been exceeded.
                if (!timer.HasBeenExceeded) {
                    return;
                }
                if (!meetingGroup.CanTimerExceeded) {
                    timer.Pause();
                }
                if (meetingGroup.GroupSpeechTimeSettings?.AutoSwitchOff == true) {
                    var speakerSeats = Dealer.MicrophoneManager.GetSpeakers().List.Select(o => o.Value.Seat.Id);
                    // Picks members of this group whose seats are currently speakers. Each is
                    // switched off only if their seat is below ByPass or chairmen are included.
                    var reachAutoOffMeetingUsers = meetingGroup.MeetingUsers.Where(o => speakerSeats.Contains(o.SeatId.GetValueOrDefault()) && o.MeetingGroups.Any(mg => mg.Id == meetingGroup.Id)).ToList();

                    foreach (var meetingUser in reachAutoOffMeetingUsers) {
                        var seat = Dealer.LoginData.FetchSeat(meetingUser.SeatId.GetValueOrDefault());
                        if (seat != null && (seat.SpeakPriority < (int)SeatUnitSpeakPriority.ByPass || meetingGroup.GroupSpeechTimeSettings.IncludeChairman)) {
                            this.Dealer.MicrophoneManager.SetSeatMicrophone(seat.Number, MicrophoneState.Off);
                        }
                    }
                }
                // The central unit is notified with every unit of every group member who has a
                // seat.
                this.Dealer.NotifyToSystem.NotifyNotificationToCd(NotificationToCuType.GroupTimerExceeded, null, meetingGroup.MeetingUsers.Where(mu => mu.SeatId.HasValue).SelectMany(mu => mu.Seat.Units).Select(u => u.SystemUnitId).ToList());
            }
        }

        /// <summary>
        /// Used time is saved only when the timer pauses; the notification is sent for both pause
        /// and resume.
        /// </summary>
        protected override void GroupTimer_HasBeenPaused(CoConTimer timer, bool paused) {
            int groupId;
            if (paused) {
                using (var uow = new EfUnitOfWork()) {
                    uow.SetLazyLoadingEnabled(true);
                    groupId = (int)timer.Context;
                    var meetingGroup = uow.Context.MeetingGroupSet.SingleOrDefault(o => o.Meeting.Id == Dealer.Data.ActiveMeetingId && o.GroupId == groupId);
                    if (meetingGroup != null && meetingGroup.GroupSpeechTimeSettings != null) {
                        meetingGroup.GroupSpeechTimeSettings.SpeechTimeUsed = timer.SpeechTimeUsed;
                        meetingGroup.GroupSpeechTimeSettings.TotalSpeechTimeUsed = timer.TotalSpeechTimeUsed;
                        uow.Commit();
                    }
                }
            }

            NotifyGroupTimer(timer, paused);
        }

        public override int GetStrategyId() {
            return _meetingId;
        }

        public override bool IsSubAgendaItem() {
            return false;
        }
    }
}
