/*
 * Backs the login screen: each time it is activated it searches the network for room servers with
 * UDP WS-Discovery and fills Servers with one RoomServerViewModel for each endpoint that resolved
 * without error. The user either picks a listed server or switches to manual entry and types an
 * IPv4 address. CanLogin gates Login on that choice. Login writes the chosen address to
 * application settings and raises LoginFinished, and the settings are saved when the screen
 * deactivates.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Threading.Tasks;
using System.Xml.Linq;
using CoCon.Client.Framework.Services.Connection;
using Caliburn.Micro;
using System.ServiceModel;
using System.ServiceModel.Discovery;

namespace CoCon.Client.Framework.Caliburn.Shell
{
    /// <summary>
    /// Display row for one discovered server; Host stays empty unless the endpoint address is a DNS
    /// name, and IpAddress may be null.
    /// </summary>
    public class RoomServerViewModel
    {
        public string Name { get; set; }
        public string Host { get; set; }
        public string IpAddress { get; set; }
        public string Version { get; set; }
    }

    public class LoginViewModel : Screen
    {
        /// <summary>
        /// Raised by Login with true, after the chosen address has been written to settings.
        /// </summary>
        public event EventHandler<bool> LoginFinished;
        public IObservableCollection<RoomServerViewModel> Servers { get; }
        private RoomServerViewModel _selectedRoomServer;
        public RoomServerViewModel SelectedRoomServer
        {
            get { return _selectedRoomServer; }
            set
            {
                _selectedRoomServer = value;
                NotifyOfPropertyChange(() => SelectedRoomServer);
                NotifyOfPropertyChange(() => CanLogin);
            }
        }
        private bool _isBusy;
        public bool IsBusy
        {
            get { return _isBusy; }
            set
            {
                _isBusy = value;
                NotifyOfPropertyChange(() => IsBusy);
            }
        }

        /// <summary>
        /// Reads and writes the setting directly without change notification; the value is only
        /// persisted when OnDeactivate saves the settings.
        /// </summary>
        public bool RememberRoomServer
        {
            get
            {
                return Properties.Settings.Default.RememberRoomServer;
            }
            set
            {
                Properties.Settings.Default.RememberRoomServer = value;
            }
        }

        private bool _manualIpEntry;

        public bool ManualIpEntry
        {
            get { return _manualIpEntry; }
            set
            {
                _manualIpEntry = value;
                NotifyOfPropertyChange(() => ManualIpEntry);
                NotifyOfPropertyChange(() => IsManualIpVisible);
                NotifyOfPropertyChange(() => CanLogin);
            }
        }

        /// <summary>
        /// Mirrors ManualIpEntry for visibility binding, which is why ManualIpEntry's setter also
        /// raises this property's change notice.
        /// </summary>
        public bool IsManualIpVisible
        {
            get
            {
                return ManualIpEntry;
            }
        }

        public bool MenuBarIsVisible
        {
            get { return false; }
        }

        private string _ipAddress;
        public string IpAddress
        {
            get { return _ipAddress; }
            set
            {
                _ipAddress = value;
                NotifyOfPropertyChange(() => IpAddress);
                NotifyOfPropertyChange(() => CanLogin);
            }
        }

        private string _displayTitle;
        public string DisplayTitle
        {
            get { return _displayTitle; }
            set
            {
                _displayTitle = value;
                NotifyOfPropertyChange(() => DisplayTitle);
            }
        }

        public LoginViewModel()
        {
            DisplayName = "Login";
            Servers = new BindableCollection<RoomServerViewModel>();
            // The default manual address passes IsValidIpAddress, so CanLogin turns true as soon
            // as manual entry is switched on.
            _ipAddress = "127.0.0.1";
            DisplayTitle = $"{DisplayName} ({Assembly.GetExecutingAssembly().GetName().Version})";
        }

        protected override async void OnActivate()
        {
            await RefreshServers();
        }

        protected override void OnDeactivate(bool close)
        {
            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Discovery window in seconds, which grows by one on every refresh: the first search waits
        /// 1 s, the second 2 s, and so on.
        /// </summary>
        private int _maxDiscoveryDuration = 1;
        public async Task RefreshServers()
        {
            var client = new DiscoveryClient(new UdpDiscoveryEndpoint());
            var findCriteria = new FindCriteria(typeof(IConnectionService)) {Duration = TimeSpan.FromSeconds(_maxDiscoveryDuration++)};
            IsBusy = true;
            // Cleared before the await, so the list stays empty while discovery runs.
            Servers.Clear();
            var result = await client.FindTaskAsync(findCriteria);
            // Endpoints are resolved in parallel, and any that throw, such as on a DNS timeout or
            // a scope host that is not an IP literal, become null and are filtered out.
            Servers.AddRange((await Task.WhenAll(result.Endpoints.Select(async e =>
            {
                try
                {
                    // IpAddress comes from the first scope that answers a ping, or from the
                    // address itself if it is IPv4, or else from a DNS lookup.
                    return new RoomServerViewModel
                    {
                        Name = await GetRoomName(e.Address),
                        Host = e.Address.Uri.HostNameType == UriHostNameType.Dns ? e.Address.Uri.Host : string.Empty,
                        IpAddress = e.Scopes.Any()
                            ? e.Scopes.FirstOrDefault(uri => TestPing(uri))?.Host
                            : (e.Address.Uri.HostNameType == UriHostNameType.IPv4
                                ? e.Address.Uri.Host
                                : await GetIpAddress(e.Address)),
                        Version = e.Extensions.FirstOrDefault(o => o.Name == "Version")?.Value
                    };
                }
                catch (Exception)
                {
                    return null;
                }
            }))).Where(s => s != null));
            IsBusy = false;
        }

        /// <summary>
        /// Blocks for up to one second, and the scope's host must be a literal IP address or Parse
        /// throws.
        /// </summary>
        private bool TestPing(Uri uri)
        {
            var ping = new Ping();
            var reply = ping.Send(IPAddress.Parse(uri.Host), 1000);

            return reply.Status == IPStatus.Success;
        }

        /// <summary>
        /// Gives the DNS lookup one second and returns the last IPv4 address, or null if there is
        /// none; a timeout throws so that the caller drops the endpoint.
        /// </summary>
        private async Task<string> GetIpAddress(EndpointAddress e)
        {
            var task = Dns.GetHostEntryAsync(e.Uri.Host);
            if (await Task.WhenAny(task, Task.Delay(1000)) == task)
                return task.Result.AddressList.LastOrDefault(ip => ip.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)?.ToString();
            else
                throw new TimeoutException();
        }
        /// <summary>
        /// Asks the server for its room name over unsecured net.tcp and falls back to UNKNOWN after
        /// one second or on any error.
        /// </summary>
        private async Task<string> GetRoomName(EndpointAddress e)
        {
            using (var client = new ConnectionServiceClient(new NetTcpBinding(SecurityMode.None, true), e))
                try
                {
                    var resultTask = client.GetRoomNameAsync();
                    return await Task.WhenAny(resultTask, Task.Delay(1000)) == resultTask ? resultTask.Result : "UNKNOWN";
                }
                catch (Exception)
                {
                    return "UNKNOWN";
                }
        }

        /// <summary>
        /// Manual mode needs a valid dotted IPv4 address; otherwise a server must be selected.
        /// </summary>
        public bool CanLogin => ManualIpEntry ? IsValidIpAddress(IpAddress) : SelectedRoomServer != null;
        public void Login()
        {
            // In server mode the stored value can be null when no scope answered a ping or the
            // lookup found no IPv4 address.
            Properties.Settings.Default.RoomServerIp = ManualIpEntry ? IpAddress : SelectedRoomServer.IpAddress;
            LoginFinished?.Invoke(this, true);
        }
        private bool IsValidIpAddress(string ip)
        {
            // Requires exactly four non-empty dot-separated parts before TryParse, so a short form
            // such as 10.1, which TryParse would accept, is rejected; null also fails here.
            if (ip?.Split(new[] { '.' }, StringSplitOptions.RemoveEmptyEntries).Length != 4) return false;
            IPAddress address;
            return IPAddress.TryParse(ip, out address);
        }
    }
}
