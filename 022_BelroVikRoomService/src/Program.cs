/*
 * Hosts the room service as a Windows service through Topshelf. Main first points the working
 * directory at the executable's folder, then builds a single RoomService, ties its Start and Stop
 * to the service lifecycle and forwards suspend and resume power events to it.
 */
using CoCon.AudioRouting;
using CoCon.Authorities;
using CoCon.Delegates;
using CoCon.Discussion;
using CoCon.Diagnostics;
using CoCon.Framework;
using CoCon.Framework.Configuration;
using CoCon.Framework.Connection;
using CoCon.Framework.Database;
using CoCon.Framework.Events;
using CoCon.Framework.Logging;
using CoCon.Framework.Scheduling;
using CoCon.Framework.Web;
using CoCon.License;
using CoCon.Meeting;
using CoCon.Notification;
using CoCon.Interpretation;
using CoCon.Legacy;
using BelroVik.Nameplates;
using CoCon.Recording;
using CoCon.Resources;
using CoCon.RoomManagement;
using CoCon.Signage;
using CoCon.StandbyScreen;
using CoCon.Video;
using CoCon.Voting;
using BelroVik.Synoptic;
using System;
using System.IO;
using Topshelf;

namespace BelroVik.RoomService
{
    class Program
    {
        /// <summary>
        /// A service started by the service controller begins in the system directory, so relative
        /// file paths would resolve there unless the current directory is reset first.
        /// </summary>
        static void Main(string[] args)
        {
            // set working directory
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);

            HostFactory.Run(x =>
            {
                x.Service<RoomService>(configurator =>
                {
                    configurator.ConstructUsing(s => new RoomService());

                    // Setup Start/Stop handlers for service
                    configurator.WhenStarted(s => s.Start());
                    configurator.WhenStopped(s => s.Stop());

                    configurator.WhenPowerEvent((s, host, arg) =>
                    {
                        // Only resume and suspend reach the service; any other power event code is
                        // ignored but still answered with true.
                        if (arg.EventCode == PowerEventCode.ResumeSuspend)
                        {
                            s.Resume();
                        }
                        else if (arg.EventCode == PowerEventCode.Suspend)
                        {
                            s.Suspend();
                        }
                        return true;
                    });
                });

                // Without this call the host never invokes the power event handler above.
                x.EnablePowerEvents();
            });
        }
    }
}
