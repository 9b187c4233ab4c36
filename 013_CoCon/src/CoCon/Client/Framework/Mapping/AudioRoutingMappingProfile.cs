/*
 * Registers an AutoMapper map from the event publisher's AudioRoutingNodeState onto that same
 * type, so it can be passed through Translate.
 */
using AutoMapper;
using EventPublisher = CoCon.Client.Framework.Services.EventPublisher;

namespace CoCon.Client.Framework.Mapping {
    public class AudioRoutingMappingProfile : Profile{
        public AudioRoutingMappingProfile() {
            CreateMap<EventPublisher.AudioRoutingNodeState, EventPublisher.AudioRoutingNodeState>();
        }
    }
}
