/*
 * Defines the agenda-item shapes returned by the agenda controller and the meeting agenda entries,
 * where each MeetingAgendaItem can hold nested SubItems.
 */
using System.Collections.Generic;

namespace CoCon.Meeting.Agenda
{
    public enum AgendaItemType
    {
        Discussion,
        Lecturer,
        Voting
    }

    public enum AgendaItemState
    {
        Open,
        Active,
        Completed
    }

    public abstract class AgendaItem
    {
        public string Id { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
    }

    public class DiscussionAgendaItem : AgendaItem
    {
    }

    public class LecturerAgendaItem : AgendaItem
    {
        /// <summary>
        /// Lecturer ids as strings; the GET endpoint leaves this unset.
        /// </summary>
        public List<string> Lecturers { get; set; }
    }

    public class MeetingAgendaItem
    {
        public string Sequence { get; set; }
        public string AgendaItemId { get; set; }
        public string Title { get; set; }
        public AgendaItemType Type { get; set; }
        public AgendaItemState State { get; set; }
        /// <summary>
        /// Children have the same shape, so the agenda is a tree of any depth.
        /// </summary>
        public List<MeetingAgendaItem> SubItems { get; set; }
        public bool UseParentAdvancedSpeechTimer { get; set; }
        public System.Guid? AdvancedSpeechTimerTemplateId { get; set; }
    }
}
