/*
 * Contract for the agenda speech-timer repository. It covers reading an agenda item with its
 * timers, creating timers from a template for a whole meeting or for one meeting user, updating
 * delegate and group timers, and clearing them.
 */
using SolnoRia.DataAccess.Infrastructure;
using SolnoRia.DataAccess.Repository.Rooms;

namespace SolnoRia.DataAccess.Repository.Meetings
{
    public interface IAgendaAdvancedSpeechTimerRepository : IRepository<AgendaItem>
    {
        AgendaItem Get(int agendaItemId);
        void Create(int meetingId, int agendaItemId);
        void CreateDelegateSpeechTimer(int meetingId, int agendaItemId, int meetingUserId);
        void Update(AgendaDelegateSpeechTimer timer, bool isFromSubAgendaItem);
        void Update(AgendaGroupSpeechTimer timer, bool isFromSubAgendaItem);
        void ClearTimers(int agendaItemId);
    }
}
