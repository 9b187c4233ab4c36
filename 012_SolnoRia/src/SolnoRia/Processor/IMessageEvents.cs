namespace SolnoRia.Processor
{
    /// <summary>
    /// Processor to client routers: ClientManager (041) and its client plug-ins implement it; the processor (020) calls it.
    /// No caller reaches a member through it.
    /// </summary>
    public interface IMessageEvents
    {
    }
}
