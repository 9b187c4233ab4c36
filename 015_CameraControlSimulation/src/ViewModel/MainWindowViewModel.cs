/*
 * Backs the main window. Its properties notify the view and hold the connection settings and the
 * received-message log. ApplySettings first detaches and shuts down every service that exists. If
 * CameraOnOrOff is 0, it then starts one of three modes: the reused ZalrorenTcpClass as an active
 * TCP client, a new TCPIPService as a passive listener, or a new UDPService. The services call
 * DataArrival from their worker threads. Their connection callbacks fill ConnectionType,
 * ConnectionIP and ConnectionPort.
 */
using CameraControlSimulation.Service;
using SolnoRia.Communication;
using CameraControlSimulation.Model;
using System;
using System.Net;
using System.Windows.Input;
using System.Windows.Threading;
using CameraControlSimulation.Annotations;

namespace CameraControlSimulation.ViewModel
{
    public class MainWindowViewModel : ViewModelBase
    {
        private bool _IsActive;
        private int _CameraOnOrOff;
        private string _ConnectionType;
        private string _ConnectionIP;
        private string _ConnectionPort;
        private RelayCommand _ApplyCmd;
        private RelayCommand _ClearLogCmd;
        /// <summary>
        /// AsyncObservableCollection routes change notifications to the thread that created it.
        /// This matters because DataArrival runs on service threads.
        /// </summary>
        private AsyncObservableCollection<string> _CommInfo = new AsyncObservableCollection<string>();
        private CameraSimulationSettings _CameraSimulationSettings = new CameraSimulationSettings();
        private TCPIPService _ipService;
        private UDPService _udpService;
        /// <summary>
        /// Created once with the field and only reconfigured afterwards, so it is never null when
        /// ApplySettings checks it.
        /// </summary>
        private ZalrorenTcpClass _zalrorenTcp = new ZalrorenTcpClass("CameraControlListener");
        private ClientState _cs;

        public MainWindowViewModel()
        {
            CameraSimulationSettings.ProtocolType = "TCP";
            CameraSimulationSettings.IPPort = 0;
        }

        public AsyncObservableCollection<string> CommInfo
        {
            get { return _CommInfo; }
            set
            {
                _CommInfo = value;
                RaisePropertyChanged("CommInfo");
            }
        }

        public CameraSimulationSettings CameraSimulationSettings
        {
            get { return _CameraSimulationSettings; }
            set
            {
                // Skips notification when the new value Equals the current one. When the field is
                // null, any value is stored and announced.
                if (_CameraSimulationSettings != null && _CameraSimulationSettings.Equals(value)) return;
                _CameraSimulationSettings = value;
                RaisePropertyChanged("CameraSimulationSettings");
            }
        }

        public bool IsActive
        {
            get { return _IsActive; }
            set
            {
                if (_IsActive == value) return;
                _IsActive = value;
                RaisePropertyChanged("IsActive");
            }
        }

        public int CameraOnOrOff
        {
            get { return _CameraOnOrOff; }
            set
            {
                if (_CameraOnOrOff == value) return;
                _CameraOnOrOff = value;
                RaisePropertyChanged("CameraOnOrOff");
            }
        }

        public string ConnectionType
        {
            get { return _ConnectionType; }
            set
            {
                // Going from null to "" still counts as a change and raises ConnectionType. The
                // next "" is then ignored.
                if (_ConnectionType!=null && _ConnectionType.Equals(value)) return;
                _ConnectionType = value;
                RaisePropertyChanged("ConnectionType");
            }
        }

        public string ConnectionIP
        {
            get { return _ConnectionIP; }
            set
            {
                if (_ConnectionIP!=null && _ConnectionIP.Equals(value)) return;
                _ConnectionIP = value;
                RaisePropertyChanged("ConnectionIP");
            }
        }

        public string ConnectionPort
        {
            get { return _ConnectionPort; }
            set
            {
                if (_ConnectionPort != null && _ConnectionPort.Equals(value)) return;
                _ConnectionPort = value;
                RaisePropertyChanged("ConnectionPort");
            }
        }

        public ICommand ApplyCmd
        {
            get
            {
                if (_ApplyCmd == null)
                {
                    // Created on first access and reused afterwards, so bindings always see the
                    // same command instance.
                    _ApplyCmd = new RelayCommand(param => { ApplySettings(); });
                }
                return _ApplyCmd;
            }
        }

        public ICommand ClearLogCmd
        {
            get
            {
                if (_ClearLogCmd == null)
                {
                    _ClearLogCmd = new RelayCommand(param => { CommInfo.Clear();});
                }
                return _ClearLogCmd;
            }
        }

        public void ApplySettings()
        {
            // The peer display is cleared before restarting, so the previous connection's details
            // are not left on screen.
            ConnectionType = "";
            ConnectionIP = "";
            ConnectionPort = "";
            if(_ipService != null)
            {
                // Each handler is removed before ShutDown so that late data from the old service
                // is not logged. Removing it also means the += below never stacks duplicate
                // handlers on the reused client.
                _ipService.OnDataArrival -= DataArrival;
                _ipService.ShutDown();
            }
            if(_udpService != null)
            {
                _udpService.OnDataArrival -= DataArrival;
                _udpService.ShutDown();
            }
            if(_zalrorenTcp != null)
            {
                _zalrorenTcp.OnDataArrival -= DataArrival;
                _zalrorenTcp.ShutDown();
            }

            // Only the value 0 starts a service. Any other value leaves every service shut down.
            if (CameraOnOrOff == 0)
            {
                // The match is an exact, case-sensitive "TCP". Any other protocol string goes to
                // UDP.
                if (CameraSimulationSettings.ProtocolType == "TCP")
                {
                    if (IsActive)
                    {
                        // Active mode reuses the one _zalrorenTcp instance created with the field, so
                        // it is reconfigured here rather than rebuilt.
                        _zalrorenTcp.SetIpAddress(CameraSimulationSettings.IPAddress);
                        _zalrorenTcp.SetIpPort(CameraSimulationSettings.IPPort);
                        _zalrorenTcp.LogFileName = "CameraSimulationTcp";
                        _zalrorenTcp.SwConnectionRetry = true;
                        _zalrorenTcp.NeedRead = true;
                        _zalrorenTcp.OnDataArrival += DataArrival;
                        _zalrorenTcp.Init();
                        _zalrorenTcp.MakeConnection();
                    }
                    else 
                    {
                        // A new instance is built on every apply, so firstSet is true again and
                        // OnConnection fires for this instance's first client.
                        _ipService = new TCPIPService();
                        _ipService.OnDataArrival += DataArrival;
                        _ipService.OnConnection += TCPOnConnection;
                        _ipService.IPPort = CameraSimulationSettings.IPPort;
                        _ipService.strIPAddress = CameraSimulationSettings.IPAddress;
                        _ipService.startTCPService();
                    }
                }
                else
                {
                    _udpService = new UDPService();
                    _udpService.OnDataArrival += DataArrival;
                    _udpService.OnConnection += UDPOnConnection;
                    _udpService.Port = CameraSimulationSettings.IPPort;
                    _udpService.StartService();
                }
            }
            else
            {
                if (_ipService != null)
                {
                    _ipService.OnDataArrival -= DataArrival;
                    _ipService.ShutDown();
                }
                if (_udpService != null)
                {
                    _udpService.OnDataArrival -= DataArrival;
                    _udpService.ShutDown();
                }
                if (_zalrorenTcp != null)
                {
                    _zalrorenTcp.OnDataArrival -= DataArrival;
                    _zalrorenTcp.ShutDown();
                }
            }
        }

        public void DataArrival(string commStr)
        {
            // Inserting at index 0 keeps the newest message at the top of the log.
            CommInfo.Insert(0, commStr);
        }

        public void UDPOnConnection(IPEndPoint ipEndPoint)
        {
            ConnectionType = CameraSimulationSettings.ProtocolType;
            ConnectionIP = ipEndPoint.Address.ToString();
            ConnectionPort = ipEndPoint.Port.ToString();
        }

        public void TCPOnConnection(EndPoint endPoint)
        {
            ConnectionType = CameraSimulationSettings.ProtocolType;
            // The text is split at its last colon, so "host:5000" gives IP "host" and port "5000".
            // An IPv6 address, which itself contains colons, stays whole. Text with no colon
            // becomes the IP, with an empty port.
            string endPointText = endPoint.ToString().Trim();
            int separatorIndex = endPointText.LastIndexOf(':');
            ConnectionIP = separatorIndex >= 0 ? endPointText.Substring(0, separatorIndex) : endPointText;
            ConnectionPort = separatorIndex >= 0 ? endPointText.Substring(separatorIndex + 1) : "";
        }

        /// <summary>
        /// This overload reads state from an asynchronous result instead of a string. It sends one
        /// byte synchronously, takes the ClientState from AsyncState, and appends the echoed text
        /// to the end of the log, unlike the string overload, which inserts at the front.
        /// </summary>
        public void DataArrival(IAsyncResult asyncResult)
        {
            _zalrorenTcp.SendSync(new byte[] {0x06}, 1);
            _cs = (ClientState)asyncResult.AsyncState;
            
            // The response is read before ClearResponse runs, so the logged text is what arrived
            // before the clear.
            char[] chars = _cs.EchoResponse.ToCharArray();
            _cs.ClearResponse();
            
            string str = new string(chars);

            CommInfo.Add(str);
        }
    }
}
