using BelroVik.AudioRouting;
using BelroVik.Authorities;
using BelroVik.Delegates;
using BelroVik.Discussion;
using BelroVik.Diagnostics;
using BelroVik.Framework;
using BelroVik.Framework.Configuration;
using BelroVik.Framework.Connection;
using BelroVik.Framework.Database;
using BelroVik.Framework.Events;
using BelroVik.Framework.Logging;
using BelroVik.Framework.Scheduling;
using BelroVik.Framework.Web;
using BelroVik.License;
using BelroVik.Meeting;
using BelroVik.Notification;
using BelroVik.Interpretation;
using BelroVik.Legacy;
using BelroVik.Nameplates;
using BelroVik.Recording;
using BelroVik.Resources;
using BelroVik.RoomManagement;
using BelroVik.Signage;
using BelroVik.StandbyScreen;
using BelroVik.Video;
using BelroVik.Voting;
using BelroVik.Synoptic;
using System;
using System.IO;
using Topshelf;

namespace BelroVik.RoomService
{
    class Program
    {
        /// <summary>
        /// Service entry point: Topshelf parses the command line, so the same executable installs,
        /// uninstalls or runs the service.
        /// </summary>
        static void Main(string[] args)
        {
            // set working directory
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);

            // Run blocks until the service stops.
            HostFactory.Run(x =>
            {
                x.Service<RoomService>(configurator =>
                {
                    configurator.ConstructUsing(s => new RoomService());

                    // Setup Start/Stop handlers for service
                    configurator.WhenStarted(s => s.Start());
                    configurator.WhenStopped(s => s.Stop());

                    // Only ResumeSuspend and Suspend reach the service; any other power event is
                    // ignored.
                    configurator.WhenPowerEvent((s, host, arg) =>
                    {
                        if (arg.EventCode == PowerEventCode.ResumeSuspend)
                        {
                            s.Resume();
                        }
                        else if (arg.EventCode == PowerEventCode.Suspend)
                        {
                            s.Suspend();
                        }
                        // Returning true lets Windows go on with the power change; false would ask
                        // to veto it.
                        return true;
                    });
                });

                // Without this call Windows never delivers power events, so the handler above
                // would never run.
                x.EnablePowerEvents();
            });
        }
    }
}
