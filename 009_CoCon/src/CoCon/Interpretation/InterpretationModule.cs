/*
 * Registers the interpretation types with Autofac and adds their AutoMapper profile to the shared
 * mapping configuration.
 */
using Autofac;
using CoCon.Framework;

namespace CoCon.Interpretation
{
    public class InterpretationModule : ModuleBase
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<InterpretationTranslator>();
            builder.RegisterType<InteractioErsModule>();
            builder.RegisterType<MessagingErsModule>();
            builder.RegisterType<InterpretationErsModule>();
            
            // The service is a single shared instance created as soon as the container is built,
            // while the other types get a new instance each time they are resolved.
            builder.RegisterType<InterpretationService>().As<IInterpretationService>().SingleInstance()
                .AutoActivate();

            builder.RegisterType<InterpretationConfigurationsController>();
            builder.RegisterType<InterpretationController>();
        }

        public override void ConfigureMappings(AutoMapper.IMapperConfigurationExpression cfg)
        {
            cfg.AddProfile<InterpretationMappingProfile>();
        }
    }
}
