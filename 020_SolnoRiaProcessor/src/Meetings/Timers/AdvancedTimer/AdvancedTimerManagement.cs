/*
 * Turns meeting and agenda events into stored advanced speech timer rows for the active meeting.
 * The instance subscribes itself to the shared event aggregator when built, and every handler
 * returns at once when the license does not cover advanced timers. Activating an agenda item
 * creates or clears that item's timer rows. Joined or added delegates get a delegate timer row
 * only while an agenda timer is running, keyed by the agenda item id held by the timer manager's
 * cache factory. Joins and agenda item changes are passed on to that cache factory.
 */
using SolnoRia.DataAccess;
using SolnoRia.DataAccess.Infrastructure;
using SolnoRia.DataAccess.Repository.Meetings;
using SolnoRia.Processor.Caliburn.Micro;
using SolnoRia.Processor.InternalEventShared;
using SolnoRia.Processor.InternalEventShared.MeetingEvents;
using NLog;
using System;

namespace SolnoRia.Processor.Meetings.Timers.AdvancedTimer
{
    public class AdvancedTimerManagement : global::Caliburn.Micro.IHandle<AgendaItemActivated>,
                                           global::Caliburn.Micro.IHandle<MeetingUserJoined>,
                                           global::Caliburn.Micro.IHandle<AgendaItemChanged>,
                                           global::Caliburn.Micro.IHandle<MeetingDelegatesAdded>,
                                           global::Caliburn.Micro.IHandle<MeetingDelegateAdded>
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        private readonly DataDealer _dealer;

        /// <summary>
        /// True when the cache factory reports a nonzero agenda item id; zero stands for no agenda
        /// item timer.
        /// </summary>
        private bool IsAdvancedTimerRunning
        {
            get
            {
                return _dealer.TimerManager.CacheFactory.GetAgendaItemId() != 0;
            }
        }

        public AdvancedTimerManagement(DataDealer dealer)
        {
            _dealer = dealer;
            // Subscribing here means events start arriving as soon as the object is constructed.
            EventAggregatorUtility.GetInstance().Subscribe(this);
        }

        public void Handle(AgendaItemActivated message)
        {
            if (!_dealer.License.IsAdvancedTmerLicensed)
            {
                return;
            }
            try
            {
                if (message.Data != null)
                {
                    using (var uow = new EfUnitOfWork())
                    {
                        // Lazy loading lets the repository follow navigation properties of loaded
                        // rows without explicit includes.
                        uow.Context.ContextOptions.LazyLoadingEnabled = true;

                        var respository = new AgendaAdvancedSpeechTimerRepository(uow);
                        var itemSpeechTimer = respository.Get(message.Data.Id);
                        // An item with a template gets timer rows created for the active meeting.
                        // An item without one but with leftover timers has them cleared, and an
                        // item with neither is left untouched.
                        if (itemSpeechTimer.HasAdvancedTimerTemplate)
                        {
                            respository.Create(_dealer.Data.ActiveMeetingId, message.Data.Id);
                            uow.Commit();
                        }
                        else if (itemSpeechTimer.HasSpeechTimers)
                        {
                            respository.ClearTimers(itemSpeechTimer.Id);
                            uow.Commit();
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Errors are logged and swallowed, so a failing handler does not throw back to the
                // event publisher.
                Logger.Error(e);
            }
        }

        public void Handle(MeetingUserJoined message)
        {
            if (!_dealer.License.IsAdvancedTmerLicensed)
            {
                return;
            }
            try
            {
                // Only forwards the join to the cache factory, inside the same license gate and
                // error logging.
                _dealer.TimerManager.CacheFactory.Handle(message);
            }
            catch (Exception e)
            {
                Logger.Error(e);
            }
        }

        public void Handle(MeetingDelegateAdded message)
        {
            if (!_dealer.License.IsAdvancedTmerLicensed)
            {
                return;
            }
            try
            {
                HandleMeetingUserJoinedMeeting(message.MeetingDelegate);
            }
            catch (Exception e)
            {
                Logger.Error(e);
            }
        }

        public void Handle(MeetingDelegatesAdded message)
        {
            if (!_dealer.License.IsAdvancedTmerLicensed)
            {
                return;
            }
            try
            {
                // The whole loop sits inside one try, so an exception for one delegate skips all
                // the delegates after it.
                foreach (var item in message.MeetingDelegates)
                {
                    HandleMeetingUserJoinedMeeting(item);
                }
            }
            catch (Exception e)
            {
                Logger.Error(e);
            }
        }

        /// <summary>
        /// 用户登陆时，先生成后端 会议用户的 定时器值
        /// </summary>
        public void HandleMeetingUserJoinedMeeting(MeetingUser meetingUser)
        {
            if (!_dealer.License.IsAdvancedTmerLicensed)
            {
                return;
            }
            // 仅进行中才由此生成会议用户的定时器，其他的均等待更新定时器时由cache引擎生成
            if (!IsAdvancedTimerRunning)
            {
                return;
            }
            using (var uow = new EfUnitOfWork())
            {
                uow.Context.ContextOptions.LazyLoadingEnabled = true;

                // 强制重新获取刷新
                var respository = new AgendaAdvancedSpeechTimerRepository(uow);
                // The row is keyed by the active meeting, the agenda item currently held by the
                // cache factory and the MeetingUser Id. There is no try here, so errors reach the
                // caller; for the two Added handlers, that is their catch.
                respository.CreateDelegateSpeechTimer(_dealer.Data.ActiveMeetingId, _dealer.TimerManager.CacheFactory.GetAgendaItemId(), meetingUser.Id);
                uow.Commit();
            }
        }

        /// <summary>
        /// 切换了议程项目，可能要生成不生成会议用户的定时器，也可能需要替换新的定时器值
        /// </summary>
        public void Handle(AgendaItemChanged message)
        {
            if (!_dealer.License.IsAdvancedTmerLicensed)
            {
                return;
            }
            // The agenda item switch itself, including choosing and starting timers, is left to
            // the cache factory.
            _dealer.TimerManager.CacheFactory.AgendaItemChanged(message.ActiveItem);
        }
    }
}
