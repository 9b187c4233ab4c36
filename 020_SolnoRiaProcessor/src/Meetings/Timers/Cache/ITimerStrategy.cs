/*
 * A contract for a timer strategy that exposes delegate timers and group timers as concurrent
 * dictionaries keyed by int. It has lifecycle calls (Prepare, Close, Pause, Resume), updates keyed
 * by meeting users, groups, id lists and microphone messages, and accessors for the agenda
 * speech-timer settings and the strategy id.
 */
using SolnoRia.DataAccess;
using SolnoRia.Processor.InternalEventShared.MeetingEvents;
using ServerShared;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace SolnoRia.Processor.Meetings.Timers.Cache
{
    public interface ITimerStrategy
    {
        bool IsInstantStrategy { get; }

        /// <summary>
        /// Returns the dictionaries themselves, typed as ConcurrentDictionary, so callers can read
        /// them while other threads add or remove entries.
        /// </summary>
        ConcurrentDictionary<int, CoConTimer> GetDelegateTimers();
        ConcurrentDictionary<int, CoConGroupTimer> GetGroupTimers();

        void Prepare();
        void Close();

        void Pause();
        void Resume();

        void AddMeetingGroup(MeetingGroup meetingGroup);
        void AddMeetingUser(MeetingUser meetingUser);
        void ChangeMicrophoneState(DelegateMicrophoneStateChanged message);
        void RemoveMeetingUser(MeetingUser meetingUser);
        /// <summary>
        /// Takes ids in the same ICollection&lt;int&gt; form that
        /// MeetingUserAdvancedTimersChanged.Ids uses.
        /// </summary>
        void UpdateMeetingUserTimers(ICollection<int> meetingUserIds);
        /// <summary>
        /// Takes ids in the same ICollection&lt;int&gt; form that
        /// MeetingGroupAdvancedTimersChanged.Ids uses.
        /// </summary>
        void UpdateMeetingGroupTimers(ICollection<int> meetingGroupIds);
        int GetStrategyId();
        bool IsSubAgendaItem();
        ICollection<AgendaDelegateSpeechTimer> GetDelegateSpeechTimerSettings();
        ICollection<AgendaGroupSpeechTimer> GetGroupSpeechTimerSettings();
        void ChangeAgendaItemId(int activeAgendaItemId);
    }
}
