/*
 * Autofac registrations: the ERS module under its own type and the service behind
 * IStandbyScreenService, so the container can supply the module to the service's constructor.
 */
using Autofac;
using CoCon.Framework;

namespace CoCon.StandbyScreen
{
	public class StandbyScreenModule : ModuleBase
	{
		protected override void Load(ContainerBuilder builder)
		{
			builder.RegisterType<StandbyScreenErsModule>();

			builder.RegisterType<StandbyScreenService>()
				.As<IStandbyScreenService>();
		}
	}
}
