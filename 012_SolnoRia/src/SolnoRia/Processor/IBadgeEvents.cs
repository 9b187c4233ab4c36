using SolnoRia;

namespace SolnoRia.Processor
{
    /// <summary>
    /// Processor to client routers: ClientManager (041) and its client plug-ins implement it; the processor (020) calls it.
    /// </summary>
    public interface IBadgeEvents
    {
        void BadgeNumberChanged(int userId, int BadgeNumber);
        void ReponseBadgeInformation(int microphoneNumber, BadgeInformation badgeInformation);
        void ReponseWriteBadgeResult(WriteBadgeResult result);
        void SinageBadgeIndicationChanged(bool indication);
    }
}
