/*
 * Contract for advanced speech timer templates keyed by Guid. It covers listing a room's
 * templates, reading, adding, updating and deleting one, and setting a room's default template or
 * a template's instant flag.
 */
using System;
using System.Collections.Generic;
using SolnoRia.DataAccess.Infrastructure;

namespace SolnoRia.DataAccess.Repository.Rooms
{
    public interface IAdvancedTimerConfigurationRepository : IRepository<AdvancedSpeechTimerTemplate>
    {
        ICollection<AdvancedSpeechTimerTemplate> All(int roomId);
        AdvancedSpeechTimerTemplate Get(Guid id);
        void Add(AdvancedSpeechTimerTemplate template);
        void Update(AdvancedSpeechTimerTemplate template);
        void Delete(Guid id);
        void SetDefault(int roomId, Guid id);
        void SetInstant(int roomId, Guid id, bool isInstant);
    }
}
