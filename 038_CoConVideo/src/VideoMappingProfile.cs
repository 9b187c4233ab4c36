using System.Linq;
using AutoMapper;

namespace CoCon.Video
{
	/// <summary>
	/// The unit's groups hold the ids of their inputs and selectors; the API's groups list them
	/// by seat number.
	/// </summary>
	public class VideoMappingProfile : Profile
	{
		public VideoMappingProfile()
		{
			CreateMap<Data.VideoConfiguration, Models.VideoConfigurationDetails>();
			CreateMap<Models.VideoConfigurationDetails, Models.VideoConfigurationData>();
			CreateMap<Models.VideoConfigurationData, Data.VideoConfiguration>();
			CreateMap<Data.VideoStream, Models.VideoStream>().ReverseMap();
			CreateMap<Data.VideoInputGroup, Models.VideoInputGroup>()
				.ForMember(g => g.Inputs, o => o.MapFrom(g => g.inputs.Select(i => new Models.VideoInput { SeatNumber = i })))
				.ReverseMap()
				.ForMember(g => g.inputs, o => o.MapFrom(g => g.Inputs.Select(i => i.SeatNumber)));
			CreateMap<Data.VideoSelectorGroup, Models.VideoSelectorGroup>()
				.ForMember(g => g.Selectors, o => o.MapFrom(g => g.selectors.Select(s => new Models.VideoSelector { SeatNumber = s })))
				.ReverseMap()
				.ForMember(g => g.selectors, o => o.MapFrom(g => g.Selectors.Select(s => s.SeatNumber)));
		}
	}
}
