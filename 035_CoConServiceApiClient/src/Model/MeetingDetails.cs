/*
 * Holds the full detail of one meeting. Its state, delegates and agenda items are typed, while the
 * schedule, groups, documents and catering items are untyped objects.
 */
using System.Collections.Generic;

namespace CoConServiceApiClient.Model
{
    /// <summary>
    /// The room service's MeetingDetails (016_CoConMeeting).
    /// </summary>
    public class MeetingDetails
    {
        public string Id { get; set; }

        public string Title { get; set; }

        public object Schedule { get; set; }

        public MeetingStateInfo State { get; set; }

        public List<MeetingDelegate> Delegates { get; set; }

        /// <summary>
        /// These lists hold plain objects, so code that reads them must cast or inspect each
        /// element.
        /// </summary>
        public List<object> Groups { get; set; }

        public List<MeetingAgendaItem> AgendaItems { get; set; }

        public List<object> Documents { get; set; }

        public List<object> CateringItems { get; set; }

        public string NameplateLayoutId { get; set; }

        public bool? IsNameplateEnabled { get; set; }
    }
}
