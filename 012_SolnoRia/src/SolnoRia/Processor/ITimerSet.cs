/*
 * Declares the timer calls that reach the processor. They cover advanced speech timer templates
 * and their per-agenda delegate and group timers, and speech time settings at meeting, group,
 * seat, individual and agenda item level. They also cover the meeting, agenda and voting timers.
 * Each settings getter here takes a meeting ID, while templates are addressed by Guid and listed
 * or defaulted per room ID. Each ...ForApi method returns the resulting SpeechTimeSettings instead
 * of void.
 */
using ServerShared;
using SolnoRia.DataAccess;
using System.Collections.Generic;
using System;

namespace SolnoRia.Processor
{
    /// <summary>
    /// Client routers to processor: EventsFromClientRouter (020) implements it; EventsFromClientPlugin (041) and the client plug-ins call it.
    /// </summary>
    public interface ITimerSet
    {
        bool AddAdvancedSpeechTimerTemplate(AdvancedSpeechTimerTemplate template);
        /// <summary>
        /// Unlike the edit check, this takes no template ID, so the signature ties its answer to no
        /// single template.
        /// </summary>
        bool CanDeleteAdvancedSpeechTimerTemplate();
        bool CanEditAdvancedSpeechTimerTemplate(Guid id);
        /// <summary>
        /// The rename check works by room ID and name, while RenameAdvancedSpeechTimerTemplate
        /// itself takes the template Guid and the new name.
        /// </summary>
        bool CanRenameAdvancedSpeechTimerTemplate(int roomId, string name);
        bool DeleteAdvancedSpeechTimerTemplate(Guid id);
        CoConTimer GetActiveAgendaTimer();
        AdvancedSpeechTimerTemplate GetAdvancedSpeechTimerTemplate(Guid id);
        ICollection<AdvancedSpeechTimerTemplate> GetAdvancedSpeechTimerTemplates(int roomId);
        AgendaItemSpeechTimeSettings GetAgendaItemSpeechTimeSettings(int meetingId);
        AgendaItem GetAgendaSpeechTimers(int id);
        ICollection<AgendaDelegateSpeechTimer> GetDelegateAdvancedSpeechTimers(int agendaId);
        CoConTimer GetDelegateTimer(int meetingUserId);
        /// <summary>
        /// The plural getters return dictionaries keyed by int; the single getters take a meeting
        /// user ID or a meeting group ID.
        /// </summary>
        Dictionary<int, CoConTimer> GetDelegatesTimer();
        ICollection<AgendaGroupSpeechTimer> GetGroupAdvancedSpeechTimers(int agendaId);
        GroupSpeechTimeSettings GetGroupSpeechTimeSettings(int meetingId);
        CoConGroupTimer GetGroupTimer(int meetingGroupId);
        Dictionary<int, CoConGroupTimer> GetGroupsTimer();
        IndividualSpeechTimeSettings GetIndividualSpeechTimeSettings(int meetingId);
        GroupSpeechTimeSettings GetMeetingGroupSpeechTimeSettings(int meetingId, int groupId);
        SeatSpeechTimeSettings GetMeetingSeatSpeechTimeSettings(int meetingId, int seatNumber);
        MeetingSpeechTimeSettings GetMeetingSpeechTimeSettings(int meetingId);
        CoConTimer GetMeetingTimer();
        IndividualSpeechTimeSettings GetMeetingUserSpeechTimeSettings(int meetingId, int userId);
        Dictionary<int, CoConTimer> GetSeatsTimer();
        CoConTimer GetVotingTimer();
        void HoldOnVotingTimer();
        void NotifyTimersToCu();
        bool RenameAdvancedSpeechTimerTemplate(Guid id, string name);
        void ResetVotingTimer();
        void ResumeVotingTimer();
        bool SetDefaultAdvancedSpeechTimerTemplate(int roomId, Guid id);
        /// <summary>
        /// Instant mode is set at two levels: here for a room and meeting, and through
        /// SetInstantAdvancedSpeechTimerTemplate for one template in a room.
        /// </summary>
        bool SetInstantAdvancedSpeechTimer(int roomId, int meetingId, bool isInstant);
        bool SetInstantAdvancedSpeechTimerTemplate(int roomId, Guid id, bool isInstant);
        void SetMeetingGroupTimerOnMeeting(int meetingId, GroupSpeechTimeSettings timerSetting);
        void SetMeetingUserTimerOnMeeting(int meetingId, IndividualSpeechTimeSettings timerSetting);
        bool UpdateAdvancedDelegateSpeechTimers(ICollection<AgendaDelegateSpeechTimer> timers);
        bool UpdateAdvancedGroupSpeechTimers(ICollection<AgendaGroupSpeechTimer> timers);
        bool UpdateAdvancedSpeechTimerTemplate(AdvancedSpeechTimerTemplate template);
        void UpdateAgendaItemSpeechTimerOfMeeting(int meetingId, AgendaItemSpeechTimeSettings speechTimeSettings);
        void UpdateAgendaItemTimer(int agendaItemId, int settingId, SpeechTimeSettings settings);
        /// <summary>
        /// Flags are nullable bools and durations are strings rather than TimeSpan values;
        /// UpdateVotingTimer below has the same shape.
        /// </summary>
        void UpdateAgendaTimer(bool? isEnabled, string durationTimeSpan, string waringTimeSpan, bool? isCountDown, bool? canExceed);
        SpeechTimeSettings UpdateDelegateSpeechTimersForApi(int meetingUserId, SpeechTimeSettings settings);
        void UpdateGroupSpeechTimerOfMeeting(int meetingId, GroupSpeechTimeSettings speechTimeSettings);
        SpeechTimeSettings UpdateGroupSpeechTimersForApi(int groupId, GroupSpeechTimeSettings settings);
        void UpdateIndividualSpeechTimerOfMeeting(int meetingId, IndividualSpeechTimeSettings speechTimeSettings);
        void UpdateMeetingSpeechTimer(int meetingId, MeetingSpeechTimeSettings speechTimeSettings);
        /// <summary>
        /// The overall ...ForApi updates take only settings, without the meeting user ID or group
        /// ID that the per-delegate and per-group versions need.
        /// </summary>
        SpeechTimeSettings UpdateOverallDelegateSpeechTimersForApi(SpeechTimeSettings settings);
        SpeechTimeSettings UpdateOverallGroupSpeechTimersForApi(GroupSpeechTimeSettings settings);
        SpeechTimeSettings UpdateOverallSeatSpeechTimersForApi(SpeechTimeSettings settings);
        /// <summary>
        /// Seats are addressed by Guid here, whereas the specific delegate and meeting group
        /// updates use int IDs.
        /// </summary>
        void UpdateSeatSpeechTimeSettings(List<Guid> seatIds, SeatSpeechTimeSettings speechTimeSettings);
        void UpdateSpecificDelegateSpeechTime(List<int> meetingUserIds, IndividualSpeechTimeSettings speechTimeSettings);
        void UpdateSpecificMeetingGroupSpeechTime(ICollection<int> mGroupIds, GroupSpeechTimeSettings settings);
        void UpdateVotingTimer(bool? isEnabled, string duration, string warning, bool? isCountDown, bool? canExceed);
    }
}
