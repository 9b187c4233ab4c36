/*
 * AutoMapper profile that translates between domain and transport synoptic types. Nodes and
 * background images map both ways by matching members. The synoptic itself needs two one-way maps
 * because its background color is a System.Drawing.Color in the domain but a string in the model.
 */
using AutoMapper;
using BelroVik.Synoptic.Domain;
using BelroVik.Synoptic.Models;
using System.Drawing;
using BackgroundImage = BelroVik.Synoptic.Models.BackgroundImage;
using Color = System.Drawing.Color;
using RoomSynoptic = BelroVik.Synoptic.Models.RoomSynoptic;
using RoomSynopticNode = BelroVik.Synoptic.Models.RoomSynopticNode;
using ColorExtensions = CoCon.Framework.Extensions.ColorExtensions;

namespace BelroVik.Synoptic.Application
{
    public class RoomSynopticMappingProfile : Profile
    {
        public RoomSynopticMappingProfile()
        {
            CreateMap<Domain.RoomSynopticNode, Models.RoomSynopticNode>()
                .ReverseMap();

            CreateMap<Domain.RoomSynoptic, RoomSynoptic>()
                .ForMember(s => s.BackgroundColor, m => m.MapFrom(s => ColorExtensions.ToHexValue(s.BackgroundColor)));

            CreateMap<RoomSynoptic, Domain.RoomSynoptic>()
                .ForMember(s => s.BackgroundColor, m => m.MapFrom(s => ColorTranslator.FromHtml(s.BackgroundColor)));

            CreateMap<BackgroundImage, Domain.BackgroundImage>()
                .ReverseMap();

            CreateMap<Models.RoomSynopticData, Models.RoomSynopticDetails>();
        }
    }
}
