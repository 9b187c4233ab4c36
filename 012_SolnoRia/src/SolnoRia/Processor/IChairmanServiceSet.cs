namespace SolnoRia.Processor
{
    /// <summary>
    /// Client routers to processor: EventsFromClientRouter (020) implements it; EventsFromClientPlugin (041) and the client plug-ins call it.
    /// No caller reaches a member through it.
    /// </summary>
    public interface IChairmanServiceSet
    {
    }
}
