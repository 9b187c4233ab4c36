/*
 * Builds a three-row connection status list and opens the connections and health dialogs through
 * the injected window manager. Each read of Connections queries the connection service again and
 * blocks the caller up to two seconds; on timeout or communication failure the status stays null
 * and all three rows show disconnected.
 */
using Caliburn.Micro;
using CoCon.Client.Framework.Services.Connection;
using System;
using System.ServiceModel;

namespace CoCon.Client.Framework.Caliburn.Shell
{
    public class StatusViewModel : Screen
    {
        protected IWindowManager WindowManager { get; private set; }
        protected IConnectionService ConnectionService { get; private set; }

        public StatusViewModel(
            IWindowManager windowManager,
            IConnectionService connectionService)
        {
            WindowManager = windowManager;
            ConnectionService = connectionService;
        }

        public IObservableCollection<ConnectionViewModel> Connections
        {
            get
            {
                const double timeout = 2000;

                SystemStatus systemStatus = null;

                try
                {
                    var task = ConnectionService.GetSystemStatusAsync();
                    // On timeout Wait returns false and the late result is dropped; a faulted task
                    // throws AggregateException here, caught below if it wraps a
                    // CommunicationException.
                    if (task.Wait(TimeSpan.FromMilliseconds(timeout)))
                    {
                        systemStatus = task.Result;
                    }
                }
                catch (CommunicationException)
                {
                }
                catch (AggregateException ex) when (ex.InnerException is CommunicationException)
                {
                }

                var connections = new BindableCollection<ConnectionViewModel>();
                // The server row counts as connected exactly when a status reply arrived in time.
                connections.Add(new ConnectionViewModel
                {
                    Name = Resources.Localization.Strings.Status_Connections_Server,
                    IsConnected = systemStatus != null
                });
                // With no reply, the null-conditional plus ?? false marks this and the database
                // row disconnected.
                connections.Add(new ConnectionViewModel
                {
                    Name = Resources.Localization.Strings.Status_Connections_CentralUnit,
                    IsConnected = systemStatus?.IsCentralUnitConnected ?? false
                });
                connections.Add(new ConnectionViewModel
                {
                    Name = Resources.Localization.Strings.Status_Connections_Database,
                    IsConnected = systemStatus?.IsDatabaseConnected ?? false
                });

                return connections;
            }
        }

        public void OpenConnections()
        {
            // Set before showing so the dialog takes its title from this screen, which also serves
            // as the dialog's view model.
            DisplayName = Resources.Localization.Strings.Status_Connections;
            WindowManager.ShowDialog(this, "ConnectionsView");
        }

        public void OpenHealthIssues()
        {
            // These settings are applied to the new window, keeping it fixed at 600 by 400 instead
            // of sizing to content.
            dynamic settings = new System.Dynamic.ExpandoObject();
            settings.SizeToContent = false;
            settings.Width = 600;
            settings.Height = 400;

            WindowManager.ShowDialog(IoC.Get<SystemHealthViewModel>(), null, settings);
        }
    }
}
