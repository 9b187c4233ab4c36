namespace SolnoRia.Processor.Meetings.Timers.Cache
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Linq;
    using SolnoRia.DataAccess;
    using SolnoRia.Processor.InternalEventShared.MeetingEvents;
    using SolnoRia.Processor.Meetings.Domain;
    using SolnoRia.Processor.Meetings.Specifications;
    using ServerShared;

    /// <summary>
    /// Provides the abstract base class for all timer strategies.
    /// </summary>
    public abstract class BaseTimerStrategy : ITimerStrategy
    {
        /// <summary>
        /// Protected constructor used directly by inheriting classes.
        /// </summary>
        /// <param name="dealer">The <see cref="DataDealer"/> that created this object.</param>
        protected BaseTimerStrategy(DataDealer dealer)
        {
            // The dealer is kept for the strategy's whole lifetime. Pause, speaker counting and
            // client notification all read its login data, microphone manager and notifiers.
            this.Dealer = dealer;
        }

        /// <summary>
        /// Gets a reference to the <see cref="DataDealer"/> that created this instance.
        /// </summary>
        protected readonly DataDealer Dealer;
        
        /// <summary>
        /// Gets or sets the collection of timers belonging to the strategy.
        /// </summary>
        /// <value>A collection of <see cref="CoConTimer"/> values belonging to the strategy.</value>
        protected ConcurrentDictionary<int, CoConTimer> DelegateTimers { get; private set; } = new ConcurrentDictionary<int, CoConTimer>();

        /// <summary>
        /// Gets or sets the collection of timers belonging to the strategy.
        /// </summary>
        /// <value>A collection of <see cref="CoConTimer"/> values belonging to the strategy.</value>
        protected ConcurrentDictionary<int, CoConGroupTimer> GroupTimers { get; private set; } = new ConcurrentDictionary<int, CoConGroupTimer>();

        /// <summary>
        /// Gets a value indicating whether the strategy is an instant strategy.
        /// </summary>
        /// <value>
        /// <see langword="true"/> if the strategy is an instant strategy; otherwise, <see langword="false"/>.
        /// </value>
        public abstract bool IsInstantStrategy { get; }

        /// <summary>
        /// Gets the strategy id.
        /// </summary>
        /// <returns>The strategy id.</returns>
        public abstract int GetStrategyId();

        /// <summary>
        /// Determines whether this instance is sub agenda item.
        /// </summary>
        /// <returns><see langword="true"/> if this instance is sub agenda item; otherwise, <see langword="false"/>.</returns>
        public abstract bool IsSubAgendaItem();

        /// <summary>
        /// Gets the delegate timers.
        /// </summary>
        /// <returns>An instance of <see cref="ConcurrentDictionary{TKey,TValue}"/> where the timers are stored.</returns>
        public ConcurrentDictionary<int, CoConTimer> GetDelegateTimers()
        {
            // Returns the live dictionary, not a copy. Adding or removing entries through it
            // changes the timers this strategy pauses and updates.
            return this.DelegateTimers;
        }

        /// <summary>
        /// Gets the group timers.
        /// </summary>
        /// <returns>An instance of <see cref="ConcurrentDictionary{TKey,TValue}"/> where the timers are stored.</returns>
        public ConcurrentDictionary<int, CoConGroupTimer> GetGroupTimers()
        {
            // Returns the live dictionary, not a copy. Changes made by the caller affect the
            // timers Pause works on.
            return this.GroupTimers;
        }

        /// <summary>
        /// Determines whether [is warning time exceed] [the specified timer].
        /// </summary>
        /// <param name="timer">The timer.</param>
        /// <returns>
        ///   <c>true</c> if [is warning time exceed] [the specified timer]; otherwise, <c>false</c>.
        /// </returns>
        protected bool IsWarningTimeExceed(CoConTimer timer)
        {
            // The comparison is strict. With WarningTime 30, a timer with 30 seconds left has not
            // exceeded it, and one with 29 left has.
            return (timer.SpeechTimeLeft < timer.WarningTime);
        }

        /// <summary>
        /// Prepares the strategy and its timers to start.
        /// </summary>
        public virtual void Prepare()
        {
        }

        /// <summary>
        /// Closes down the strategy and cleans up all the timers.
        /// </summary>
        public virtual void Close()
        {
        }

        /// <summary>
        /// Pauses all running timers.
        /// </summary>
        public virtual void Pause()
        {
            // Stop/pause microphones and timers
            foreach (var meetingUser in this.Dealer.LoginData.SeatsInActiveMeeting.Where(
                seat => this.Dealer.MicrophoneManager.GetSpeakersNotBroken().Select(s => s.Id).Contains(seat.Id) && seat.IsMulticosUnitLedBlinking))
            {
                // Blinking is switched off only on seats that are current unbroken speakers and
                // are blinking. All other seats keep their LED state.
                meetingUser.SetMicrophoneBlinking(false);
            }
 
            // Timers that are already paused are skipped, so calling Pause twice does not pause
            // any timer a second time. Enumerating a ConcurrentDictionary does not throw if
            // entries are added meanwhile.
            foreach (var timer in this.DelegateTimers.Values.Where(t => !t.IsPaused))
            {
                timer.Pause();
            }
            // Group timers are paused after delegate timers. This method sends no client
            // notification for either.
            foreach (var timer in this.GroupTimers.Values.Where(t => !t.IsPaused))
            {
                timer.Pause();
            }
        }
        
        /// <summary>
        /// Resumes a paused strategy and all its timers.
        /// </summary>
        public virtual void Resume()
        {
        }

        /// <summary>
        /// Adds a meeting group to the strategy.
        /// </summary>
        /// <param name="meetingGroup">The meeting group to add.</param>
        public virtual void AddMeetingGroup(MeetingGroup meetingGroup)
        {
        }

        /// <summary>
        /// Adds a meeting user to the strategy.
        /// </summary>
        /// <param name="meetingUser">The meeting user to add.</param>
        public virtual void AddMeetingUser(MeetingUser meetingUser)
        {
        }

        /// <summary>
        /// Changes the microphone state.
        /// </summary>
        /// <param name="message">The message that contains info about the microphone.</param>
        public virtual void ChangeMicrophoneState(DelegateMicrophoneStateChanged message)
        {
        }

        /// <summary>
        /// Removes a meeting user from the strategy.
        /// </summary>
        /// <param name="meetingUser">The meeting user to remove.</param>
        public virtual void RemoveMeetingUser(MeetingUser meetingUser)
        {
        }

        /// <summary>
        /// Updates the meeting user timers.
        /// </summary>
        /// <param name="meetingUserIds">The meeting user ids to update.</param>
        public virtual void UpdateMeetingUserTimers(ICollection<int> meetingUserIds)
        {
        }

        /// <summary>
        /// Updates the meeting group timers.
        /// </summary>
        /// <param name="meetingGroupIds">The meeting group ids to update.</param>
        public virtual void UpdateMeetingGroupTimers(ICollection<int> meetingGroupIds)
        {
        }

        /// <summary>
        /// Counts the speakers in a meeting group.
        /// </summary>
        /// <param name="speakers">The speakers to investigate.</param>
        /// <param name="meetingGroupId">The meeting group to check.</param>
        /// <returns>The number of speakers found in the specified meeting group.</returns>
        protected int NumberOfSpeakers(List<Seat> speakers, int meetingGroupId)
        {
            // Counts occupied seats, not seats. A speaker seat with nobody on it is ignored. For
            // example, with three speaker seats, two occupied and one of those occupants in group
            // 5, the result for group 5 is 1.
            return this.Dealer.LoginData.SeatsInActiveMeeting
                .Where(mu => speakers.Any(s => s.Id == mu.Id) && mu.OnSeatMeetingUser != null)
                .Select(mu => mu.OnSeatMeetingUser)
                .Count(mu => mu.MeetingGroups.Any(mg => mg.Id == meetingGroupId));
        }

        /// <summary>
        /// Notifies clients that an individual timer has been paused/resumed.
        /// </summary>
        /// <param name="timer">The timer that has changed state.</param>
        /// <param name="meetingUser">The meeting user that the timer belongs to.</param>
        /// <param name="paused">if set to <c>true</c> the timer has been paused; otherwise <see langword="false"/> because the timer has been resumed.</param>
        protected void NotifyIndividualTimer(CoConTimer timer, MeetingUser meetingUser, bool paused)
        {
            // Without a seat the context is the bare user id, such as "42". With seat 7 it becomes
            // "7&delegateId=42". Clients receive this string exactly as built.
            var context = meetingUser.UserId.ToString();

            if (meetingUser.Seat != null)
            {
                context = meetingUser.Seat.Id + "&delegateId=" + meetingUser.UserId;
            }

            this.Dealer.NotifyToClients.SpeechTimePauseResumed(SpeechTimeType.Individual, context, paused, timer);
            // Clients are told about the pause or resume before the delegate timers are pushed
            // through TimerToCdMgt.
            this.Dealer.TimerToCdMgt.UpdateDelegateTimers();
        }

        /// <summary>
        /// Handles a situation when a group timer has been paused/resumed. 
        /// </summary>
        /// <param name="timer">The timer that has changed state.</param>
        /// <param name="paused">if set to <c>true</c> the timer has been paused; otherwise <see langword="false"/> because the timer has been resumed.</param>
        protected virtual void GroupTimer_HasBeenPaused(CoConTimer timer, bool paused)
        {
        }

        /// <summary>
        /// Notifies clients that a group timer has been paused/resumed.
        /// </summary>
        /// <param name="timer">The timer that has changed state.</param>
        /// <param name="paused">if set to <c>true</c> the timer has been paused; otherwise <see langword="false"/> because the timer has been resumed.</param>
        protected void NotifyGroupTimer(CoConTimer timer, bool paused)
        {
            // If the timer is not a CoConGroupTimer, this yields null, and null is what gets
            // passed to the notification.
            var groupTimer = timer as CoConGroupTimer;

            // Context must hold a boxed int. Any other type makes the cast throw
            // InvalidCastException before clients are notified.
            this.Dealer.NotifyToClients.SpeechGroupTimePauseResumed(((int)timer.Context).ToString(), paused, groupTimer);
            this.Dealer.TimerToCdMgt.UpdateGroupTimers();
        }

        /// <summary>
        /// Gets delegate speech timer settings.
        /// This used to prepare for the agenda item in advance.
        /// </summary>
        /// <returns><see cref="ICollection{T}"/> of <see cref="AgendaDelegateSpeechTimer"/>.</returns>
        public virtual ICollection<AgendaDelegateSpeechTimer> GetDelegateSpeechTimerSettings()
        {
            // A new empty list is returned on each call, so adding to it changes nothing in the
            // strategy.
            return new List<AgendaDelegateSpeechTimer>();
        }

        /// <summary>
        /// Gets group speech timer settings.
        /// This used to prepare for the agenda item in advance.
        /// </summary>
        /// <returns><see cref="ICollection{T}"/> of <see cref="AgendaGroupSpeechTimer"/>.</returns>
        public virtual ICollection<AgendaGroupSpeechTimer> GetGroupSpeechTimerSettings()
        {
            return new List<AgendaGroupSpeechTimer>();
        }

        /// <summary>
        /// The base strategy ignores the id. Only overriding strategies act on it.
        /// </summary>
        public virtual void ChangeAgendaItemId(int activeAgendaItemId)
        {
           
        }
    }
}
