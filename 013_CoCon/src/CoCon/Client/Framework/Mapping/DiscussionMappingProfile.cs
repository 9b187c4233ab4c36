/*
 * Registers AutoMapper maps from the event publisher's microphone enums and state onto the
 * discussion service's types of the same names, so event data can be converted with Translate.
 */
using AutoMapper;
using CoCon.Client.Framework.Services.Discussion;
using EventPublisher = CoCon.Client.Framework.Services.EventPublisher;

namespace CoCon.Client.Framework.Mapping {
    public class DiscussionMappingProfile : Profile{
        public DiscussionMappingProfile(){
            
            CreateMap<EventPublisher.MicrophoneActivationType, MicrophoneActivationType>();
            CreateMap<EventPublisher.MicrophoneMode, MicrophoneMode>();
            
            CreateMap<EventPublisher.MicrophoneState, MicrophoneState>();                 
            CreateMap<EventPublisher.MicrophoneMode, MicrophoneMode>();
        }
    }
}
