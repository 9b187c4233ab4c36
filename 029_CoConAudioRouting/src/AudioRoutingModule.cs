/*
 * Registers the audio routing types with Autofac and adds their mapping profile to AutoMapper.
 */
using Autofac;
using CoCon.Framework;

namespace CoCon.AudioRouting
{
    public class AudioRoutingModule : ModuleBase
    {
        protected override void Load( ContainerBuilder builder )
        {
            builder.RegisterType<AudioRoutingTranslator>();
            builder.RegisterType<AudioRoutingErsModule>();
            // The service is a single shared instance created as soon as the container is built,
            // so both controllers share it and its state. The other types get a new instance each
            // time they are resolved.
            builder.RegisterType<AudioRoutingService>().As<IAudioRoutingService>().SingleInstance().AutoActivate();

            builder.RegisterType<AudioRoutingController>();
            builder.RegisterType<AudioRoutingConfigurationsController>();
        }

        public override void ConfigureMappings( AutoMapper.IMapperConfigurationExpression cfg )
        {
            cfg.AddProfile<AudioRoutingMappingProfile>();
        }
    }
}
