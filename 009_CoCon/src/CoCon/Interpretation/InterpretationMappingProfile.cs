/*
 * Maps the configuration data model to InterpretationConfiguration and back again with AutoMapper.
 */
using AutoMapper;
using CoCon.Interpretation.Models;

namespace CoCon.Interpretation
{
    public class InterpretationMappingProfile : Profile
    {
        public InterpretationMappingProfile()
        {
            CreateMap<InterpretationConfigurationData, InterpretationConfiguration>().ReverseMap();
        }
    }
}
