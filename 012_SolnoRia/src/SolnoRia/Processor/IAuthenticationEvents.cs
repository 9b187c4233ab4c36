using SolnoRia.DataAccess;
using SolnoRia;

namespace SolnoRia.Processor
{
    /// <summary>
    /// Processor to client routers: ClientManager (041) and its client plug-ins implement it; the processor (020) calls it.
    /// </summary>
    public interface IAuthenticationEvents
    {
        void MeetingDelegateSeated(int meetingId, int seatNumber, LoginAuthenticationType type, MeetingUser meetingDelegate, string badgeNumber = "");
        void MeetingDelegateUnseated(int meetingId, int seatNumber);
    }
}
