/*
 * Bootstraps the application through the framework's Caliburn bootstrapper, with ShellViewModel as
 * the root view model, and adds nothing of its own.
 */
using Caliburn.Micro;
using Autofac;
using CoCon.AudioApplication.Shell;
using CoCon.AudioApplication.Configuration;
using CoCon.AudioApplication.Configuration.Advanced;
using CoCon.AudioApplication.Configurations;

namespace CoCon.AudioApplication
{
    public class AppBootstrapper : CoCon.Client.Framework.Caliburn.AppBootstrapper<ShellViewModel>
    {        
    }
}
