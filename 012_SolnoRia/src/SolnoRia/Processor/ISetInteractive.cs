using SolnoRia;

namespace SolnoRia.Processor
{
    /// <summary>
    /// Client routers to processor: EventsFromClientRouter (020) implements it; EventsFromClientPlugin (041) and the client plug-ins call it.
    /// </summary>
    public interface ISetInteractive
    {
        void RaiseCustomButtonEvent(int customButtonId);
        bool SetCustomButtonOnRoom(UnicosCustomButton customButton);
        bool SetCustomButtonOnSeat(int seatId, UnicosCustomButton customButton);
        bool SetCustomLabelOnRoom(UnicosCustomLabel customLabel);
        bool SetCustomLabelOnSeat(int seatId, UnicosCustomLabel customLabel);
        bool SetCustomScreenOnRoom(CustomScreen customScreen);
        bool SetCustomScreenOnSeat(int seatNr, CustomScreen customScreen);
    }
}
