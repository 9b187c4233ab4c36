using Autofac;
using CoCon.Framework.Events.Application;

namespace CoCon.Framework.Events
{
    /// <summary>
    /// Registers the one in-process event publisher that every module publishes and subscribes through.
    /// </summary>
    public class EventsModule : ModuleBase
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<ApplicationEventPublisher>().As<IApplicationEventPublisher>().SingleInstance();
        }
    }
}
