/*
 * Abstract main-window conductor that hosts the registered main screens as tabs, keeps one of them
 * active and tracks the connection to the event publisher service. Activation checks the license,
 * makes a first connection attempt on the dispatcher and starts a one-shot timer. Each timer pass
 * sends a keep-alive if connected and retries the connection otherwise, then restarts the timer,
 * which gives a loop of roughly five seconds. A non-null publisher proxy means connected, and
 * three failed keep-alives in a row tear the connection down. CentralUnitConnectionChanged
 * messages drive CanNavigate and desktop alerts, and IsBusy combines both states.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Timers;
using System.Windows;
using System.Windows.Threading;
using Caliburn.Micro;
using CoCon.Client.Framework.Properties;
using CoCon.Client.Framework.Services;
using CoCon.Client.Framework.Services.Connection;
using CoCon.Client.Framework.Services.EventPublisher;
using CoCon.Client.Framework.Services.License;
using MahApps.Metro.IconPacks;
using Telerik.Windows.Controls;
using Application = System.Windows.Application;
using Timer = System.Timers.Timer;

namespace CoCon.Client.Framework.Caliburn.Shell
{
    public abstract class ShellViewModel : Conductor<IMainScreen>.Collection.OneActive, IHandle<CentralUnitConnectionChanged>
    {
        private readonly ILog _log = LogManager.GetLog(typeof(ShellViewModel));
        protected readonly ILicenseService LicenseService;
        private IEventPublisherService _eventPublisherService;
        private readonly IConnectionService _connectionService;
        private readonly IEnumerable<IMainScreen> _mainScreens;
        private readonly IEventAggregator _eventAggregator;
        private readonly RadDesktopAlertManager _desktopAlertManager;
        private readonly Timer _connectionTimer;
        /// <summary>
        /// Milliseconds from the end of one timer pass to the next, because AutoReset is off and
        /// the handler restarts the timer.
        /// </summary>
        private const int KeepAliveInterval = 5000;
        /// <summary>
        /// At the 5000 ms interval, three consecutive failures mean at least about 15 seconds
        /// without a reply before Disconnect runs.
        /// </summary>
        private const int MaxNumberOfKeepAliveAttempts = 3;
        /// <summary>
        /// Identifies this client to the publisher; it is replaced on disconnect so the next
        /// subscription uses a fresh id.
        /// </summary>
        private string _clientId;
        private int _numberOfFailedKeepAliveAttempts;
        private bool _canNavigate;

        public bool CanNavigate
        {
            get { return _canNavigate; }
            set
            {
                _canNavigate = value;
                NotifyOfPropertyChange(() => CanNavigate);
                // IsBusy reads CanNavigate, so bindings to IsBusy must be refreshed too.
                NotifyOfPropertyChange(() => IsBusy);
            }
        }

        public Visibility MenuItemsVisibility
        {
            get
            {
                // With zero or one main screen there is nothing to switch between, so the menu is
                // collapsed.
                if (_mainScreens.Count() <= 1)
                {
                    return Visibility.Collapsed;
                }

                return Visibility.Visible;
            }
        }

        protected ShellViewModel(string applicationName)
        {
            DisplayName = applicationName;
            _mainScreens = IoC.Get<IEnumerable<IMainScreen>>();

            _connectionService = IoC.Get<IConnectionService>();
            LicenseService = IoC.Get<ILicenseService>();
            _clientId = Guid.NewGuid().ToString();
            // With AutoReset off, each pass finishes before the handler restarts the timer, so
            // ticks never overlap; Elapsed runs on a thread-pool thread because no
            // SynchronizingObject is set.
            _connectionTimer = new Timer
            {
                Interval = KeepAliveInterval,
                AutoReset = false
            };
            _connectionTimer.Elapsed += ConnectionTimerOnElapsed;
            _numberOfFailedKeepAliveAttempts = 0;

            // Subscribe to event aggregator
            _eventAggregator = IoC.Get<IEventAggregator>();
            _eventAggregator.Subscribe(this);

            // Desktop alerts appear at the bottom right of the screen.
            _desktopAlertManager = new RadDesktopAlertManager(AlertScreenPosition.BottomRight, 5);
        }

        private void ConnectionTimerOnElapsed(object sender, ElapsedEventArgs elapsedEventArgs)
        {
            try
            {
                if (IsConnected)
                {
                    SendKeepAlive();
                }
                else
                {
                    TryConnecting();
                }
            }
            finally
            {
                // Restarting in finally keeps the loop alive even if the keep-alive or connection
                // attempt throws.
                _connectionTimer.Start();
            }
        }
        
        /// <summary>
        /// If Subscribe throws, no proxy is stored, IsConnected stays false and the next tick
        /// retries. Any failure after that point is only logged, while the connection stays
        /// recorded.
        /// </summary>
        private void TryConnecting()
        {
            try
            {
                var eventPublisherService = IoC.Get<IEventPublisherService>();
                eventPublisherService.Subscribe(_clientId);                
                _eventPublisherService = eventPublisherService;
                _numberOfFailedKeepAliveAttempts = 0;
                CanNavigate = _connectionService.GetSystemStatus().IsCentralUnitConnected;                
                
                // Tabs are added only when the list is empty, that is, on the first connect and
                // after Disconnect cleared them.
                if (!Items.Any())
                {
                    Items.AddRange(_mainScreens);

                    if (Items.Any())
                    {
                        ActivateItem(Items.First());
                    }
                }

                // IsConnected has just changed, so bindings to IsBusy must re-evaluate.
                NotifyOfPropertyChange(() => IsBusy);
            }
            catch (Exception e)
            {
                _log.Error(e);
            }
        }

        private void SendKeepAlive()
        {
            try
            {
                _eventPublisherService.KeepAlive();
                _numberOfFailedKeepAliveAttempts = 0;
            }
            catch (Exception)
            {
                // The counter resets on a successful reconnect and on a successful keep-alive.
                _numberOfFailedKeepAliveAttempts++;
                // Example: the first and second failures only raise the counter; the third in a
                // row calls Disconnect.
                if (_numberOfFailedKeepAliveAttempts >= MaxNumberOfKeepAliveAttempts)
                {
                    Disconnect();
                }
            }
        }

        private void Disconnect()
        {
            Items.Clear();
            // The cast relies on the proxy from IoC being a WCF client channel; clearing the field
            // afterwards makes IsConnected false.
            CloseChannel((IClientChannel) _eventPublisherService);
            _eventPublisherService = null;
            // A new id makes the next TryConnecting subscribe as a fresh client.
            _clientId = Guid.NewGuid().ToString();
            NotifyOfPropertyChange(() => IsBusy);
            _log.Info("Disconnected...");
        }

        /// <summary>
        /// Close shuts the channel down gracefully but can throw on a faulted channel; Abort then
        /// tears it down at once.
        /// </summary>
        private void CloseChannel(IClientChannel proxy)
        {
            try
            {
                proxy.Close();
            }
            catch (Exception )
            {
                proxy.Abort();
            }
        }

        protected override async void OnActivate()
        {
            if (ValidateLicense())
            {
                // The first attempt runs on the UI dispatcher and is awaited, so the timer starts
                // only after that attempt has finished.
                await Application.Current.Dispatcher.BeginInvoke((Action) TryConnecting);
                _connectionTimer.Start();
            }
            else
            {
                TelerikWindowManager.Alert($"Error", $"This application does not have valid license.");
                TryClose();
            }
        }

        /// <summary>
        /// Subclasses override this to enforce licensing; the base version returns true.
        /// </summary>
        protected virtual bool ValidateLicense()
        {
            return true;
        }

        protected override void OnDeactivate(bool close)
        {
            // The timer is stopped before unsubscribing; errors from Unsubscribe are swallowed so
            // that deactivation still completes.
            _connectionTimer.Stop();
            if (IsConnected)
            {
                try
                {
                    _eventPublisherService.Unsubscribe(_clientId);
                }
                catch (Exception )
                {
                }
            }
            _eventAggregator.Unsubscribe(this);
            base.OnDeactivate(close);
        }

        public bool IsConnected => _eventPublisherService != null;

        /// <summary>
        /// Example: connected, CanNavigate false, and an active screen that does not need the
        /// central unit gives false; with no active screen it gives true.
        /// </summary>
        public bool IsBusy => !IsConnected || (!CanNavigate && (ActiveItem == null || ActiveItem.NeedsCentralUnitConnection));
        
        public void OpenSettings()
        {
            IoC.Get<IWindowManager>().ShowDialog(Settings);
        }

        /// <summary>
        /// Resolved from IoC on every access, so instance lifetime follows the container
        /// registration.
        /// </summary>
        public SettingsViewModel Settings => IoC.Get<SettingsViewModel>();

        public StatusViewModel Status => IoC.Get<StatusViewModel>();
        
        public virtual void Handle(CentralUnitConnectionChanged message)
        {
            // Alerts only on a state change, either lost while CanNavigate was true or restored
            // while it was false; a repeated message with the same state shows nothing.
            if (!message.IsConnected && CanNavigate)
            {
                _desktopAlertManager.ShowAlert(new DesktopAlertParameters()
                {
                    Header = "Warning",
                    Content = "Lost connection with Central Unit",
                    IconMargin = new Thickness(10),
                    Icon = new PackIconMaterial() {Kind = PackIconMaterialKind.LanDisconnect, Width = 36, Height = 36}
                });
            }
            else if (message.IsConnected && !CanNavigate)
            {
                _desktopAlertManager.ShowAlert(new DesktopAlertParameters()
                {
                    Header = "Info",
                    Content = "Connection with Central Unit restored",
                    IconMargin = new Thickness(10),
                    Icon = new PackIconMaterial() {Kind = PackIconMaterialKind.LanConnect, Width = 36, Height = 36}
                });
            }

            CanNavigate = message.IsConnected;
        }
    }
}
