/*
 * Full meeting view built by ToMeetingDetails: the schedule and state, the delegates and groups,
 * the root agenda items with their nested sub-items, the documents and the catering items, plus
 * the nameplate layout and a flag that enables nameplates.
 */
using System.Collections.Generic;
using CoCon.Meeting.Agenda;
using CoCon.Meeting.Catering;
using CoCon.Meeting.Delegates;

namespace CoCon.Meeting.Models
{
    public class MeetingDetails
    {
        public string Id { get; set; }
        
        public string Title { get; set; }

        public MeetingSchedule Schedule { get; set; }

        public MeetingStateInfo State { get; set; }

        public List<MeetingDelegate> Delegates { get; set; }

        public List<MeetingGroup> Groups { get; set; }

        public List<MeetingAgendaItem> AgendaItems { get; set; }

        public List<MeetingDocument> Documents { get; set; }

        public List<CateringItem> CateringItems { get; set; }

        public string NameplateLayoutId { get; set; }

        public bool IsNameplateEnabled { get; set; }
    }
}
