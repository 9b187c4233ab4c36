/*
 * Defines the AutoMapper maps between the unit's video data and the API models. The configuration
 * and stream maps copy members by name. The group maps turn each list of ids into seat entries and
 * take each entry's type from the items the caller passes in. Going back to the unit, a group
 * keeps only its seat numbers.
 */
using System.Collections.Generic;
using System.Linq;
using AutoMapper;

namespace CoCon.Video
{
	/// <summary>
	/// The unit's groups hold the ids of their inputs and selectors; the API's groups list them
	/// by seat number, each with its type from the unit's inputs and selectors (the map's items
	/// "inputs" and "selectors").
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
				.ForMember(g => g.Inputs, o => o.MapFrom((g, d, m, c) => g.inputs?.Select(i => new Models.VideoInput
				{
					SeatNumber = i, Type = InputType(((IEnumerable<Data.VideoInput>)c.Items["inputs"]).FirstOrDefault(x => x.id == i)?.type)
				})))
				.ReverseMap()
				.ForMember(g => g.inputs, o => o.MapFrom(g => g.Inputs.Select(i => i.SeatNumber)));
			CreateMap<Data.VideoSelectorGroup, Models.VideoSelectorGroup>()
				.ForMember(g => g.Selectors, o => o.MapFrom((g, d, m, c) => g.selectors?.Select(s => new Models.VideoSelector
				{
					SeatNumber = s, Type = SelectorType(((IEnumerable<Data.VideoSelector>)c.Items["selectors"]).FirstOrDefault(x => x.id == s)?.type)
				})))
				.ReverseMap()
				.ForMember(g => g.selectors, o => o.MapFrom(g => g.Selectors.Select(s => s.SeatNumber)));
		}

		/// <summary>
		/// Only input_box and sdi have their own case. Every other value, including null, falls to
		/// WebCam, so an id missing from the inputs also comes out as WebCam.
		/// </summary>
		private static Models.VideoInputType InputType(Data.VideoInputType? type)
		{
			switch (type)
			{
				case Data.VideoInputType.input_box:
					return Models.VideoInputType.InputBox;
				case Data.VideoInputType.sdi:
					return Models.VideoInputType.SDI;
				default:
					return Models.VideoInputType.WebCam;
			}
		}

		/// <summary>
		/// mmu, output_box and sdi map one to one, and anything else, including the null that an
		/// unknown selector id gives, becomes InterpreterDesk.
		/// </summary>
		private static Models.VideoSelectorType SelectorType(Data.VideoSelectorType? type)
		{
			switch (type)
			{
				case Data.VideoSelectorType.mmu:
					return Models.VideoSelectorType.MultiMediaUnit;
				case Data.VideoSelectorType.output_box:
					return Models.VideoSelectorType.OutputBox;
				case Data.VideoSelectorType.sdi:
					return Models.VideoSelectorType.SDI;
				default:
					return Models.VideoSelectorType.InterpreterDesk;
			}
		}
	}
}
