/*
 * Declares the meeting operations a client router can ask of the processor: creating, saving and
 * loading meetings from templates, managing who attends, and editing the agenda. Results come back
 * as a ProcessorResult, a bool or nothing, so callers of the void agenda members get no outcome
 * from the call itself.
 */
using SolnoRia.DataAccess;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System;

namespace SolnoRia.Processor.ClientsToProcessor
{
    /// <summary>
    /// Client routers to processor: EventsFromClientRouter (020) implements it; EventsFromClientPlugin (041) and the client plug-ins call it.
    /// </summary>
    public interface IMeetingSet
    {
        ProcessorResult AddDelegateToMeeting(int meetingId, int delegateId);
        /// <summary>
        /// No meeting id is passed, so the item goes to whichever meeting the implementation treats
        /// as current, and the int result is all the caller learns about it.
        /// </summary>
        int AddNewAgendaItemToCurrentMeeting(AgendaItem item);
        ProcessorResult AddUsersToWebMeeting(int meetingId, IEnumerable<int> userIds);
        bool AnyDelegatesInMeeting(int meetingId);
        bool ChangeDelegatePassword(int delegateId, string password);
        ProcessorResult CreateMeeting(Meeting meeting);
        MeetingAuthenticationMode GetDefaultMeetingAuthenticationMode();
        MeetingAuthenticationType GetDefaultMeetingAuthenticationType();
        List<MeetingUser> GetMeetingDelegatesPictureData(int meetingId);
        Meeting GetMeetingFromCoconService(int id);
        ObservableCollection<ClientConnection> GetOperators();
        Meeting GetTemplateMeetingByName(string name);
        bool LevelDownAgendaItem(int id);
        bool LevelUpAgendaItem(int id);
        ProcessorResult LoadTemplateMeeting(int templateId, Meeting meeting);
        bool MoveAgendaItemDown(int id);
        bool MoveAgendaItemUp(int id);
        void RemoveAgendaItem(int Id);
        void RemoveAllAgendaItems(int Id);
        ProcessorResult RemoveGroupsFromMeeting(int meetingId, List<int> groupIds);
        /// <summary>
        /// Many id pairs travel in one call, so a batch of removals for one meeting is answered by
        /// a single ProcessorResult.
        /// </summary>
        ProcessorResult RemoveMeetingUserFromMeetingGroup(int meetingId, List<KeyValuePair<int, int>> meetingUserMeetingGroupIds);
        ProcessorResult RemoveUsersFromMeeting(int meetingId, IEnumerable<int> userIds);
        ProcessorResult SaveMeeting(Meeting meeting);
        ProcessorResult SaveMeetingViaXml(string xmlName, string type);
        ProcessorResult SendActiveMeetingInfoToCu();
        /// <summary>
        /// The new meeting's id comes back through the out parameter while the bool carries
        /// success; login method, auth mode and auth type go in as plain ints, not as the enum
        /// types the default getters return.
        /// </summary>
        bool StartEmptyMeeting(out int meetingId, string meetingTitle, DateTime meetingFrom, DateTime meetingTo, int loginMehtod, int coconAuthMode, int loginAuthType);
        void UpdateAgendaItem(int id, AgendaItem item);
        void UpdateAgendaItemTitleAndDescription(int id, string title, string description);
    }
}
