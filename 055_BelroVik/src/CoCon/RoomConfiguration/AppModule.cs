/*
 * Registers the room configuration view models with Autofac: the synoptic list, booth
 * configuration and default container view models as IMainScreen, so asking the container for
 * every IMainScreen yields these three, and the remaining five only under their own concrete type.
 */
using Autofac;
using CoCon.Client.Framework.Caliburn.Shell;
using CoCon.RoomConfiguration.EditBooth;
using CoCon.RoomConfiguration.RoomDefaults;
using CoCon.RoomConfiguration.RoomSynoptic;

namespace CoCon.RoomConfiguration
{
    public class AppModule : global::Autofac.Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<RoomSynopticListViewModel>().As<IMainScreen>();
            builder.RegisterType<BoothConfigurationViewModel>().As<IMainScreen>();
            builder.RegisterType<DefaultContainerViewModel>().As<IMainScreen>();
            builder.RegisterType<DefaultsViewModel>();
            builder.RegisterType<DefaultNameplateViewModel>();
            builder.RegisterType<TabConfigurationViewModel>();
            builder.RegisterType<RoleManagementViewModel>();
            builder.RegisterType<StandbyScreenViewModel>();
        }
    }
}
