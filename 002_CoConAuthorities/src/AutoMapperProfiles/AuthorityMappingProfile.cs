/*
 * Defines the conversions between the two API shapes and the Authority entity. The entity maps
 * turn the integer user ids into DelegateFromId and DelegateToId strings, and parse them back with
 * int.Parse, so a non-numeric value makes the mapping fail.
 */
using AutoMapper;
using CoCon.Framework.Domain.AuthorityEntity;

namespace CoCon.Authorities.AutoMapperProfiles
{
    public class AuthorityMappingProfile : Profile
    {
        public AuthorityMappingProfile()
        {
            // AuthorityData has no Id and AuthorityInfo has no IsExpired, so those members are
            // left unset in either direction.
            this.CreateMap<AuthorityInfo, AuthorityData>()
                .ReverseMap();
            // The reverse direction also parses the string Id, so an entity built from
            // AuthorityInfo needs a numeric Id.
            this.CreateMap<Authority, AuthorityInfo>()
                .ForMember(_ => _.DelegateFromId, _ => _.MapFrom(src => src.UserFrom_Id.ToString()))
                .ForMember(_ => _.DelegateToId, _ => _.MapFrom(src => src.UserTo_Id.ToString()))
                .ReverseMap()
                .ForMember(_ => _.Id, _ => _.MapFrom(src => int.Parse(src.Id)))
                .ForMember(_ => _.UserFrom_Id, _ => _.MapFrom(src => int.Parse(src.DelegateFromId)))
                .ForMember(_ => _.UserTo_Id, _ => _.MapFrom(src => int.Parse(src.DelegateToId)));

            // From AuthorityData to the entity, a null or empty MeetingId becomes null in both
            // MeetingId and Meeting_Id; otherwise the same parsed number fills both.
            this.CreateMap<Authority, AuthorityData>()
                .ForMember(_ => _.DelegateFromId, _ => _.MapFrom(src => src.UserFrom_Id.ToString()))
                .ForMember(_ => _.DelegateToId, _ => _.MapFrom(src => src.UserTo_Id.ToString()))
                .ReverseMap()
                .ForMember(_ => _.UserFrom_Id, _ => _.MapFrom(src => int.Parse(src.DelegateFromId)))
                .ForMember(_ => _.UserTo_Id, _ => _.MapFrom(src => int.Parse(src.DelegateToId)))
                .ForMember(_ => _.MeetingId, _ => _.MapFrom(src => string.IsNullOrEmpty(src.MeetingId) ? (int?)null : int.Parse(src.MeetingId)))
                .ForMember(_ => _.Meeting_Id, _ => _.MapFrom(src => string.IsNullOrEmpty(src.MeetingId) ? (int?)null : int.Parse(src.MeetingId)));

        }
    }
}
