using SolnoRia.DataAccess;
using SolnoRia;
using System.Collections.Generic;

namespace SolnoRia.Processor
{
    /// <summary>
    /// Client routers to processor: EventsFromClientRouter (020) implements it; EventsFromClientPlugin (041) and the client plug-ins call it.
    /// </summary>
    public interface IBadgeSet
    {
        void ChangeSinageBadgeIndication(bool indication);
        void GenerateBadgeInformation(int badgeReaderNumber);
        ProcessorResult<List<SeatLoginState>> GetAllIDCLogState();
        List<SeatBadgeState> GetAllSeatBadgeState();
        List<UserBadgeBehavior> GetUserBadgeBehaviors(int meetingId);
    }
}
