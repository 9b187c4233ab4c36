/*
 * Keeps the live speech timers of the active meeting behind two strategies. A meeting strategy is
 * created when the meeting is prepared and closed when it ends, and an optional agenda strategy
 * serves the active agenda item. While an agenda strategy exists, it takes over timer lookups,
 * added meeting users and microphone changes; otherwise the meeting strategy serves them.
 * AgendaItemChanged picks the agenda strategy from the meeting's instant setting, the item's own
 * template or an ancestor's template. Each switch prepares the new strategy, pauses the meeting
 * strategy and then resumes the new one.
 */
using System.Collections.Concurrent;
using SolnoRia.DataAccess;
using SolnoRia.DataAccess.Repository.Meetings;
using SolnoRia.Processor.Caliburn.Micro;
using SolnoRia.Processor.InternalEventShared;
using SolnoRia.Processor.InternalEventShared.MeetingEvents;
using ServerShared;
using System;
using System.Linq;
using SolnoRia.DataAccess.Infrastructure;
using Quartz.Util;

namespace SolnoRia.Processor.Meetings.Timers.Cache
{
    public class TimerCacheAdapter
        : global::Caliburn.Micro.IHandle<MeetingGroupAdded>,
          global::Caliburn.Micro.IHandle<DelegateMicrophoneStateChanged>,
          global::Caliburn.Micro.IHandle<MeetingUserUnjoined>,
          global::Caliburn.Micro.IHandle<MeetingUserSpeechTimeSettingChanged>,
          global::Caliburn.Micro.IHandle<MeetingGroupSpeechTimeSettingChanged>,
          global::Caliburn.Micro.IHandle<MeetingUserAdvancedTimersChanged>,
          global::Caliburn.Micro.IHandle<MeetingGroupAdvancedTimersChanged>,
          global::Caliburn.Micro.IHandle<MeetingInstantAdvancedSpeechTimerChanged>,
          global::Caliburn.Micro.IHandle<MeetingUserLogIn>
    {
        private readonly DataDealer _dealer;

        /// <summary>
        /// Set only in MeetingStateChanged: created on Prepared, closed and cleared on Ended.
        /// </summary>
        public ITimerStrategy MeetingStrategy { get; set; }

        /// <summary>
        /// Non-null only while the active item runs an instant, own or inherited timer
        /// configuration.
        /// </summary>
        public ITimerStrategy AgendaStrategy { get; set; }

        /// <summary>
        /// 是否使用上级议程项的先进定时器（子议程项）
        /// </summary>
        public bool UseParentAdvancedTimer
        {
            // Falls back to MeetingStrategy when there is no agenda strategy, so at least one of
            // the two must be set before this is read.
            get => AgendaStrategy?.IsSubAgendaItem() ?? MeetingStrategy.IsSubAgendaItem();
        }

        /// <summary>
        /// 是否使用meeting定时器（普通议程项，上级没有定时器设置）
        /// </summary>
        public bool UseMeetingTimer
        {
            get => MeetingStrategy != null && AgendaStrategy == null;
        }

        
        public TimerCacheAdapter(DataDealer dealer)
        {
            this._dealer = dealer;
            EventAggregatorUtility.GetInstance().Subscribe(this);
        }

        public int GetMeetingId()
        {
            // Zero stands for no strategy, so callers can test the id against zero.
            return MeetingStrategy?.GetStrategyId() ?? 0;
        }

        public int GetAgendaItemId()
        {
            return AgendaStrategy?.GetStrategyId() ?? 0;
        }

        public ConcurrentDictionary<int, CoConTimer> GetDelegateTimers()
        {
            if (AgendaStrategy != null)
            {
                return AgendaStrategy.GetDelegateTimers();
            }

            // With neither strategy set, each call returns a fresh empty dictionary, so entries
            // added to it are not kept anywhere.
            return MeetingStrategy != null ? MeetingStrategy.GetDelegateTimers() : new ConcurrentDictionary<int, CoConTimer>();
        }

        public ConcurrentDictionary<int, CoConGroupTimer> GetGroupTimers()
        {
            if (AgendaStrategy != null)
            {
                return AgendaStrategy.GetGroupTimers();
            }

            return MeetingStrategy != null ? MeetingStrategy.GetGroupTimers() : new ConcurrentDictionary<int, CoConGroupTimer>();
        }


        /// <summary>
        /// Prepared builds a new meeting strategy for the active meeting and Running resumes it.
        /// Ended closes the agenda strategy before the meeting one and clears both; other states
        /// change nothing.
        /// </summary>
        public void MeetingStateChanged(MeetingStateChanged message)
        {
            if (message.MeetingState == MeetingStatus.Prepared)
            {
                MeetingStrategy = new MeetingStrategy(_dealer, _dealer.Data.ActiveMeetingId);
                MeetingStrategy.Prepare();
            }
            else if (message.MeetingState == MeetingStatus.Running)
            {
                MeetingStrategy?.Resume();
            }
            else if (message.MeetingState == MeetingStatus.Ended)
            {
                AgendaStrategy?.Close();
                AgendaStrategy = null;
                MeetingStrategy?.Close();
                MeetingStrategy = null;
            }
        }

        public void Handle(MeetingInstantAdvancedSpeechTimerChanged message)
        {
            using (var uow = new EfUnitOfWork())
            {
                uow.Context.ContextOptions.LazyLoadingEnabled = true;

                // Finds the meeting's single active agenda item, comparing the state
                // case-insensitively. More than one active item makes SingleOrDefault throw, and a
                // missing meeting or no active item ends the handler.
                var meeting = uow.Context.MeetingSet.SingleOrDefault(m => m.Id == message.MeetingId);
                var activeAgenda = meeting?.Agenda.AgendaItems.SingleOrDefault(o =>
                    o.State.Equals("active", StringComparison.CurrentCultureIgnoreCase));

                if (activeAgenda == null)
                {
                    return;
                }
                // Rerunning the agenda item switch lets the instant setting just changed on the
                // meeting take effect.
                AgendaItemChanged(activeAgenda);
            }
        }

        /// <summary>
        /// Picks the agenda strategy in this order: instant timer on the meeting, then the item's
        /// own template, then an inherited ancestor template, else none. For example, an item
        /// without a template, with UseParentAdvancedSpeechTimer set, under a parent that has one,
        /// gets a SubAgendaStrategy on the parent's id.
        /// </summary>
        public void AgendaItemChanged(AgendaItem activeItem)
        {
            if (activeItem != null)
            {
                using (var uow = new EfUnitOfWork())
                {
                    uow.Context.ContextOptions.LazyLoadingEnabled = true;
                    var meeting = uow.Context.MeetingSet.SingleOrDefault(m => m.Id == _dealer.Data.ActiveMeetingId);
                    if (meeting == null)
                    {
                        // 不应该出现的情况
                        return;
                    }

                    #region 瞬间启用

                    // An instant strategy that is already running is only retargeted at the new
                    // item id, so its timers carry on without a rebuild.
                    if ((meeting.UseInstantAdvancedSpeechTimer ?? false) && AgendaStrategy != null && AgendaStrategy.IsInstantStrategy)
                    {
                        // 已有瞬间子议程项定时器，切换id。
                        AgendaStrategy.ChangeAgendaItemId(activeItem.Id);
                        return;
                    }

                    // The old strategy is paused and closed before any replacement. Every branch
                    // below assigns AgendaStrategy, so the closed instance is never left in place.
                    AgendaStrategy?.Pause();
                    AgendaStrategy?.Close();

                    if ((meeting.UseInstantAdvancedSpeechTimer ?? false))
                    {
                        AgendaStrategy = new InstantAgendaStrategy(_dealer, meetingId: meeting.Id, agendaItemId: activeItem.Id);
                        AgendaStrategy.Prepare();
                        // MeetingStrategy is used here without a null check, so this switch needs
                        // the meeting to be prepared first. Pausing it before resuming the new
                        // strategy leaves the meeting timers stopped while agenda timers run.
                        MeetingStrategy.Pause();
                        AgendaStrategy.Resume();
                        return;
                    }

                    #endregion

                    #region 使用议程自身先进定时器

                    // The item's own template flag is checked again on the repository row. If the
                    // row is missing or has no template, meeting timers resume instead.
                    if (activeItem.HasAdvancedTimerTemplate)
                    {
                        var repository = new AgendaAdvancedSpeechTimerRepository(uow); // 强制重新获取，保证数据为没有缓存的，已切换项目时初始化的
                        var itemSpeechTimer = repository.Get(activeItem.Id);
                        if (itemSpeechTimer != null && itemSpeechTimer.HasAdvancedTimerTemplate)
                        {
                            AgendaStrategy = new AgendaStrategy(_dealer, activeItem.Id);
                            AgendaStrategy.Prepare();
                            MeetingStrategy.Pause();
                            AgendaStrategy.Resume();
                        }
                        else
                        {
                            AgendaStrategy = null;
                            MeetingStrategy?.Resume();
                        }
                    }

                    #endregion

                    #region 使用子议程配置先进计时器

                    else if (activeItem.UseParentAdvancedSpeechTimer ?? false)
                    {
                        // Without a parent id there is nothing to inherit, so the agenda strategy
                        // is cleared.
                        if (activeItem.ParentId != null)
                        {
                            // Resolves the nearest ancestor that does not itself inherit; the item
                            // comes back unchanged if its parent row cannot be found.
                            var parentItem = FindParentAdvancedSpeechTimerConfiguration(activeItem);
                            var repository = new AgendaAdvancedSpeechTimerRepository(uow); // 父项可能会复用，强制重新获取，保证数据为没有缓存的，已切换项目时初始化的
                            var itemSpeechTimer = repository.Get(parentItem.Id);
                            // 有可能是多层嵌套，检查parentItem的时候也检查不到父项目有自己的配置
                            if (itemSpeechTimer == null)
                            {
                                // With no timer row for the resolved ancestor, this returns early.
                                // The old strategy has already been closed, so the reference is
                                // cleared and the meeting timers resume.
                                AgendaStrategy = null;
                                MeetingStrategy?.Resume();
                                return;
                            }
                            if (itemSpeechTimer.HasAdvancedTimerTemplate)
                            {
                                // When the parent has a template but no timer rows yet, the rows
                                // are created for the active meeting and committed before the sub
                                // strategy is prepared.
                                if (!itemSpeechTimer.HasSpeechTimers)
                                {
                                    repository.Create(_dealer.Data.ActiveMeetingId, parentItem.Id);
                                    uow.Commit();
                                }

                                // The sub strategy keeps the active item's id but reads the
                                // parent's timer configuration.
                                AgendaStrategy = new SubAgendaStrategy(activeItem.Id, _dealer, parentItem.Id);
                                AgendaStrategy.Prepare();
                                MeetingStrategy.Pause();
                                AgendaStrategy.Resume();
                            }
                            else
                            {
                                AgendaStrategy = null;
                                MeetingStrategy?.Resume();
                            }
                        }
                        else
                        {
                            AgendaStrategy = null;
                        }
                    }

                    #endregion

                    #region 无自身或继承，使用会议的

                    else
                    {
                        // 没有需要启动的定时器配置，关闭当前项议程的定时器
                        AgendaStrategy = null;
                        MeetingStrategy?.Resume();
                    }
                    #endregion
                }
            }
            else
            {
                if (AgendaStrategy != null)
                {
                    AgendaStrategy.Pause();
                    AgendaStrategy.Close();
                    AgendaStrategy = null;
                    MeetingStrategy?.Resume();
                }
            }
        }


        /// <summary>
        /// Walks up ParentId one level per call, each call in its own unit of work. Example: C
        /// inherits from B, B inherits from A, and A does not inherit, so the call on C returns A.
        /// If B's row is missing, C itself is returned.
        /// </summary>
        private AgendaItem FindParentAdvancedSpeechTimerConfiguration(AgendaItem item)
        {
            using (var uow = new EfUnitOfWork())
            {
                var parentItem = uow.Context.AgendaItemSet.SingleOrDefault(a => a.Id == item.ParentId);
                if (parentItem == null)
                {
                    return item;
                }
                return (parentItem.UseParentAdvancedSpeechTimer ?? false) ? FindParentAdvancedSpeechTimerConfiguration(parentItem) : parentItem;
            }
        }

        private void AddMeetingUser(MeetingUser meetingUser)
        {
            // A user is added to only one strategy: the agenda strategy when there is one,
            // otherwise the meeting strategy.
            if (AgendaStrategy != null)
            {
                AgendaStrategy.AddMeetingUser(meetingUser);
            }
            else
            {
                MeetingStrategy?.AddMeetingUser(meetingUser);
            }
        }

        private void AddMeetingGroup(MeetingGroup meetingGroup)
        {
            // Groups only go to the meeting strategy, even while an agenda strategy is active.
            MeetingStrategy?.AddMeetingGroup(meetingGroup);
        }

        public void RemoveMeetingUser(int meetingUserId)
        {
            using (var uow = new EfUnitOfWork())
            {
                uow.Context.ContextOptions.LazyLoadingEnabled = true;
                var meetingUser = uow.Context.MeetingUserSet.SingleOrDefault(o => o.Id == meetingUserId);
                if (meetingUser == null)
                {
                    // 不应该出现的情况
                    return;
                }

                // Unlike adding, removal is sent to both strategies, whichever one the user was
                // added to. An unknown id returns with no change.
                AgendaStrategy?.RemoveMeetingUser(meetingUser);
                MeetingStrategy?.RemoveMeetingUser(meetingUser);
            }
        }

        public void Handle(MeetingGroupAdded message)
        {
            AddMeetingGroup(message.MeetingGroup);
        }

        public void Handle(MeetingUserJoined message)
        {
            // The seat's own timer is paused before the user is added, and a seat with no entry is
            // skipped.
            _dealer.TimerManager.TimersForSeats.TryGetAndReturn(message.SeatId)?.Pause();
            AddMeetingUser(message.MeetingUser);
        }
        
        public void Handle(MeetingUserLogIn message)
        {
            _dealer.TimerManager.TimersForSeats.TryGetAndReturn(message.Seat.Id)?.Pause();
            // Login is handled like a join, with the seat id and the meeting user currently on the
            // seat taken from the seat.
            AddMeetingUser(message.Seat.OnSeatMeetingUser);
        }

        public void Handle(DelegateMicrophoneStateChanged message)
        {
            // Microphone changes are ignored unless the meeting is running. Otherwise they go to
            // the agenda strategy first, the same way user additions do.
            if (!_dealer.Data.IsMeetingRunning)
            {
                return;
            }
            if (AgendaStrategy != null)
            {
                AgendaStrategy.ChangeMicrophoneState(message);
            }
            else
            {
                MeetingStrategy?.ChangeMicrophoneState(message);
            }
        }

        public void Handle(MeetingUserUnjoined message)
        {
            RemoveMeetingUser(message.MeetingUser.Id);
        }

        public void Handle(MeetingUserSpeechTimeSettingChanged message)
        {
            // Plain speech time changes only touch the meeting strategy; the single id is wrapped
            // in an array to fit the batch update.
            MeetingStrategy?.UpdateMeetingUserTimers(new[] { message.MeetingUserId });
        }

        public void Handle(MeetingGroupSpeechTimeSettingChanged message)
        {
            MeetingStrategy?.UpdateMeetingGroupTimers(new[] { message.MeetingGroupId });
        }

        public void Handle(MeetingUserAdvancedTimersChanged message)
        {
            // Advanced timer changes only touch the agenda strategy and are dropped when none is
            // active.
            AgendaStrategy?.UpdateMeetingUserTimers(message.Ids);
        }

        public void Handle(MeetingGroupAdvancedTimersChanged message)
        {
            AgendaStrategy?.UpdateMeetingGroupTimers(message.Ids);
        }
    }
}
