/*
 * Registers AutoMapper maps from the event publisher's room configuration types to the matching
 * types nested in the service's RoomConfiguration class. Seats, nodes, desks, node capabilities
 * with their properties, and capability inputs and outputs each get a map, so members of these
 * types inside translated objects can also be converted.
 */
using AutoMapper;
using CoCon.Client.Framework.Services.RoomConfiguration;
using EventPublisher = CoCon.Client.Framework.Services.EventPublisher;
using RoomConfiguration = CoCon.Client.Framework.Services.RoomConfiguration.RoomConfiguration;

namespace CoCon.Client.Framework.Mapping {
    public class RoomConfigurationMappingProfile : Profile{
        public RoomConfigurationMappingProfile(){
            CreateMap<EventPublisher.Seat, RoomConfiguration.Seat>();
            CreateMap<EventPublisher.Node, RoomConfiguration.Node>();            
            CreateMap<EventPublisher.NodeCapability, RoomConfiguration.NodeCapability>();            
            CreateMap<EventPublisher.NodeCapabilityProperty, RoomConfiguration.NodeCapabilityProperty>();            

            CreateMap<EventPublisher.CapabilityInput, RoomConfiguration.CapabilityInput>();
            CreateMap<EventPublisher.CapabilityOutput, RoomConfiguration.CapabilityOutput>();
            
            CreateMap<EventPublisher.Desk, RoomConfiguration.Desk>();
        }
    }
}
