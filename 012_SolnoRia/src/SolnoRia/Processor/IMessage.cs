using SolnoRia;

namespace SolnoRia.Processor
{
    /// <summary>
    /// Client routers to processor: EventsFromClientRouter (020) implements it; EventsFromClientPlugin (041) and the client plug-ins call it.
    /// </summary>
    public interface IMessage
    {
        void ClearQuorumMessage();
        void CloseOperatorPopup();
        void ReponseOperatorChoice(int optionId);
        bool SendMessage(Message msg);
        void UpdateOutcomeMessage(bool? isEnabled, string passedMsg, string failedMsg, string hungMsg, bool? isEnableOfMajorityMsg);
    }
}
