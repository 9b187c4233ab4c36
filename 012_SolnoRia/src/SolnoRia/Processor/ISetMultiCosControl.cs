/*
 * Declares MultiCos calls the processor sends to the system router. They cover turning the card
 * reader on and off, seat status, edited delegates, notifications, vote results and agenda item
 * patches.
 */
using SolnoRia;
using System.Collections.Generic;

namespace SolnoRia.Processor
{
    /// <summary>
    /// Processor to system router: SystemManager (040) implements it; the processor (020) calls it.
    /// </summary>
    public interface ISetMultiCosControl
    {
        void DisableCardReader();
        void EnableCardReader(RFIDCardType cardType, List<int> dataBlocks);
        /// <summary>
        /// Every parameter is optional, so a call with no arguments passes unit 0, default status
        /// and authentication type, badge 0, and null metaData and securityLevel.
        /// </summary>
        void NotifyDelegateOnSeatStatusToCd(int unitId = 0, SeatStatus status = default(SeatStatus), LoginAuthenticationType authenticationType = default(LoginAuthenticationType), int badgeId = 0, string metaData = null, int? securityLevel = null);
        void NotifyEditedDelegateToCd(int delegateId, string password, int uid);
        void NotifyNotificationToCd(NotificationToCuType type, string msg = null, List<int> uids = null, bool isAllowed = false);
        void NotifyVoteResultsToMulticos(Dictionary<int, int> result, int votingAgendaItemId, double notvoted, double total);
        void PatchAgendaItem(int id, string title, string description);
    }
}
