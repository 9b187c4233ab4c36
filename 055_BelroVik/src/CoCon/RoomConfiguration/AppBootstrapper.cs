/*
 * Starts the application with ShellViewModel as the root view model and, on exit, saves the user
 * settings before the base exit handling runs.
 */
using Autofac;
using CoCon.Client.Framework.Caliburn;
using CoCon.RoomConfiguration.Shell;
using System;

namespace CoCon.RoomConfiguration
{
    public class AppBootstrapper : AppBootstrapper<ShellViewModel>
    {
        protected override void OnExit(object sender, EventArgs e)
        {
            Properties.Settings.Default.Save();
            base.OnExit(sender, e);
        }
    }
}
