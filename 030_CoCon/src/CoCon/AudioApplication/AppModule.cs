/*
 * Autofac module that registers ConfigurationsViewModel as IMainScreen, so the container supplies
 * it wherever a main screen is requested.
 */
using CoCon.Client.Framework.Caliburn.Shell;
using Autofac;
using CoCon.AudioApplication.Configurations;

namespace CoCon.AudioApplication
{
    public class AppModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<ConfigurationsViewModel>()
                .As<IMainScreen>();
        }        
    }
}
