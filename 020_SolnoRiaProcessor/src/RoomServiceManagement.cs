/*
 * Watches the local room service, a Windows service named by Servicename, and whether that service
 * is connected to the central unit. RoomServiceLfc is the poll: it reads the service status and,
 * only while the service is running, asks the connection service for connection and readiness
 * flags. The status and connection setters raise a local event and notify clients only when the
 * value actually changes, so repeated polls with the same result stay silent. IsReady combines all
 * three values, and GetRoomServiceState returns their string forms for clients.
 */
using SolnoRia.DataAccess.ErsRoomService;
using SolnoRia.Processor.Extensions;
using SolnoRia.ClientFramework.Services.Connection;
using SolnoRia.Processor.Services.SystemHealth;
using NLog;
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceProcess;

namespace SolnoRia.Processor
{
    /// <summary>
    /// 本地房间服务管理类
    /// </summary>
    public class RoomServiceManagement
    {
        /// <summary>
        /// The dealer is used only to reach NotifyToClients when the status or connection value
        /// changes.
        /// </summary>
        private readonly DataDealer _dataDealer;
        /// <summary>
        /// 房间服务运行状态委托
        /// </summary>
        /// <param name="status"></param>
        public delegate void RoomServiceStatusHandler(string status);

        /// <summary>
        /// 房间服务连接状态委托
        /// </summary>
        /// <param name="connection"></param>
        public delegate void ErsConnectionHandler(string connection);

        /// <summary>
        /// 本地服务连接OK
        /// </summary>
        public bool IsReady => RoomServiceStatus == ServiceControllerStatus.Running && RoomServiceErsConnection && IsRoomServiceReadyToConnect;

        /// <summary>
        /// 房间服务状态改变事件
        /// </summary>
        public event RoomServiceStatusHandler RoomServiceStatusChanged;

        /// <summary>
        /// 房间服务连接状态改变事件
        /// </summary>
        public event ErsConnectionHandler ErsConnectionChanged;
        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();
        const string Servicename = "CoCon Room Server";

        /// <summary>
        /// Starts as Stopped, so a first poll that finds the service Running raises a change, while
        /// a first poll that finds it Stopped raises nothing.
        /// </summary>
        ServiceControllerStatus _roomServiceStatus = ServiceControllerStatus.Stopped;
        const string Connected = "Connected";
        const string Disconnected = "Disconnected";

        /// <summary>
        /// Defaults to false, so the first successful connection read raises ErsConnectionChanged.
        /// </summary>
        private bool _roomServiceErsConnection;

        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="dealer"></param>
        public RoomServiceManagement(DataDealer dealer)
        {
            _dataDealer = dealer;
        }

        /// <summary>
        /// 本地房间服务运行状态
        /// </summary>
        public ServiceControllerStatus RoomServiceStatus
        {
            get { return _roomServiceStatus; }
            private set
            {
                // The equality check means events and client notifications fire once per real
                // transition, not once per poll.
                if (_roomServiceStatus != value)
                {
                    _roomServiceStatus = value;
                    // Local handlers run before clients are told, and both receive the enum name
                    // as a string, for example "Running".
                    OnRoomServiceStatusChanged(RoomServiceProcessorStatus);
                    _dataDealer.NotifyToClients.RoomServiceStateChanged(RoomServiceProcessorStatus);
                }
            }
        }

        /// <summary>
        /// 本地服务状态
        /// </summary>
        public string RoomServiceProcessorStatus
        {
            get { return RoomServiceStatus.ToString(); }
        }

        /// <summary>
        /// 本地ERS连接状态
        /// </summary>
        public bool RoomServiceErsConnection
        {
            get { return _roomServiceErsConnection; }
            private set
            {
                if (_roomServiceErsConnection != value)
                {
                    _roomServiceErsConnection = value;
                    OnErsConnectionChanged(ErsConnection);
                    _dataDealer.NotifyToClients.RoomServiceErsConnectionChanged(ErsConnection);
                }
            }
        }

        /// <summary>
        /// 连接状态
        /// </summary>
        public string ErsConnection
        {
            get
            {
                // Maps the flag to one of two fixed strings, so clients compare against Connected
                // or Disconnected rather than a bool.
                if (_roomServiceErsConnection == false)
                {
                    return Disconnected;
                }
                   return Connected;
            }
        }

        /// <summary>
        /// 本地服务是否已经和CU连上
        /// </summary>
        public bool IsRoomServiceReadyToConnect { get; private set; }

        private void OnRoomServiceStatusChanged(string status)
        {
            _logger.Warn("Room service running status changed => " + status);
            RoomServiceStatusChanged?.Invoke(status);
        }

        private void OnErsConnectionChanged(string connection)
        {
            _logger.Warn("Room service connection status changed => " + connection);
            ErsConnectionChanged?.Invoke(connection);
        }

        /// <summary>
        /// 获取Room服务运行过程中发现的的系统问题
        /// </summary>
        ///<returns></returns>
        public List<SystemRequirementIssue> FetchSystemRequirementIssues()
        {
            // The query goes through the Service<ISystemHealthService> wrapper, and ToList gives
            // the caller its own List of the returned issues.
            var systemRequirementIssues = Service<ISystemHealthService>.Use(service => service.GetSystemRequirementIssues());
            return systemRequirementIssues.ToList();
        }
        /// <summary>
        /// 本地服务LFC
        /// </summary>
        public void RoomServiceLfc()
        {
            // A new controller is opened on each poll and its Status is read once.
            // ServiceController throws InvalidOperationException when no service of that name
            // exists, and that exception is not caught here.
            var roomService = new ServiceController(Servicename);
            RoomServiceStatus = roomService.Status;

            // The connection service is queried only while the Windows service is running;
            // otherwise the connection is forced to false.
            if (RoomServiceStatus == ServiceControllerStatus.Running)
            {
                try
                {
                    Service<IConnectionService>.Use(service =>
                    {
                        var status = service.GetSystemStatus();
                        RoomServiceErsConnection = status.IsCentralUnitConnected;
                        // This flag is set silently, with no event. When the service is stopped or
                        // the query fails, it keeps its last value, but IsReady is still false in
                        // both cases because status or connection fails first.
                        IsRoomServiceReadyToConnect = status.IsSystemReady;
                    });
                }
                catch (Exception error)
                {
                    _logger.Error($"===========>GetERSConnectionStatus Failed{error}");
                    // Only the connection flag is reset on failure; the service status read above
                    // stays as it was.
                    RoomServiceErsConnection = false;
                }
            }
            else
            {
                RoomServiceErsConnection = false;
            }
        }

        /// <summary>
        /// 获取本地服务状态
        /// </summary>
        /// <returns></returns>
        public RoomServiceState GetRoomServiceState()
        {
            // Builds a new snapshot on each call from the string forms, for example "Running" and
            // "Connected".
            return new RoomServiceState
            {
                ErsConnectionStatus = ErsConnection,
                RoomServiceStatus = RoomServiceProcessorStatus
            };

        }
    }
}
