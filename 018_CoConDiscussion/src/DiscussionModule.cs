/*
 * Registers the discussion types with Autofac: the service as one shared IDiscussionService built
 * when the container builds, and the ERS modules and controller freshly per resolution.
 */
using Autofac;
using CoCon.Framework;

namespace CoCon.Discussion
{
    public class DiscussionModule : ModuleBase
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<DiscussionErsModule>();
            builder.RegisterType<EducationErsModule>();
            builder.RegisterType<DiscussionService>().As<IDiscussionService>().SingleInstance().AutoActivate();
            builder.RegisterType<DiscussionController>();
        }
    }
}
