/*
 * The body that schedules a meeting: a title, a nameplate layout id, an untyped schedule, and
 * Delegates as a list of strings.
 */
using System.Collections.Generic;

namespace CoConServiceApiClient.Model
{
    /// <summary>
    /// The room service's ScheduleMeetingRequest (016_CoConMeeting).
    /// </summary>
    public class ScheduleMeetingRequest
    {
        public string Title { get; set; }

        public List<string> Delegates { get; set; }

        public string NameplateLayoutId { get; set; }

        public object Schedule { get; set; }
    }
}
