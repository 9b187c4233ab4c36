/*
 * Keeps one agenda item's per-delegate and per-group speech-time countdown timers in step with
 * microphone activity and with the speech-timer settings stored for that item. Prepare builds
 * started, event-subscribed timers from the stored settings into the shared DelegateTimers (keyed
 * by meeting user id) and GroupTimers (keyed by group id) dictionaries. Microphone changes, user
 * additions and removals, and settings updates pause, resume, reset or reconfigure those timers;
 * group timers pause whenever no counted member speaks. Timer events write used time back to the
 * database, notify clients and, on warning or overrun, blink the seat LED, notify the control
 * units or switch microphones off. Close detaches and cleans up every timer and empties both
 * dictionaries.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using SolnoRia.DataAccess;
using SolnoRia.DataAccess.Infrastructure;
using SolnoRia.DataAccess.Repository.Meetings;
using SolnoRia.Processor.DataModels.Microphone;
using SolnoRia.Processor.Meetings.Domain;
using SolnoRia.Processor.Meetings.Specifications;
using NLog;
using Quartz.Util;
using ServerShared;
using ServerShared.Configuration;
using ServerShared.MicStateSharedNs;

namespace SolnoRia.Processor.Meetings.Timers.Cache
{
  /// <summary>
  /// Strategy bound to a single agenda item: every repository read in this class goes through
  /// AgendaItemId, and the in-memory timers it keeps are the live counterpart of that item's stored
  /// delegate and group speech-timer settings.
  /// </summary>
  public class AgendaStrategy : BaseTimerStrategy
  {
    /// <summary>
    /// Agenda item whose settings every repository call loads; also returned as the strategy id by
    /// GetStrategyId.
    /// </summary>
    protected int AgendaItemId;

    public AgendaStrategy(DataDealer dealer, int agendaItemId)
      : base(dealer)
    {
      this.AgendaItemId = agendaItemId;
    }

    public override bool IsInstantStrategy
    {
      get
      {
        return false;
      }
    }

    /// <summary>
    /// Builds the timers from the stored settings; delegate timers are keyed by MeetingUserId,
    /// group timers by MeetingGroup.GroupId rather than by the meeting group row id the setting
    /// refers to.
    /// </summary>
    public override void Prepare()
    {
      using (EfUnitOfWork uow = new EfUnitOfWork())
      {
        // Lazy loading is enabled so the DelegateSpeechTimers and GroupSpeechTimers collections of
        // the loaded item can be walked afterwards.
        uow.SetLazyLoadingEnabled(true);
        AgendaItem agendaItem = new AgendaAdvancedSpeechTimerRepository(uow).Get(this.AgendaItemId);
        foreach (AgendaDelegateSpeechTimer speechTimerSetting in agendaItem.DelegateSpeechTimers)
          this.DelegateTimers.TryAdd(speechTimerSetting.MeetingUserId, this.CreateDelegateTimer(speechTimerSetting.MeetingUserId, speechTimerSetting));
        // A group setting only names a meeting group row, so each one is resolved to its GroupId;
        // settings whose row is not found get no timer.
        foreach (AgendaGroupSpeechTimer timer in agendaItem.GroupSpeechTimers)
        {
          MeetingGroup meetingGroup = (uow.Context).MeetingGroupSet.SingleOrDefault<MeetingGroup>(mg => mg.Id == timer.MeetingGroupId);
          if (meetingGroup != null)
            this.GroupTimers.TryAdd(meetingGroup.GroupId, this.CreateGroupTimer(meetingGroup.GroupId, timer));
        }
      }
    }

    /// <summary>
    /// Handlers are detached before CleanUp so this strategy stops reacting to events from timers
    /// it is tearing down; the dictionaries are emptied last.
    /// </summary>
    public override void Close()
    {
      foreach (KeyValuePair<int, CoConTimer> delegateTimer in this.DelegateTimers)
      {
        this.UnsubscribeDelegateTimerEvent(delegateTimer.Value);
        delegateTimer.Value.CleanUp();
      }
      foreach (KeyValuePair<int, CoConGroupTimer> groupTimer in this.GroupTimers)
      {
        this.UnsubscribeGroupTimerEvent(groupTimer.Value);
        groupTimer.Value.CleanUp();
      }
      this.DelegateTimers?.Clear();
      GroupTimers?.Clear();
    }

    /// <summary>
    /// Re-applies timer state to the microphones that are speaking now: seat timers in the timer
    /// manager are paused first, then each non-broken speaking seat is mapped to its meeting user,
    /// reloaded in this unit of work, and its delegate and group timers are brought back in line.
    /// </summary>
    public override void Resume()
    {
      this.Dealer.TimerManager.PauseSeatTimers();
      using (EfUnitOfWork uow = new EfUnitOfWork())
      {
        uow.SetLazyLoadingEnabled(true);
        AgendaAdvancedSpeechTimerRepository repository = new AgendaAdvancedSpeechTimerRepository(uow);
        foreach (Guid speakerSeat in this.Dealer.MicrophoneManager.GetSpeakersNotBroken().Select<Seat, Guid>(s => s.Id))
        {
          MeetingUser meetingUserBySeatId = this.Dealer.LoginData.FetMeetingUserBySeatId(speakerSeat);
          if (meetingUserBySeatId != null)
          {
            // The user from login data is reloaded through the repository so its MeetingGroups and
            // settings are read inside this unit of work.
            MeetingUser meetingUser = new MeetingDelegateRepository(uow).Query(new MeetingDelegateByIdSpec(meetingUserBySeatId.Id));
            if (meetingUser != null)
            {
              AgendaDelegateSpeechTimer speechTimer = this.GetDelegateSpeechTimer(repository, meetingUser.Id);
              if (speechTimer != null)
              {
                CoConTimer timer = this.DelegateTimers.TryGetAndReturn<int, CoConTimer>(meetingUser.Id);
                // The warning blink is restored only when a timer exists, it is already past its
                // warning time and the user's settings allow the microphone to indicate it.
                if (timer != null && this.IsWarningTimeExceed(timer) && meetingUser.CanAdvancedTimerIndicateWarningOnMicrophone(speechTimer))
                  this.Dealer.LoginData.SeatsInActiveMeeting.SingleOrDefault<MeetingSeat>(seat => seat.Id == speakerSeat)?.SetMicrophoneBlinking(true);
                this.ResumeMicrophoneState(speakerSeat, meetingUser.Id, speechTimer);
              }
              // Group timers are recounted even when the user has no delegate setting on this
              // agenda item.
              this.HandleMeetingGroupTimers(meetingUser.MeetingGroups);
            }
          }
        }
      }
    }

    /// <summary>
    /// Adds a user to this agenda item: a delegate speech-timer row is created and committed, then
    /// group timers and the delegate timer are ensured and, when the user's seat is speaking, the
    /// delegate timer is resumed or paused at once.
    /// </summary>
    public override void AddMeetingUser(MeetingUser meetingUser)
    {
      using (EfUnitOfWork uow = new EfUnitOfWork())
      {
        uow.SetLazyLoadingEnabled(true);
        AgendaAdvancedSpeechTimerRepository repository = new AgendaAdvancedSpeechTimerRepository(uow);
        // The new row has to be committed before the lookup further down; otherwise that lookup
        // finds no setting and no delegate timer is made.
        repository.CreateDelegateSpeechTimer(this.Dealer.Data.ActiveMeetingId, this.AgendaItemId, meetingUser.Id);
        uow.Commit();
        foreach (MeetingGroup meetingGroup in meetingUser.MeetingGroups)
        {
          AgendaGroupSpeechTimer speechTimerSetting = this.GetGroupSpeechTimer(new AgendaAdvancedSpeechTimerRepository(uow), meetingGroup.Id);
          if (speechTimerSetting != null)
          {
            // An existing group timer is kept, so a group shared by several users gets exactly one
            // timer.
            if (!this.GroupTimers.ContainsKey(meetingGroup.GroupId))
              this.GroupTimers.TryAdd(meetingGroup.GroupId, this.CreateGroupTimer(meetingGroup.GroupId, speechTimerSetting));
            this.HandleMeetingGroupTimers(new List<MeetingGroup>()
            {
              meetingGroup
            });
          }
        }
        AgendaDelegateSpeechTimer delegateSpeechTimerSetting = this.GetDelegateSpeechTimer(new AgendaAdvancedSpeechTimerRepository(uow), meetingUser.Id);
        if (delegateSpeechTimerSetting != null)
        {
          if (!this.DelegateTimers.ContainsKey(meetingUser.Id))
            this.DelegateTimers.TryAdd(meetingUser.Id, this.CreateDelegateTimer(meetingUser.Id, delegateSpeechTimerSetting));
          // Only a seat that is currently in the speaker list gets its timer started here; other
          // users wait for a microphone change.
          if (this.Dealer.MicrophoneManager.GetSpeakers().GetSeats().Any<Seat>(sp => meetingUser.SeatId == sp.Id))
              this.ResumeMicrophoneState(meetingUser.SeatId.GetValueOrDefault(), meetingUser.Id, delegateSpeechTimerSetting);
        }
      }
    }

    /// <summary>
    /// Resumes or pauses one delegate's timer from its seat's state. A setting that is already
    /// exceeded and cannot go negative is left alone, and so is a seat that is not currently
    /// speaking. Seats below ByPass priority always count; ByPass and higher count only with
    /// IncludeChairman, e.g. a ByPass seat with IncludeChairman false is paused.
    /// </summary>
    protected void ResumeMicrophoneState(Guid seatId, int meetingUserId, AgendaDelegateSpeechTimer speechTimer)
    {
      if (!speechTimer.CanGoNegative && speechTimer.IsExceed)
          return;
      Seat seat = this.Dealer.MicrophoneManager.GetSpeakers().GetSeats().SingleOrDefault<Seat>(y => y.Id == seatId);
      if (seat == null)
          return;
      if (seat.SpeakPriority < (int)SeatUnitSpeakPriority.ByPass || speechTimer.IncludeChairman)
      {
        this.DelegateTimers.TryGetAndReturn<int, CoConTimer>(meetingUserId)?.Resume();
      }
      else
      {
        this.DelegateTimers.TryGetAndReturn<int, CoConTimer>(meetingUserId)?.Pause();
      }
    }

    /// <summary>
    /// Reacts to one seat's microphone change. Group timers of the user are recounted first, so
    /// they update even when the user has no delegate timer; the delegate timer is then paused,
    /// resumed, reset and announced according to the new state and the stored setting.
    /// </summary>
    public override void ChangeMicrophoneState(SolnoRia.Processor.InternalEventShared.MeetingEvents.DelegateMicrophoneStateChanged message)
    {
      Seat seatBySeatNumber = this.Dealer.Data.Rooms.GetSeatBySeatNumber(message.SeatNumber);
      if (message.MeetingUser == null || seatBySeatNumber == null)
        return;
      using (EfUnitOfWork uow = new EfUnitOfWork())
      {
        // Nothing changes if the agenda item no longer exists.
        if ((new AgendaAdvancedSpeechTimerRepository(uow)).Get(this.AgendaItemId) == null)
          return;
        this.HandleMeetingGroupTimers(message.MeetingUser.MeetingGroups);
        if (!this.DelegateTimers.ContainsKey(message.MeetingUser.Id))
          return;
        // This overload opens its own unit of work rather than reusing the one above.
        AgendaDelegateSpeechTimer delegateSpeechTimer = this.GetDelegateSpeechTimer(message.MeetingUser.Id);
        if (delegateSpeechTimer == null)
          return;
        CoConTimer coConTimer = this.DelegateTimers.TryGetAndReturn<int, CoConTimer>(message.MeetingUser.Id);
        // && binds before ||, so the timer pauses when the microphone is not On, or when the seat
        // is ByPass or higher and IncludeChairman is false; e.g. On with a normal seat resumes,
        // but only if going negative is allowed or the time is not yet used up.
        if (message.State != AudioInputState.On || seatBySeatNumber.SpeakPriority >= (int)SeatUnitSpeakPriority.ByPass && !delegateSpeechTimer.IncludeChairman)
          coConTimer.Pause();
        else if (delegateSpeechTimer.CanGoNegative || !coConTimer.HasBeenExceeded)
          coConTimer.Resume();
        // Reset runs after the pause above, so a turned-off microphone with ResetAfterTurnOff
        // starts its next turn from a fresh timer.
        if (message.State == AudioInputState.Off && delegateSpeechTimer.ResetAfterTurnOff)
          coConTimer.Reset();
        if (message.State == AudioInputState.On)
        {
          // On turn-on the control-unit timers and the clients are updated; the client id has the
          // form "seatId&delegateId=userId".
          this.Dealer.TimerToCdMgt.UpdateDelegateTimers();
          this.Dealer.NotifyToClients.SpeechTimeTimeRemainingEvent(SpeechTimeType.Individual, string.Format("{0}&delegateId={1}", message.MeetingUser.SeatId,message.MeetingUser.UserId), coConTimer);
        }
      }
    }

    /// <summary>
    /// Stops a removed user's timer but keeps its SpeechTimeUsed across the reset, so the used time
    /// is not lost; the timer itself stays in the dictionary. Group timers are recounted without
    /// this user.
    /// </summary>
    public override void RemoveMeetingUser(MeetingUser meetingUser)
    {
      CoConTimer coConTimer = this.DelegateTimers.TryGetAndReturn<int, CoConTimer>(meetingUser.Id);
      if (coConTimer != null)
      {
        TimeSpan speechTimeUsed = coConTimer.SpeechTimeUsed;
        coConTimer.Pause();
        coConTimer.Reset();
        coConTimer.SpeechTimeUsed = speechTimeUsed;
      }
      this.HandleMeetingGroupTimers(meetingUser.MeetingGroups);
    }

    /// <summary>
    /// Re-applies stored settings to the timers of the given meeting user ids, creating missing
    /// timers. Ids with no setting on this agenda item or no user row are skipped.
    /// </summary>
    public override void UpdateMeetingUserTimers(ICollection<int> meetingUserIds)
    {
      using (EfUnitOfWork uow = new EfUnitOfWork())
      {
        uow.SetLazyLoadingEnabled(true);
        AgendaItem agendaItem = new AgendaAdvancedSpeechTimerRepository(uow).Get(this.AgendaItemId);
        if (agendaItem == null)
          return;
        foreach (int meetingUserId in meetingUserIds)
        {
          AgendaDelegateSpeechTimer speechTimer = agendaItem.DelegateSpeechTimers.SingleOrDefault<AgendaDelegateSpeechTimer>(t => t.MeetingUserId == meetingUserId);
          if (speechTimer != null)
          {
            MeetingUser meetingUser = (uow.Context).MeetingUserSet.SingleOrDefault<MeetingUser>(o => o.Id == meetingUserId);
            if (meetingUser != null)
            {
              if (!this.DelegateTimers.ContainsKey(meetingUserId))
                this.DelegateTimers.TryAdd(meetingUserId, this.CreateDelegateTimer(meetingUserId, speechTimer));
              CoConTimer timer = this.DelegateTimers.TryGetAndReturn<int, CoConTimer>(meetingUserId);
              timer.SpeechTime = speechTimer.SpeechTime;
              timer.WarningTime = speechTimer.WarningTime;
              timer.CountDown = speechTimer.CountDown;
              timer.IsNegative = speechTimer.CanGoNegative;
              Seat seatById = this.Dealer.Data.Rooms.GetSeatById(meetingUser.SeatId.GetValueOrDefault());
              if (seatById != null)
              {
                // The timer runs only if the seat is speaking and counted: e.g. a speaking seat
                // below ByPass gives isPaused false, a speaking ByPass seat without
                // IncludeChairman gives true.
                bool isSpeaking = this.Dealer.MicrophoneManager.GetSpeakers().Contains(seatById.Id);
                bool isCounted = seatById.SpeakPriority < (int)SeatUnitSpeakPriority.ByPass || speechTimer.IncludeChairman;
                // & on two bools evaluates both sides and gives the same result as &&.
                timer.IsPaused = !(isSpeaking & isCounted);
                // For ByPass seats the enable flag comes from the user's own individual settings,
                // not from the agenda item setting.
                if (seatById.SpeakPriority == (int)SeatUnitSpeakPriority.ByPass)
                  timer.IsEnable = meetingUser.IndividualSpeechTimeSettings.IncludeChairman;
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// Re-applies stored settings to group timers for the given meeting group row ids, creating
    /// missing timers keyed by GroupId, then recomputes the countdown rate and pause state from the
    /// current speakers and tells clients the pause state.
    /// </summary>
    public override void UpdateMeetingGroupTimers(ICollection<int> meetingGroupIds)
    {
      using (EfUnitOfWork uow = new EfUnitOfWork())
      {
        uow.SetLazyLoadingEnabled(true);
        AgendaItem agendaItem = new AgendaAdvancedSpeechTimerRepository(uow).Get(this.AgendaItemId);
        if (agendaItem == null)
          return;
        foreach (int meetingGroupId in meetingGroupIds)
        {
          AgendaGroupSpeechTimer speechTimerSetting = agendaItem.GroupSpeechTimers.SingleOrDefault<AgendaGroupSpeechTimer>(t => t.MeetingGroupId == meetingGroupId);
          if (speechTimerSetting != null)
          {
            MeetingGroup meetingGroup = (uow.Context).MeetingGroupSet.SingleOrDefault<MeetingGroup>(o => o.Id == meetingGroupId);
            if (meetingGroup != null)
            {
              if (!this.GroupTimers.ContainsKey(meetingGroup.GroupId))
                this.GroupTimers.TryAdd(meetingGroup.GroupId, this.CreateGroupTimer(meetingGroup.GroupId, speechTimerSetting));
              CoConGroupTimer timer = this.GroupTimers.TryGetAndReturn<int, CoConGroupTimer>(meetingGroup.GroupId);
              timer.SpeechTime = speechTimerSetting.SpeechTime;
              timer.WarningTime = speechTimerSetting.WarningTime;
              timer.CountDown = speechTimerSetting.CountDown;
              timer.IsNegative = speechTimerSetting.CanGoNegative;
              timer.IncludeChairmen = speechTimerSetting.IncludeChairman;
              timer.CountForEverySpeaker = speechTimerSetting.CountForEverySpeaker;
              List<Seat> seats = this.Dealer.MicrophoneManager.GetSpeakers().GetSeats();
              // Without IncludeChairman, ByPass-priority seats are removed before the inherited
              // NumberOfSpeakers is given the list and the meeting group row id.
              int numberOfSpeakers = this.NumberOfSpeakers(speechTimerSetting.IncludeChairman ? seats : seats.Where<Seat>(o => o.SpeakPriority < (int)SeatUnitSpeakPriority.ByPass).ToList<Seat>(), meetingGroup.Id);
              // With CountForEverySpeaker the timer drains one second per speaker per second: 3
              // speakers give 3; otherwise the rate stays at 1.
              timer.SecondsToCountDownPerSecond = speechTimerSetting.CountForEverySpeaker ? numberOfSpeakers : 1;
              timer.IsPaused = numberOfSpeakers == 0;
              this.Dealer.NotifyToClients.SpeechGroupTimePauseResumed(timer.Context.ToString(), timer.IsPaused, timer);
            }
          }
        }
      }
    }

    /// <summary>
    /// Recounts speakers for each given meeting group and sets its timer's rate and pause state.
    /// Null or empty input returns at once; groups with no setting, an exceeded setting that cannot
    /// go negative, or no timer in the dictionary are left unchanged. The speaker list is read once
    /// for all groups.
    /// </summary>
    protected void HandleMeetingGroupTimers(ICollection<MeetingGroup> meetingGroups)
    {
      if (meetingGroups == null || !meetingGroups.Any<MeetingGroup>())
        return;
      List<Seat> seats = this.Dealer.MicrophoneManager.GetSpeakers().GetSeats();
      foreach (MeetingGroup meetingGroup in meetingGroups)
      {
        AgendaGroupSpeechTimer speechTimer = this.GetGroupSpeechTimer(meetingGroup.Id);
        if (speechTimer != null)
        {
          if (speechTimer.CanGoNegative || !speechTimer.IsExceed)
          {
            int numberOfSpeakers = this.NumberOfSpeakers(speechTimer.IncludeChairman ? seats : seats.Where<Seat>(o => o.SpeakPriority < (int)SeatUnitSpeakPriority.ByPass).ToList<Seat>(), meetingGroup.Id);
            if (this.GroupTimers.ContainsKey(meetingGroup.GroupId))
            {
              CoConGroupTimer timer = this.GroupTimers.TryGetAndReturn<int, CoConGroupTimer>(meetingGroup.GroupId);
              if (timer != null)
                Extensions.UpdateCoConTimerCountPerSecond(timer, speechTimer.CountForEverySpeaker, numberOfSpeakers);
              timer.IsPaused = numberOfSpeakers == 0;
            }
          }
        }
      }
    }

    /// <summary>
    /// Creates, subscribes and starts a delegate timer whose Context is the meeting user id, which
    /// the handlers cast back to find the user. Used and total time are seeded from the stored
    /// setting, so counting continues from what was last persisted.
    /// </summary>
    protected virtual CoConTimer CreateDelegateTimer(int meetingUserId, AgendaDelegateSpeechTimer settings)
    {
      CoConTimer delegateTimer = new CoConTimer(true, meetingUserId, SystemConfiguration.TimerEventIntervalSeconds)
      {
        SpeechTime = settings.SpeechTime,
        WarningTime = settings.WarningTime,
        CountDown = settings.CountDown,
        IsNegative = settings.CanGoNegative,
        IsEnable = true,
        SpeechTimeUsed = settings.SpeechTimeUsed,
        TotalSpeechTimeUsed = settings.TotalSpeechTimeUsed
      };
      // Subscribing before Start means the first events already reach the handlers.
      this.SubscribeDelegateTimerEvent(delegateTimer);
      delegateTimer.Start();
      return delegateTimer;
    }

    protected void SubscribeDelegateTimerEvent(CoConTimer delegateTimer)
    {
      if (delegateTimer == null)
        return;
      delegateTimer.TimespanChanged += new CoConTimer.TimespanChangedHandler(this.IndividualTimer_TimespanChanged);
      delegateTimer.HasBeenPaused += new CoConTimer.HasBeenPausedHandler(this.IndividualTimer_HasBeenPaused);
    }

    protected void UnsubscribeDelegateTimerEvent(CoConTimer delegateTimer)
    {
      if (delegateTimer == null)
        return;
      // Removing a newly built delegate works because delegates compare equal when their target
      // and method match.
      delegateTimer.TimespanChanged -= new CoConTimer.TimespanChangedHandler(this.IndividualTimer_TimespanChanged);
      delegateTimer.HasBeenPaused -= new CoConTimer.HasBeenPausedHandler(this.IndividualTimer_HasBeenPaused);
    }

    /// <summary>
    /// Creates, subscribes and starts a group timer whose Context is the GroupId; the group
    /// handlers resolve it against the active meeting.
    /// </summary>
    protected virtual CoConGroupTimer CreateGroupTimer(int groupId, AgendaGroupSpeechTimer settings)
    {
      CoConGroupTimer groupTimer = new CoConGroupTimer(true, groupId, SystemConfiguration.TimerEventIntervalSeconds)
      {
        SpeechTime = settings.SpeechTime,
        WarningTime = settings.WarningTime,
        CountDown = settings.CountDown,
        IsNegative = settings.CanGoNegative,
        IsEnable = true,
        SpeechTimeUsed = settings.SpeechTimeUsed,
        TotalSpeechTimeUsed = settings.TotalSpeechTimeUsed,
        IncludeChairmen = settings.IncludeChairman,
        CountForEverySpeaker = settings.CountForEverySpeaker
      };
      this.SubscribeGroupTimerEvent(groupTimer);
      groupTimer.Start();
      return groupTimer;
    }

    /// <summary>
    /// Typed as CoConTimer, so group timers can be passed through the base type.
    /// </summary>
    protected void SubscribeGroupTimerEvent(CoConTimer groupTimer)
    {
      if (groupTimer == null)
        return;
      groupTimer.HasBeenPaused += new CoConTimer.HasBeenPausedHandler(this.GroupTimer_HasBeenPaused);
      groupTimer.TimespanChanged += new CoConTimer.TimespanChangedHandler(this.GroupTimer_TimespanChanged);
    }

    protected void UnsubscribeGroupTimerEvent(CoConTimer groupTimer)
    {
      if (groupTimer == null)
        return;
      groupTimer.HasBeenPaused -= new CoConTimer.HasBeenPausedHandler(this.GroupTimer_HasBeenPaused);
      groupTimer.TimespanChanged -= new CoConTimer.TimespanChangedHandler(this.GroupTimer_TimespanChanged);
    }

    /// <summary>
    /// Handles each remaining-time change of a delegate timer: clients are told the remaining time,
    /// used time is saved, and then, while the timer runs past its warning time, overruns are
    /// handled and the seat LED blink is set from the user's settings. Below warning time any blink
    /// is cleared; a paused timer past warning keeps its blink as it is.
    /// </summary>
    protected void IndividualTimer_TimespanChanged(CoConTimer timer, TimeSpan timeLeft)
    {
      using (EfUnitOfWork uow = new EfUnitOfWork())
      {
        uow.SetLazyLoadingEnabled(true);
        MeetingUser meetingUser = (uow.Context).MeetingUserSet.SingleOrDefault<MeetingUser>(o => o.Id == (int) timer.Context);
        if (meetingUser?.Seat == null)
          return;
        // Clients are notified before the seat check, so a seat missing from login data still gets
        // the update.
        this.Dealer.NotifyToClients.SpeechTimeTimeRemainingEvent(SpeechTimeType.Individual, string.Format("{0}&delegateId={1}", meetingUser.Seat.Id, meetingUser.UserId), timer);
        MeetingSeat meetingSeat = this.Dealer.LoginData.FetchSeat(meetingUser.Seat.Id);
        if (meetingSeat == null)
          return;
        AgendaAdvancedSpeechTimerRepository repository = new AgendaAdvancedSpeechTimerRepository(uow);
        this.UpdateDelegateSpeechTimer(repository, timer, meetingUser);
        // Used time is committed before the setting is reread, so the reread and the
        // BuildDelegateSpeechTimer hook see the new values.
        uow.Commit();
        AgendaDelegateSpeechTimer delegateSpeechTimer = this.GetDelegateSpeechTimer(repository, meetingUser.Id);
        this.BuildDelegateSpeechTimer(delegateSpeechTimer, timer);
        if (!timer.IsPaused && this.IsWarningTimeExceed(timer))
        {
          // On overrun the timer is paused unless the user may exceed, the seat's unit gets a
          // DelegateTimerExceeded notice, and with auto switch-off the microphone is turned off
          // and no blink is set.
          if (timer.HasBeenExceeded)
          {
            if (!meetingUser.CanAdvancedTimerExceed(delegateSpeechTimer))
              timer.Pause();
            this.Dealer.NotifyToSystem.NotifyNotificationToCd(NotificationToCuType.DelegateTimerExceeded, null, new List<int>()
            {
              meetingSeat.MulticosUnitId
            }, false);
            if (meetingUser.CanAdvancedTimerAutoSwitchOff(delegateSpeechTimer))
            {
              this.Dealer.MicrophoneManager.SetSeatMicrophone(meetingSeat.Number, MicrophoneState.Off);
              return;
            }
          }
          // The blink is only changed when it differs from the wanted state, so repeated ticks do
          // not resend it.
          if (meetingUser.CanAdvancedTimerIndicateWarningOnMicrophone(delegateSpeechTimer))
          {
            if (!meetingSeat.IsMulticosUnitLedBlinking)
            {
              meetingSeat.SetMicrophoneBlinking(true);
              return;
            }
          }
          else if (meetingSeat.IsMulticosUnitLedBlinking)
          {
            meetingSeat.SetMicrophoneBlinking(false);
            return;
          }
        }
        else if (!this.IsWarningTimeExceed(timer) && meetingSeat.IsMulticosUnitLedBlinking)
          meetingSeat.SetMicrophoneBlinking(false);
      }
    }

    /// <summary>
    /// On each pause or resume the delegate's used time is saved and committed before the inherited
    /// NotifyIndividualTimer reports the new state.
    /// </summary>
    protected void IndividualTimer_HasBeenPaused(CoConTimer timer, bool paused)
    {
      using (EfUnitOfWork uow = new EfUnitOfWork())
      {
        uow.SetLazyLoadingEnabled(true);
        MeetingUser meetingUser = (uow.Context).MeetingUserSet.SingleOrDefault<MeetingUser>(o => o.Id == (int) timer.Context);
        if (meetingUser == null)
          return;
        AgendaAdvancedSpeechTimerRepository repository = new AgendaAdvancedSpeechTimerRepository(uow);
        this.UpdateDelegateSpeechTimer(repository, timer, meetingUser);
        uow.Commit();
        this.NotifyIndividualTimer(timer, meetingUser, paused);
      }
    }

    /// <summary>
    /// Handles each remaining-time change of a group timer: clients are told first, then the
    /// meeting group of the active meeting with this GroupId gets its used time saved. Only once
    /// the timer is exceeded is it paused (unless it may go negative), counted speakers of the
    /// group switched off when AutoSwitchOff is set, and the control units notified.
    /// </summary>
    protected void GroupTimer_TimespanChanged(CoConTimer timer, TimeSpan timeLeft)
    {
      using (EfUnitOfWork uow = new EfUnitOfWork())
      {
        uow.SetLazyLoadingEnabled(true);
        int groupId = (int) timer.Context;
        // as gives null when the timer is not a group timer.
        CoConGroupTimer coConGroupTimer = timer as CoConGroupTimer;
        this.Dealer.NotifyToClients.SpeechGroupTimeTimeRemainingEvent(groupId.ToString(), coConGroupTimer);
        MeetingGroup meetingGroup = (uow.Context).MeetingGroupSet.SingleOrDefault<MeetingGroup>(o => o.Meeting.Id == this.Dealer.Data.ActiveMeetingId && o.GroupId == groupId);
        if (meetingGroup == null)
          return;
        AgendaAdvancedSpeechTimerRepository repository = new AgendaAdvancedSpeechTimerRepository(uow);
        this.UpdateGroupSpeechTimer(repository , timer, meetingGroup.Id);
        uow.Commit();
        AgendaGroupSpeechTimer groupSpeechTimer = this.GetGroupSpeechTimer(repository, meetingGroup.Id);
        this.BuildGroupSpeechTimer(groupSpeechTimer, timer);
        if (!timer.HasBeenExceeded)
          return;
        if (!groupSpeechTimer.CanGoNegative)
          timer.Pause();
        if (groupSpeechTimer.AutoSwitchOff)
        {
          IEnumerable<Guid> speakerSeats = this.Dealer.MicrophoneManager.GetSpeakers().List.Select<KeyValuePair<Guid, SpeakerListItem>, Guid>(o => o.Value.Seat.Id);
          // Only group members whose seat is in the speaker list are collected; without
          // IncludeChairman ByPass seats are kept on.
          foreach (Guid guid in meetingGroup.MeetingUsers.Where<MeetingUser>(o => speakerSeats.Contains<Guid>(o.SeatId.GetValueOrDefault()) && o.MeetingGroups.Any<MeetingGroup>(mg => mg.Id == meetingGroup.Id)).Select<MeetingUser, Guid>(o => o.SeatId.GetValueOrDefault()).ToList<Guid>())
          {
            MeetingSeat meetingSeat = this.Dealer.LoginData.FetchSeat(guid);
            if (meetingSeat != null)
            {
              if (meetingSeat.SpeakPriority < (int)SeatUnitSpeakPriority.ByPass || groupSpeechTimer.IncludeChairman)
                this.Dealer.MicrophoneManager.SetSeatMicrophone(meetingSeat.Number, MicrophoneState.Off);
            }
          }
        }
        // The exceeded notice goes to every unit of every seated group member, not only to the
        // speakers.
        this.Dealer.NotifyToSystem.NotifyNotificationToCd(NotificationToCuType.GroupTimerExceeded, null, meetingGroup.MeetingUsers.Where<MeetingUser>(mu => mu.SeatId.HasValue).SelectMany<MeetingUser, Unit>(mu => mu.Seat.Units).Select<Unit, int>(u => u.SystemUnitId).ToList<int>(), false);
      }
    }

    /// <summary>
    /// Saves the group's used time on each pause or resume; when the meeting group is not found the
    /// method returns before notifying.
    /// </summary>
    protected override void GroupTimer_HasBeenPaused(CoConTimer timer, bool paused)
    {
      using (EfUnitOfWork uow = new EfUnitOfWork())
      {
        uow.SetLazyLoadingEnabled(true);
        MeetingGroup meetingGroup = (uow.Context).MeetingGroupSet.SingleOrDefault<MeetingGroup>(o => o.Meeting.Id == this.Dealer.Data.ActiveMeetingId && o.GroupId == (int) timer.Context);
        if (meetingGroup == null)
          return;
        this.UpdateGroupSpeechTimer(new AgendaAdvancedSpeechTimerRepository(uow), timer, meetingGroup.Id);
        uow.Commit();
      }
      this.NotifyGroupTimer(timer, paused);
    }

    public override int GetStrategyId()
    {
      return this.AgendaItemId;
    }

    public override bool IsSubAgendaItem()
    {
      return false;
    }

    /// <summary>
    /// Persists a delegate timer's used time and adds the growth since the last save to the user's
    /// running total. E.g. stored total 60 s and timer total 75 s add 15 s to the user and store 75
    /// s; a second call with 75 s adds nothing. A missing user total starts at zero. Nothing is
    /// saved until the caller commits.
    /// </summary>
    protected virtual void UpdateDelegateSpeechTimer(AgendaAdvancedSpeechTimerRepository repository, CoConTimer timer, MeetingUser meetingUser)
    {
      if (repository == null)
        repository = new AgendaAdvancedSpeechTimerRepository(new EfUnitOfWork());
      AgendaItem agendaItem = repository.Get(this.AgendaItemId);
      AgendaDelegateSpeechTimer speechTimerSetting = agendaItem?.DelegateSpeechTimers.SingleOrDefault<AgendaDelegateSpeechTimer>(o => o.MeetingUserId == meetingUser.Id);
      if (speechTimerSetting == null)
        return;
      if (!meetingUser.TotalSpeechTimeUsed.HasValue)
        meetingUser.TotalSpeechTimeUsed = new TimeSpan?(new TimeSpan(0L));
      meetingUser.TotalSpeechTimeUsed += timer.TotalSpeechTimeUsed - speechTimerSetting.TotalSpeechTimeUsed;
      speechTimerSetting.SpeechTimeUsed = timer.SpeechTimeUsed;
      speechTimerSetting.TotalSpeechTimeUsed = timer.TotalSpeechTimeUsed;
    }

    /// <summary>
    /// Same as the delegate version but only the setting's used and total time are stored; there is
    /// no per-group running total.
    /// </summary>
    protected virtual void UpdateGroupSpeechTimer(AgendaAdvancedSpeechTimerRepository repository, CoConTimer timer, int meetingGroupId)
    {
      if (repository == null)
        repository = new AgendaAdvancedSpeechTimerRepository(new EfUnitOfWork());
      AgendaItem agendaItem = repository.Get(this.AgendaItemId);
      AgendaGroupSpeechTimer speechTimerSetting = agendaItem?.GroupSpeechTimers.SingleOrDefault<AgendaGroupSpeechTimer>(o => o.MeetingGroupId == meetingGroupId);
      if (speechTimerSetting == null)
        return;
      speechTimerSetting.SpeechTimeUsed = timer.SpeechTimeUsed;
      speechTimerSetting.TotalSpeechTimeUsed = timer.TotalSpeechTimeUsed;
    }

    /// <summary>
    /// Passes a null repository so the other overload opens its own unit of work.
    /// </summary>
    private AgendaDelegateSpeechTimer GetDelegateSpeechTimer(int meetingUserId)
    {
      return this.GetDelegateSpeechTimer(null, meetingUserId);
    }

    /// <summary>
    /// With a null repository a short-lived unit of work is opened and the call repeats with it.
    /// More than one setting for the same user makes SingleOrDefault throw.
    /// </summary>
    protected virtual AgendaDelegateSpeechTimer GetDelegateSpeechTimer(AgendaAdvancedSpeechTimerRepository repository, int meetingUserId)
    {
      if (repository == null)
      {
        using (EfUnitOfWork uow = new EfUnitOfWork())
          return this.GetDelegateSpeechTimer(new AgendaAdvancedSpeechTimerRepository(uow), meetingUserId);
      }
      AgendaItem agendaItem = repository.Get(this.AgendaItemId);
      if (agendaItem == null)
        return null;
      return agendaItem.DelegateSpeechTimers.SingleOrDefault<AgendaDelegateSpeechTimer>(o => o.MeetingUserId == meetingUserId);
    }

    /// <summary>
    /// Empty hook run after each tick's save, for derived strategies to adjust the reread setting.
    /// </summary>
    protected virtual void BuildDelegateSpeechTimer(AgendaDelegateSpeechTimer delegateSpeechTimer, CoConTimer timer)
    {
    }

    private AgendaGroupSpeechTimer GetGroupSpeechTimer(int meetingGroupId)
    {
      return this.GetGroupSpeechTimer(null, meetingGroupId);
    }

    /// <summary>
    /// Group counterpart of GetDelegateSpeechTimer, matched by meeting group row id.
    /// </summary>
    protected virtual AgendaGroupSpeechTimer GetGroupSpeechTimer(AgendaAdvancedSpeechTimerRepository repository, int meetingGroupId)
    {
      if (repository == null)
      {
        using (EfUnitOfWork uow = new EfUnitOfWork())
          return this.GetGroupSpeechTimer(new AgendaAdvancedSpeechTimerRepository(uow), meetingGroupId);
      }
      AgendaItem agendaItem = repository.Get(this.AgendaItemId);
      if (agendaItem == null)
        return null;
      return agendaItem.GroupSpeechTimers.SingleOrDefault<AgendaGroupSpeechTimer>(o => o.MeetingGroupId == meetingGroupId);
    }

    /// <summary>
    /// Empty hook run after each group tick's save, for derived strategies.
    /// </summary>
    protected virtual void BuildGroupSpeechTimer(AgendaGroupSpeechTimer groupSpeechTimer, CoConTimer timer)
    {
    }

    /// <summary>
    /// The collection comes from an agenda item whose unit of work is disposed on return.
    /// </summary>
    public override ICollection<AgendaDelegateSpeechTimer> GetDelegateSpeechTimerSettings()
    {
      using (EfUnitOfWork uow = new EfUnitOfWork())
        return (new AgendaAdvancedSpeechTimerRepository(uow)).Get(this.AgendaItemId).DelegateSpeechTimers;
    }

    public override ICollection<AgendaGroupSpeechTimer> GetGroupSpeechTimerSettings()
    {
      using (EfUnitOfWork uow = new EfUnitOfWork())
        return (new AgendaAdvancedSpeechTimerRepository(uow)).Get(this.AgendaItemId).GroupSpeechTimers;
    }
  }
}
