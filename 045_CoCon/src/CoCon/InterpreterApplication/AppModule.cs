/*
 * Registers the interpreter application's main screens with Autofac as IMainScreen services, so
 * resolving all IMainScreen implementations yields these four.
 */
using Autofac;
using CoCon.Client.Framework.Caliburn.Shell;
using CoCon.InterpreterApplication.Configuration;
using CoCon.InterpreterApplication.Languages;
using CoCon.InterpreterApplication.Messaging;
using CoCon.InterpreterApplication.Monitoring;

namespace CoCon.InterpreterApplication
{
    public class AppModule : Module
    {
        /// <summary>
        /// Autofac returns a service's implementations in registration order, so moving a line here
        /// moves that screen's tab.
        /// </summary>
        protected override void Load(ContainerBuilder builder)
        {
            // The shell's main screens, in the order of their tabs.
            builder.RegisterType<MonitoringViewModel>().As<IMainScreen>();
            builder.RegisterType<MessagingViewModel>().As<IMainScreen>();
            builder.RegisterType<LanguagesViewModel>().As<IMainScreen>();
            builder.RegisterType<ConfigurationViewModel>().As<IMainScreen>();
        }
    }
}
