namespace CoConServiceApiClient.Model
{
    /// <summary>
    /// The room service's AddAgendaItemRequest (016_CoConMeeting).
    /// </summary>
    public class AddAgendaItemRequest
    {
        public string Title { get; set; }

        public string Type { get; set; }

        public string RelatedAgendaItem { get; set; }

        public bool? IsSubItem { get; set; }
    }
}
