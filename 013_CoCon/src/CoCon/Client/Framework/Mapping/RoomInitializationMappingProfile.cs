/*
 * Registers an AutoMapper map from the event publisher's Unit to the Unit type nested in
 * RoomInitialization, used when event data is translated.
 */
using AutoMapper;
using CoCon.Client.Framework.Services.RoomConfiguration;
using EventPublisher = CoCon.Client.Framework.Services.EventPublisher;
using RoomInitialization = CoCon.Client.Framework.Services.RoomConfiguration.RoomInitialization;

namespace CoCon.Client.Framework.Mapping
{
    public class RoomInitializationMappingProfile : Profile
    {
        public RoomInitializationMappingProfile()
        {
            CreateMap<EventPublisher.Unit, RoomInitialization.Unit>();
        }
    }
}
