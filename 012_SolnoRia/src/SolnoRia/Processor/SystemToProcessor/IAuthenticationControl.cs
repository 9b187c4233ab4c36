using System.Collections.Generic;

namespace SolnoRia.Processor.SystemToProcessor
{
    /// <summary>
    /// System router to processor: EventsFromSystemRouter (020) implements it; EventsFromSystemPlugin (040) calls it.
    /// </summary>
    public interface IAuthenticationControl
    {
        void LogOut(int systemUnitId);
        void LogOut(int systemUnitId, string badgeNumber);
        void LoginInWithBadgeEvent(int systemUnitId, string badgeNumber);
        void LoginInWithBadgeEvent(int systemUnitId, string badgeNumber, List<byte> dblock);
    }
}
