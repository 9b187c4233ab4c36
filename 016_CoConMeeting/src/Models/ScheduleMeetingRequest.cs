/*
 * Request to schedule a meeting, carrying a required non-empty title, delegate strings, a
 * nameplate layout id and a schedule.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace CoCon.Meeting.Models
{
    public class ScheduleMeetingRequest
    {
        [Required(AllowEmptyStrings=false)]
        public string Title { get; set; }

        public List<string> Delegates { get; set; }

        public string NameplateLayoutId { get; set; }

        public MeetingSchedule Schedule { get; set; }
    }
}
