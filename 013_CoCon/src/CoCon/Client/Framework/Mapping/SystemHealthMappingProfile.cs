/*
 * Registers AutoMapper maps from the event publisher's health and application event types to the
 * system health service's types, including dispatch from base types to derived ones.
 */
using AutoMapper;
using CoCon.Client.Framework.Services.SystemHealth;
using EventPublisher = CoCon.Client.Framework.Services.EventPublisher;
using SystemHealth = CoCon.Client.Framework.Services.SystemHealth;

namespace CoCon.Client.Framework.Mapping
{
    public class SystemHealthMappingProfile : Profile
    {
        public SystemHealthMappingProfile()
        {
            CreateMap<EventPublisher.Unit, SystemHealth.Unit>();
            CreateMap<EventPublisher.CentralUnitConnectionLost, SystemHealth.CentralUnitConnectionLost>();
            CreateMap<EventPublisher.UnitWentOffline, SystemHealth.UnitWentOffline>();

            // Include makes the HealthIssue base map use the derived map when the source is really
            // a derived type. For example, a UnitWentOffline passed as a HealthIssue becomes
            // SystemHealth.UnitWentOffline, not a plain HealthIssue.
            CreateMap<EventPublisher.HealthIssue, HealthIssue>()
                .Include<EventPublisher.CentralUnitConnectionLost, CentralUnitConnectionLost>()
                .Include<EventPublisher.UnitWentOffline, UnitWentOffline>();


            CreateMap<EventPublisher.UnitStateChanged, UnitStateChanged>();
            CreateMap<EventPublisher.CentralUnitConnectionChanged, CentralUnitConnectionChanged>();
            
            // Same dispatch for application events: a UnitStateChanged or
            // CentralUnitConnectionChanged source keeps its derived type.
            CreateMap<EventPublisher.ApplicationEvent, ApplicationEvent>()
                .Include<EventPublisher.UnitStateChanged, UnitStateChanged>()
                .Include<EventPublisher.CentralUnitConnectionChanged, CentralUnitConnectionChanged>();

        }
    }
}
