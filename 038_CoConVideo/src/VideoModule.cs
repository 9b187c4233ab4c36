/*
 * Autofac module that registers the ERS wrapper and the configurations controller, and adds the
 * VideoMappingProfile to AutoMapper.
 */
using AutoMapper;
using Autofac;
using CoCon.Framework;

namespace CoCon.Video {
	public class VideoModule : ModuleBase {

		protected override void Load(ContainerBuilder builder) {
			builder.RegisterType<VideoErsModule>();
			builder.RegisterType<VideoConfigurationsController>();
		}

		public override void ConfigureMappings(IMapperConfigurationExpression cfg) {
			cfg.AddProfile<VideoMappingProfile>();
		}
	}
}
