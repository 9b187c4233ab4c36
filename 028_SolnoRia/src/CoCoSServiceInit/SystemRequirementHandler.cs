/*
 * Start-up step that refuses to continue while ports the application needs are taken. It asks the
 * room service for system requirement issues, then tests and closes each client plugin and
 * collects the plugins whose port is already in use. On any conflict it logs the ports, shows a
 * warning on the UI thread and ends the process through ShutdownApplications. Before that it stops
 * the room server service when running as administrator. With no conflict, it hands the server to
 * the successor.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.ServiceModel;
using System.ServiceProcess;
using System.Windows;
using System.Windows.Threading;
using SolnoRia.ClientRouter;
using SolnoRia.Processor.Services.SystemHealth;

namespace SolnoRia.CoCoSServiceInit
{
    public class SystemRequirementHandler : Handler
    {
        private static readonly NLog.Logger _logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// True when the current Windows identity is in the built-in Administrators role. Any
        /// exception while checking gives false, which makes ShutdownApplications skip stopping the
        /// service.
        /// </summary>
        private bool IsAdministrationRules()
        {
            try
            {
                using (var user = System.Security.Principal.WindowsIdentity.GetCurrent())
                {
                    return new System.Security.Principal.WindowsPrincipal(user)
                        .IsInRole(System.Security.Principal.WindowsBuiltInRole.Administrator);
                }
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Maps plugin name to port for each client plugin whose Test threw
        /// AddressAlreadyInUseException. It is cleared at the start of each request, so results do
        /// not carry over between requests.
        /// </summary>
        private Dictionary<string, int> _blockingPorts = new Dictionary<string, int>();
        public override void HandleRequest(CoCoSServer server)
        {
            _blockingPorts.Clear();
            // Starts empty so that a failed fetch below leaves an empty issue list rather than
            // null.
            List<SystemRequirementIssue> issues = new List<SystemRequirementIssue>();

            try
            {
                issues = server.Processor.RoomServiceManagement.FetchSystemRequirementIssues();
            }
            catch (EndpointNotFoundException ex)
            {
                _logger.Error(ex.Message);
                // An unreachable room service endpoint is treated as a taken port. The warning
                // goes through the UI dispatcher, and Invoke waits for the delegate to return
                // before the process is killed.
                System.Windows.Application.Current.Dispatcher.Invoke(
                    (Action) (() =>
                    {
                        WarningWindow w = new WarningWindow();
                        w.Show("CoCon communication port 5000 is occupied by other application.");
                    }));
                this.ShutdownApplications();
            }
            catch (Exception e)
            {
                // Any other failure is only logged, and the check continues with an empty issue
                // list.
                _logger.Error(e.Message);
            }

            foreach (IClientManagerPlugin client in server.ClientRouter.ClientPlugins)
            {
                try
                {
                    client.Test();
                }
                catch (AddressAlreadyInUseException ex)
                {
                    // Plugin names must be unique, because Dictionary.Add throws for a repeated
                    // ThisName.
                    _blockingPorts.Add(client.ThisName, client.Port);
                    _logger.Error(ex.Message);
                }
                catch (Exception e)
                {
                    _logger.Error(e.Message);
                }
                finally
                {
                    // Each plugin is closed after its test, whether the test passed or threw.
                    client.Close();
                }
            }
            if (_blockingPorts.Any() || issues.Any())
            {
                   // Plugin ports come first, then issue ports, joined with commas. For example, a
                   // blocked plugin on 8080 and an issue on 5001 give "port 8080,5001 are
                   // occupied".
                   var message = "CoCon communication port " + string.Join(",", _blockingPorts.Select(x => x.Value.ToString()).Concat(issues.Select(x => x.Port.ToString())).ToArray())+ " are occupied by other application.";
                _logger.Error(message);
                System.Windows.Application.Current.Dispatcher.Invoke(
                    (Action) (() =>
                    {
                        WarningWindow w = new WarningWindow();
                        w.Show(message);
                    }));
                // Does not return, because the process is killed, so the successor never runs
                // after a conflict.
                this.ShutdownApplications();

            }
            else
            {
                Successor.HandleRequest(server);
            }
        }

        /// <summary>
        /// Stops the room server Windows service if it exists and is running and the user is an
        /// administrator. It then kills the current process in every case.
        /// </summary>
        private void ShutdownApplications()
        {
            if (IsAdministrationRules())
            {
                // If administator don't need confirm.
                string processRoomService = "CoConRoomServer";
                if (ServiceHelp.IsServiceIsExisted(processRoomService))
                {
                    ServiceController sc = new ServiceController(processRoomService);
                    if (sc.Status == ServiceControllerStatus.Running)
                    {
                        _logger.Trace("try to stop service : " + processRoomService + ".");
                        sc.Stop();
                        // No timeout is given, so this waits until the service reports Stopped.
                        sc.WaitForStatus(ServiceControllerStatus.Stopped);
                        _logger.Trace("service : " + processRoomService + " stopped.");
                    }
                }
            }
            else
            {
                _logger.Warn("No permission to shut down the CoCon service");
            }

            Process.GetCurrentProcess()
                .Kill(); // Kill current application process in any case if find blocking points
        }
    }
}
