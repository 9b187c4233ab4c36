namespace SolnoRia.Processor.SystemToProcessor
{
    /// <summary>
    /// System router to processor: EventsFromSystemRouter (020) implements it; EventsFromSystemPlugin (040) calls it.
    /// </summary>
    public interface IDocumentControlEvent
    {
        void DocumentSyncStateChange(bool result);
    }
}
