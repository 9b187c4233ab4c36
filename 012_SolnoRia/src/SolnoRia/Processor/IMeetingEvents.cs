using SolnoRia.DataAccess;

namespace SolnoRia.Processor
{
    /// <summary>
    /// Processor to client routers: ClientManager (041) and its client plug-ins implement it; the processor (020) calls it.
    /// </summary>
    public interface IMeetingEvents
    {
        void AdvancedDelegateSpeechTimersUpdated(System.Collections.Generic.ICollection<AgendaDelegateSpeechTimer> timers);
        void AdvancedGroupSpeechTimersUpdated(System.Collections.Generic.ICollection<AgendaGroupSpeechTimer> timers);
    }
}
