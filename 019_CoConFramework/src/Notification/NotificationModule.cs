using Autofac;
using CoCon.Framework;

namespace CoCon.Notification
{
    /// <summary>
    /// The notification events REST API: the last application event of each kind, e.g.
    /// api/v2/notification/events/voting/votingsessionstatechanged.
    /// </summary>
    public class NotificationModule : ModuleBase
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<NotificationEvents>().SingleInstance();
            builder.RegisterType<NotificationController>();
        }

        public override void Start(IApplicationContext context)
        {
            base.Start(context);
            context.Container.Resolve<NotificationEvents>().Subscribe();
        }
    }
}
