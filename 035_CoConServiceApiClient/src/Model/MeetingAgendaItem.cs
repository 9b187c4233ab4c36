/*
 * Describes one agenda item. SubItems holds items of the same type, so an agenda forms a tree, and
 * any walk over it must recurse through SubItems.
 */
using System;
using System.Collections.Generic;

namespace CoConServiceApiClient.Model
{
    /// <summary>
    /// The room service's MeetingAgendaItem (016_CoConMeeting).
    /// </summary>
    public class MeetingAgendaItem
    {
        /// <summary>
        /// Sequence is a string, as is the SequenceNumber that the agenda-item timer events carry.
        /// </summary>
        public string Sequence { get; set; }

        public string AgendaItemId { get; set; }

        public string Title { get; set; }

        public string Type { get; set; }

        public string State { get; set; }

        public List<MeetingAgendaItem> SubItems { get; set; }

        public bool? UseParentAdvancedSpeechTimer { get; set; }

        public Guid? AdvancedSpeechTimerTemplateId { get; set; }
    }
}
