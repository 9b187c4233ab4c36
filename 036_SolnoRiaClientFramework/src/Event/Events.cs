// The messages the client framework publishes on its event aggregator (Caliburn.Micro.EventAggregatorUtility) for the
// controls and the applications, mostly pushed by the legacy server's event publisher through ServiceCallbacks.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using ServerShared.Dto;
using SolnoRia.ClientFramework.Service;

namespace SolnoRia.ClientFramework.Event
{
    using SolnoRia.ClientFramework.Service;
    /// <summary>The room service's event publisher channel was opened again and subscribed.</summary>
    public class EventPublishServiceRecreated
    {
    }
}

namespace SolnoRia.ClientFramework.Event.Meeting
{
    public class MeetingStateChanged
    {
        public int MeetingId { get; set; }
        public ConferenceStatus State { get; set; }
    }

    public class MeetingProgressChanged
    {
        public int MeetingId { get; set; }
        public MeetingProgress Progress { get; set; }
    }

    /// <summary>The agenda item Id became the active item of the opened meeting.</summary>
    public class AgendaItemActivated
    {
        public int Id { get; set; }
    }

    /// <summary>The advanced speech timers of an agenda item of the opened meeting changed.</summary>
    public class AdvancedSpeechTimerChanged
    {
        public int AgendaItemId { get; set; }
    }

    public class MeetingInstantSpeechTimerChanged
    {
        public int MeetingId { get; set; }
        public bool IsInstant { get; set; }
    }
}

namespace SolnoRia.ClientFramework.Event.PreMeeting
{
    /// <summary>The list of meetings changed on the server.</summary>
    public class MeetingsUpdated
    {
    }

    public class MeetingDeleted
    {
        public int MeetingId { get; set; }
    }

    public class DelegatesRemovedFromGroup
    {
        public ObservableCollection<int> DelegateIds { get; set; }
        public int GroupId { get; set; }
    }
}

namespace SolnoRia.ClientFramework.Event.AdvancedTimer
{
    public class AdvancedSpeechTimerTemplateUpdated
    {
    }

    public class AdvancedDelegateSpeechTimersUpdated
    {
        public List<AgendaDelegateSpeechTimer> Timers { get; set; }
    }

    public class AdvancedGroupSpeechTimersUpdated
    {
        public List<AgendaGroupSpeechTimer> Timers { get; set; }
    }
}

namespace SolnoRia.ClientFramework.Event.Room
{
    /// <summary>The room's configuration changed on the server.</summary>
    public class RoomUpdated
    {
    }
}

namespace SolnoRia.ClientFramework.Event.Document
{
    /// <summary>A document (FileName) is being converted to PDF.</summary>
    public class DocumentConverting
    {
        public string FileName { get; set; }
    }

    public class DocumentConverted
    {
    }

    /// <summary>The file of a document was replaced.</summary>
    public class DocumentReplaced
    {
    }
}

namespace SolnoRia.ClientFramework.Event.Health
{
    /// <summary>The connection to the room service was lost or found again.</summary>
    public class CoconServiceConnectionChanged
    {
        public bool IsConnected { get; set; }
    }
}
