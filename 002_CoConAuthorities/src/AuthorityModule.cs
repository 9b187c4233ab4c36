/*
 * Wires the authorities feature into the host: Load registers the controller and service with
 * Autofac, and ConfigureMappings adds the authority mapping profile to the AutoMapper
 * configuration it is handed.
 */
using AutoMapper;
using Autofac;
using CoCon.Framework;
using CoCon.Authorities.BLL;
using CoCon.Authorities.AutoMapperProfiles;

namespace CoCon.Authorities
{
    public class AuthorityModule : ModuleBase
    {

        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<AuthoritiesController>();
            builder.RegisterType<AuthorityService>();
        }

        public override void ConfigureMappings(IMapperConfigurationExpression cfg)
        {
            cfg.AddProfile<AuthorityMappingProfile>();
        }
    }
}
