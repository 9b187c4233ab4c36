/*
 * Answers the meeting module's calls to the legacy server from memory, so the meeting tests can
 * run without that server. The interface repeats, under the contract name the room service's proxy
 * uses, only the operations the module calls. One instance is handed to a test legacy server.
 * Because the instance mode is Single, every client call reads and writes the same public
 * collections. Tests preset those collections before a request, or read them afterwards to see
 * what the module sent.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.ServiceModel;
using CoCon.Tests;
using ServerShared;
using SolnoRia.ClientFramework.Service;
using ProcessorResult = SolnoRia.ProcessorResult;
using Service = SolnoRia.ClientFramework.Service;

namespace CoCon.Meeting.Tests
{
    /// <summary>
    /// The legacy server's meeting, catering, timer and agenda operations that the module calls, as the proxy names them.
    /// </summary>
    [ServiceContract(Namespace = TestLegacyServer.Namespace, Name = "ICoCoSService")]
    public interface ILegacyMeetings
    {
        /// <summary>
        /// Each operation is matched by its name in the shared contract, so these names and
        /// parameter lists must stay as the proxy calls them.
        /// </summary>
        [OperationContract] Service.Meeting GetMeetingFromCoconService(int id);
        [OperationContract] ProcessorResult SetMeetingState(int meetingId, MeetingStatus state);
        [OperationContract] ObservableCollection<ConferenceService> GetCaterings();
        [OperationContract] ProcessorResult AddCatering(ConferenceService catering);
        [OperationContract] ConferenceService GetCatering(int id);
        [OperationContract] Dictionary<int, CoConTimer> GetSeatsTimer();
        [OperationContract] ObservableCollection<AgendaGroupSpeechTimer> GetGroupAdvancedSpeechTimers(int agendaId);
        /// <summary>
        /// One-way: the caller gets no reply and does not wait for this method to run, which is why
        /// the tests poll Pauses instead of reading it at once.
        /// </summary>
        [OperationContract(IsOneWay = true)] void SpeechTimePauseResume(SpeechTimeType speechTimeType, string id, bool pause);
        [OperationContract] AgendaItem GetAgendaItemById(int id);
        [OperationContract] AgendaItem GetAgendaItem(int meetingId, int agendaItemId);
        [OperationContract] void UpdateAgendaItem(int itemId, AgendaItem item);
    }

    /// <summary>
    /// Meeting 7 (delegate 5 on seat 3, delegate 6 unseated, agenda item 3), its state changes and timer commands in memory.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class LegacyMeetings : ILegacyMeetings
    {
        /// <summary>
        /// Delegate 5 has seat 3 and delegate 6 has no seat. The catering tests rely on that split:
        /// an order for 5 is accepted and carries seat number 3, while an order for 6 is refused.
        /// </summary>
        public Service.Meeting Meeting { get; } = new Service.Meeting
        {
            Id = 7, Title = "Board", State = "New", Agenda = new Service.Agenda { Id = 70, AgendaItems = new ObservableCollection<AgendaItem>() },
            MeetingGroups = new ObservableCollection<MeetingGroup>(), Services = new ObservableCollection<ConferenceService>(),
            MeetingUsers = new ObservableCollection<MeetingUser>
            {
                new MeetingUser { Id = 11, UserId = 5, User = new User { Id = 5, FirstName = "Ann", Name = "Lee" }, Seat = new Seat { Number = 3 } },
                new MeetingUser { Id = 12, UserId = 6, User = new User { Id = 6, FirstName = "Bo", Name = "Ng" } }
            }
        };

        /// <summary>
        /// Holds every state requested, in call order, such as "Prepared Running Paused".
        /// </summary>
        public List<MeetingStatus> StateChanges { get; } = new List<MeetingStatus>();
        public List<ConferenceService> Caterings { get; } = new List<ConferenceService>();
        public Dictionary<int, CoConTimer> SeatTimers { get; } = new Dictionary<int, CoConTimer>();
        public ObservableCollection<AgendaGroupSpeechTimer> GroupTimers { get; } = new ObservableCollection<AgendaGroupSpeechTimer>();
        public List<(SpeechTimeType, string, bool)> Pauses { get; } = new List<(SpeechTimeType, string, bool)>();
        /// <summary>
        /// Agenda item 3 starts with an empty description, which UpdateAgendaItem replaces as a
        /// whole.
        /// </summary>
        public Dictionary<int, AgendaItem> Items { get; } = new Dictionary<int, AgendaItem> { [3] = new AgendaItem { Id = 3, Title = "Budget", Description = "" } };

        /// <summary>
        /// Any id other than 7 gets null.
        /// </summary>
        public Service.Meeting GetMeetingFromCoconService(int id) => id == Meeting.Id ? Meeting : null;

        public ProcessorResult SetMeetingState(int meetingId, MeetingStatus state)
        {
            // Neither the meeting id nor the transition is checked here. Whatever the module
            // allows is recorded, so a refused change shows by being absent from this list.
            StateChanges.Add(state);
            // Stores the enum name, so a later GET of meeting 7 reflects the new state.
            Meeting.State = state.ToString();
            return new ProcessorResult(SolnoRia.ProcessorState.Ok);
        }

        /// <summary>
        /// A new collection is built from the list, so changes the caller makes to it don't reach
        /// Caterings.
        /// </summary>
        public ObservableCollection<ConferenceService> GetCaterings() => new ObservableCollection<ConferenceService>(Caterings);

        // As 020 answers: Success with the new id, or an error for a nameless item.
        public ProcessorResult AddCatering(ConferenceService catering)
        {
            // A null or empty name gets ExecutionError with no id, and nothing is stored.
            if (string.IsNullOrEmpty(catering.Name))
                return new ProcessorResult { State = SolnoRia.ProcessorState.ExecutionError };
            // Ids follow the count: the first item gets 1 and the second gets 2. Nothing here
            // removes items, so the ids stay distinct.
            catering.Id = Caterings.Count + 1;
            Caterings.Add(catering);
            return new ProcessorResult { State = SolnoRia.ProcessorState.Ok, Id = catering.Id };
        }

        /// <summary>
        /// An unknown id gives null.
        /// </summary>
        public ConferenceService GetCatering(int id) => Caterings.SingleOrDefault(c => c.Id == id);
        /// <summary>
        /// Returns the live dictionary, so seat timers the test puts in beforehand are what the
        /// module reads.
        /// </summary>
        public Dictionary<int, CoConTimer> GetSeatsTimer() => SeatTimers;
        /// <summary>
        /// agendaId is ignored, and the same group timers come back for every agenda.
        /// </summary>
        public ObservableCollection<AgendaGroupSpeechTimer> GetGroupAdvancedSpeechTimers(int agendaId) => GroupTimers;
        public void SpeechTimePauseResume(SpeechTimeType speechTimeType, string id, bool pause) => Pauses.Add((speechTimeType, id, pause));
        /// <summary>
        /// The dictionary indexer throws KeyNotFoundException for an id that isn't in Items.
        /// </summary>
        public AgendaItem GetAgendaItemById(int id) => Items[id];
        /// <summary>
        /// Another meeting id gets null. An unknown item id of meeting 7 throws, through the
        /// indexer.
        /// </summary>
        public AgendaItem GetAgendaItem(int meetingId, int agendaItemId) => meetingId == Meeting.Id ? Items[agendaItemId] : null;
        /// <summary>
        /// Replaces the stored item, or adds it if the id is new.
        /// </summary>
        public void UpdateAgendaItem(int itemId, AgendaItem item) => Items[itemId] = item;
    }
}
