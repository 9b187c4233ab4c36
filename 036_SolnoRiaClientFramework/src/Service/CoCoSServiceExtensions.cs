using System.Linq;

namespace SolnoRia.ClientFramework.Service
{
    /// <summary>
    /// The room service's shorter forms of the legacy server's calls (its meeting and voting modules call them).
    /// </summary>
    public static class CoCoSServiceExtensions
    {
        /// <summary>
        /// The agenda item of a room-service id "meetingId_agendaItemId".
        /// </summary>
        public static AgendaItem GetAgendaItem(this ICoCoSService service, string id)
        {
            var ids = id.Split('_').Select(int.Parse).ToArray();
            return service.GetAgendaItem(ids[0], ids[1]);
        }
    }
}
