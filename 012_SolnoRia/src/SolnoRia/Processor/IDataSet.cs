/*
 * Declares the broad data contract a client router uses to read and change meetings, agenda items,
 * delegates, optional fields, voting templates and results, faults and database details through
 * the processor. Several members report extra values through out parameters alongside their return
 * value.
 */
using SolnoRia.DataAccess;
using SolnoRia;
using System.Collections.Generic;
using System;

namespace SolnoRia.Processor
{
    /// <summary>
    /// Client routers to processor: EventsFromClientRouter (020) implements it; EventsFromClientPlugin (041) and the client plug-ins call it.
    /// </summary>
    public interface IDataSet
    {
        ProcessorResult AddDelegatesToMeeting(int meetingId, IEnumerable<int> userIds);
        bool AddOptionalField(OptionalField optional);
        bool ClearAllOptionFields();
        bool DeleteVotingTemplate(int templateId);
        bool EditOptionField(OptionalField optional);
        /// <summary>
        /// Overloaded with the single-id GetAgendaItem below; a call with two ints resolves here, a
        /// call with one int to the other.
        /// </summary>
        AgendaItem GetAgendaItem(int meetingId, int agendaItemId);
        AgendaItem GetAgendaItem(int id);
        int GetAgendaItemIdBySequence(string sequence, int meetingId);
        List<AgendaItem> GetAgendaItemInformationInRunningMeeting();
        List<AgendaItem> GetAgendaItemsByMeetingId(int meetingId);
        /// <summary>
        /// Besides the delegate list, the out flag tells the caller whether a meeting is running,
        /// so one call answers both.
        /// </summary>
        List<MeetingUser> GetAllDelegatesInCurrentMeeting(out bool isMeetingRunning);
        List<MeetingUser> GetAllDelegatesInMeeting(int meetingId);
        List<Fault> GetAllFaults();
        ICollection<Meeting> GetAllMeetings();
        ConferenceStatus GetConferenceState(out Meeting meeting);
        int GetCurrentActiveMeeting();
        MeetingAuthenticationMode GetCurrentActiveMeetingAuthenticationMode();
        Agenda GetCurrentAgenda();
        /// <summary>
        /// Returns raw bytes keyed by a string id; interpreting them is left to the caller.
        /// </summary>
        byte[] GetDataFromDatabase(string id);
        DatabaseInfo GetDatabaseInfo();
        CoconAuthenticationMethod GetDefaultCoconAuthenticationMethod();
        LoginAuthenticationType GetDefaultLoginAuthenticationType();
        ICollection<VotingDetail> GetIndividualVotes(int votingAgendaItemId);
        /// <summary>
        /// With options omitted the call uses MeetingOptions.NoOptions, so any other detail level
        /// must be passed explicitly.
        /// </summary>
        Meeting GetMeeting(int meetingId, MeetingOptions options = MeetingOptions.NoOptions);
        List<Meeting> GetMeetingPickList(int roomId, MeetingFilter filter, DateTime fromDate, DateTime tillDate);
        List<OptionalField> GetOptionalFields();
        VotingAgendaItemResult GetResultSummary();
        Seat GetSeatBySystemUnitId(int systemUnitId);
        List<VotingTemplate> GetVotingAgendaTemplates();
        bool RemoveOptionField(OptionalField optional);
        ProcessorResult ResetDelegateNameplateLayout(int meetingId, int delegateId);
        /// <summary>
        /// OpenedMeetingId names the target meeting explicitly, unlike
        /// AddNewAgendaItemToCurrentMeeting in the meeting contract.
        /// </summary>
        int SaveAddedAgendaItem(AgendaItem item, int relatedItemId, bool isChild, int OpenedMeetingId);
        /// <summary>
        /// Takes a direction rather than an item id, so the new active item is chosen relative to
        /// the current one.
        /// </summary>
        void SetActiveAgendaItem(ActiveAgendaItemDirection direction);
        ProcessorResult SetMeetingState(int meetingId, MeetingStatus state);
        ProcessorResult UpdateDelegateNameplateLayout(int meetingId, int delegateId, string nameplateLayoutId);
        ProcessorResult UpdateMeetingNameplateLayout(int meetingId, string nameplateLayoutId);
    }
}
