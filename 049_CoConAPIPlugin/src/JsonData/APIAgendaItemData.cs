using System.Collections.Generic;
using SolnoRia.DataAccess;

namespace CoConAPIPlugin.JsonData
{
    /// <summary>
    /// An agenda item in the API's agenda events and answers; Id is the item's sequence, IdInDb its key.
    /// </summary>
    public class APIAgendaItemData
    {
        public string Id { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public string Type { get; set; }
        public string State { get; set; }
        public int IdInDb { get; set; }
        public List<APIAgendaItemData> Children { get; set; }

        public APIAgendaItemData()
        {
        }

        public APIAgendaItemData(AgendaItem item)
        {
            Id = item.SequenceString;
            Title = item.Title;
            Description = item.Description;
            Type = item is VotingAgendaItem ? "VotingAgendaItem" : item is LecturerAgendaItem ? "LecturerAgendaItem" : "AgendaItem";
            State = item.State;
            IdInDb = item.Id;
        }
    }
}
