using SolnoRia;

namespace SolnoRia.Processor
{
    /// <summary>
    /// Processor to client routers: ClientManager (041) and its client plug-ins implement it; the processor (020) calls it.
    /// </summary>
    public interface IRoomEvents
    {
        void AdvancedSpeechTimerTemplateUpdated();
        void CustomButtonEvent(int seatNr, int bid, ButtonEvent buttonEvent);
        void OperatorCustomButtonRaised(int index, string text);
        void RoomUpdated();
    }
}
