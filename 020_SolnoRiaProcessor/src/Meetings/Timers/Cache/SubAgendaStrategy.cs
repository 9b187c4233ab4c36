/*
 * Timer strategy for a sub agenda item that runs on its parent item's advanced timer
 * configuration. The base strategy is built with the parent item id, and the sub item id is stored
 * next to it. Wherever settings are read, a timer is created or settings are built from a live
 * timer, negative counting is switched on and warning time is set to zero, for both delegate and
 * group timers. It reports itself as a sub agenda item so callers can tell it apart.
 */
using SolnoRia.DataAccess;
using SolnoRia.DataAccess.Repository.Meetings;
using ServerShared;
using ServerShared.Configuration;
using System;

namespace SolnoRia.Processor.Meetings.Timers.Cache
{
    public class SubAgendaStrategy : AgendaStrategy
    {
        private readonly int _subAgendaItemId;

        public SubAgendaStrategy(int subItemId, DataDealer dealer, int parentItemId) : base(dealer, parentItemId)
        {
            _subAgendaItemId = subItemId;
        }

        /// <summary>
        /// The timer starts right after its events are subscribed, so handlers are attached before
        /// it begins running; any warning time in the settings is ignored.
        /// </summary>
        protected override CoConTimer CreateDelegateTimer(int meetingUserId, AgendaDelegateSpeechTimer settings)
        {
            var timer = new CoConTimer(false, meetingUserId, SystemConfiguration.TimerEventIntervalSeconds)
            {
                SpeechTime = settings.SpeechTime,
                WarningTime = TimeSpan.Zero,
                CountDown = settings.CountDown,
                IsNegative = true,
                IsEnable = true,
                SpeechTimeUsed = settings.SpeechTimeUsed,
                TotalSpeechTimeUsed = settings.TotalSpeechTimeUsed
            };
            SubscribeDelegateTimerEvent(timer);
            timer.Start();

            return timer;
        }

        /// <summary>
        /// Group timers also copy from the settings whether chairmen count and whether time is
        /// counted for every speaker.
        /// </summary>
        protected override CoConGroupTimer CreateGroupTimer(int groupId, AgendaGroupSpeechTimer settings)
        {
            var timer = new CoConGroupTimer(false, groupId, SystemConfiguration.TimerEventIntervalSeconds)
            {
                SpeechTime = settings.SpeechTime,
                WarningTime = TimeSpan.Zero,
                CountDown = settings.CountDown,
                IsNegative = true,
                IsEnable = true,
                SpeechTimeUsed = settings.SpeechTimeUsed,
                TotalSpeechTimeUsed = settings.TotalSpeechTimeUsed,
                IncludeChairmen = settings.IncludeChairman,
                CountForEverySpeaker = settings.CountForEverySpeaker
            };
            SubscribeGroupTimerEvent(timer);
            timer.Start();

            return timer;
        }

        public override bool IsSubAgendaItem()
        {
            return true;
        }

        protected override AgendaDelegateSpeechTimer GetDelegateSpeechTimer(AgendaAdvancedSpeechTimerRepository repository, int meetingUserId)
        {
            // Null settings from the base pass through unchanged. For non-null settings, a stored
            // 60 second warning becomes zero and negative counting is turned on, whatever the
            // parent configured.
            var settings = base.GetDelegateSpeechTimer(repository, meetingUserId);
            if (settings != null)
            {
                settings.CanGoNegative = true;
                settings.WarningTime = TimeSpan.Zero;
            }
            return settings;
        }

        protected override AgendaGroupSpeechTimer GetGroupSpeechTimer(AgendaAdvancedSpeechTimerRepository repository, int meetingGroupId)
        {
            var settings = base.GetGroupSpeechTimer(repository, meetingGroupId);
            if (settings != null)
            {
                settings.CanGoNegative = true;
                settings.WarningTime = TimeSpan.Zero;
            }
            return settings;
        }

        protected override void BuildDelegateSpeechTimer(AgendaDelegateSpeechTimer delegateSpeechTimer, CoConTimer timer)
        {
            // The chained assignments write the same values to the live timer and to the settings
            // built from it, keeping the two in step.
            delegateSpeechTimer.CanGoNegative = timer.IsNegative = true;
            delegateSpeechTimer.WarningTime = timer.WarningTime = TimeSpan.Zero;
        }

        protected override void BuildGroupSpeechTimer(AgendaGroupSpeechTimer groupSpeechTimer, CoConTimer timer)
        {
            groupSpeechTimer.CanGoNegative = timer.IsNegative = true;
            groupSpeechTimer.WarningTime = timer.WarningTime = TimeSpan.Zero;
        }
    }
}
