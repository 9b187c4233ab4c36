/*
 * Registers an AutoMapper map between AudioRoutingConfiguration and AudioRoutingConfigurationData,
 * usable in both directions.
 */
using AutoMapper;
using CoCon.AudioRouting.Models;

namespace CoCon.AudioRouting
{
    public class AudioRoutingMappingProfile : Profile
    {
        public AudioRoutingMappingProfile()
        {
            CreateMap<AudioRoutingConfiguration, AudioRoutingConfigurationData>().ReverseMap();
        }
    }
}
