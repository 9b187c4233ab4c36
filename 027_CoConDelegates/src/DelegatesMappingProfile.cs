/*
 * Configures AutoMapper conversions for delegate request data. Details map back to request data
 * with groups reduced to their ids. Request data converts to Models.DelegateData with voting right
 * forced to true and weight to 1 whatever the source says, while the address is translated and
 * groups are copied as given.
 */
using System.Linq;
using AutoMapper;
using CoCon.Delegates.V1.Models;
using CoCon.Framework.Extensions;

namespace CoCon.Delegates
{
    public class DelegatesMappingProfile : Profile
    {
        public DelegatesMappingProfile()
        {
            CreateMap<DelegateDetails, DelegateData>().ForMember(d => d.Groups, opt => opt.MapFrom(d => d.Groups.Select(g => g.Id)));
            CreateMap<DelegateData, Models.DelegateData>().ConvertUsing(from => new Models.DelegateData()
                {
                    Title =  from.Title,
                    FirstName = from.FirstName,
                    MiddleName = from.MiddleName,
                    LastName = from.LastName,
                    VotingRight = true,
                    VotingWeight = 1,
                    Address = from.Address.Translate<Models.AddressInfo>(),
                    Groups = from.Groups
                });
        }
    }
}
