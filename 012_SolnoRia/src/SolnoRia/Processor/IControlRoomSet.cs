using System.Collections.Generic;

namespace SolnoRia.Processor
{
    /// <summary>
    /// Client routers to processor: EventsFromClientRouter (020) implements it; EventsFromClientPlugin (041) and the client plug-ins call it.
    /// </summary>
    public interface IControlRoomSet
    {
        void DisableEditMode(string clientId);
        void EnableEditMode(string clientId);
        bool ExternalConversationInitiated(ICollection<int> unitIds, bool isBeep);
        ICollection<string> GetClientsInEditMode();
        bool SendMsgToOperator(string msg);
        void SetUnicosSeating(int systemUnitId, int meetingDelegateId, string delegatePassword, bool isSeated, int? securityLevel);
    }
}
