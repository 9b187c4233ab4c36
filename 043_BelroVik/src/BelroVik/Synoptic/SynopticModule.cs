using Autofac;
using AutoMapper;
using CoCon.Framework;
using BelroVik.Synoptic.Application;
using BelroVik.Synoptic.Domain;
using BelroVik.Synoptic.Infrastructure;

namespace BelroVik.Synoptic
{
    public class SynopticModule : ModuleBase
    {
        /// <summary>
        /// (Override) Loads the <see cref="T:Autofac.ContainerBuilder" />
        /// with the registrations defined by this module.
        /// </summary>
        /// <inheritdoc />
        protected override void Load(ContainerBuilder builder)
        {
            // The unit of work, repository and service are single instances, so every request
            // shares one database context for the lifetime of the container.
            builder.RegisterType<LegacyUnitOfWork>().As<IUnitOfWork>().SingleInstance();
            builder.RegisterType<LegacyRoomSynopticRepository>().As<IRoomSynopticRepository>().SingleInstance();
            builder.RegisterType<RoomSynopticService>().As<IRoomSynopticService>().SingleInstance();
            // The controller is registered per resolve, but its service and everything under it
            // are the shared single instances above.
            builder.RegisterType<SynopticsController>();
        }

        /// <summary>
        /// Configures the automapper mappings for the room synoptics.
        /// </summary>
        public override void ConfigureMappings(IMapperConfigurationExpression cfg)
        {
            // The mapping profile is added here so the synoptic mappings are part of the shared
            // AutoMapper configuration.
            cfg.AddProfile(new RoomSynopticMappingProfile());
        }
    }
}
