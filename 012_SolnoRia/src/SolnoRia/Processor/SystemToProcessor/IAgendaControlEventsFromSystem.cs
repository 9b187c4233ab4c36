namespace SolnoRia.Processor.SystemToProcessor
{
    /// <summary>
    /// System router to processor: EventsFromSystemRouter (020) implements it; EventsFromSystemPlugin (040) calls it.
    /// </summary>
    public interface IAgendaControlEventsFromSystem
    {
        void ChangeActiveAgendaItem(int agendaItemId);
        void NextAgendaItem(int unitId);
        void PreviousAgendaItem(int unitId);
    }
}
