/*
 * Request to add an agenda item, giving its title, its type and its relation to another item.
 */
using CoCon.Meeting.Agenda;

namespace CoCon.Meeting.Models
{
    public class AddAgendaItemRequest
    {
        public string Title { get; set; }
        public AgendaItemType Type { get; set; }
        public string RelatedAgendaItem { get; set; }
        public bool IsSubItem { get; set; }
    }
}
