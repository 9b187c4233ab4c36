/*
 * Turns conference activity into text commands for an external camera-control system and sends
 * them over a serial, TCP or UDP channel. Seat microphones switching on or off, meetings starting
 * or ending, the active agenda item and voting status each produce a command.
 * ActivateCameraProtocol saves the settings, shuts down any previously open channel, opens the one
 * chosen by settings.Type and keeps it in _zalrorenCommunication, through which SendCmd writes
 * every command. settings.Protocol picks each command's wording and framing. Sending is gated by
 * two flags: _isCameraListenningStarted follows CameraOnOff, and IsConnected follows the channel's
 * connect and close callbacks. At construction the last saved settings are reloaded and
 * reactivated on a background task, and the instance subscribes to agenda and voting events.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading;
using System.Timers;
using Caliburn.Micro;
using SolnoRia.Communication;
using SolnoRia.DataAccess;
using NLog;
using System.Threading.Tasks;
using SolnoRia.Processor.Caliburn.Micro;
using SolnoRia.Processor.InternalEventShared.MeetingEvents;
using SolnoRia.Processor.InternalEventShared.VotingEvents;

namespace SolnoRia.Processor
{
    /// <summary>
    /// Receives agenda and voting events from the shared event aggregator through its IHandle
    /// implementations, and is also called directly for meeting, agenda and microphone changes and
    /// for settings updates.
    /// </summary>
    public class CameraManagement : IHandle<AgendaItemActivated>, IHandle<AgendaItemDeactivated>, IHandle<VotingStatusChanged>, IHandle<AgendaItemUpdated>, IHandle<AgendaItemAdded>
    {
        #region Fields

        private static Logger logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Persistent settings store used to save the channel configuration on activation and to
        /// read it back after a restart; the meeting command also reads "ServerName" from it.
        /// </summary>
        private SettingsHelper settingsHelper = SettingsHelper.GetInstance(SettingsHelper.CONFIGSERVER);
        private DataDealer DataDealer;
        /// <summary>
        /// Holds the active camera configuration: on/off flag, Protocol number, transport Type (0
        /// serial, 1 TCP, 2 UDP) and the address, port and speed for each transport.
        /// </summary>
        private CameraControlSettings _CameraControlSettings = new CameraControlSettings();
        /// <summary>
        /// True only while CameraOnOff is 1; most send paths return early when it is false,
        /// independently of IsConnected.
        /// </summary>
        private bool _isCameraListenningStarted = false;
        /// <summary>
        /// Periodic resync timer, created only for Protocol 0 or 8; it runs while a serial or TCP
        /// channel reports connected, or from activation onwards for UDP.
        /// </summary>
        private System.Timers.Timer _zalrorenCam1SynCheckerTimer;
        /// <summary>
        /// ISO-8859-1 encodes each character as exactly one byte, which lets SendCmd use the string
        /// length as the byte count.
        /// </summary>
        private System.Text.Encoding m_encoding = System.Text.Encoding.GetEncoding("iso-8859-1");

        /// <summary>
        /// Only one of the three transport objects below is in use at a time;
        /// ActivateCameraProtocol replaces any that is already running with a fresh instance before
        /// configuring it.
        /// </summary>
        private Communication.ZalrorenSerialClass _serialConnection = new Communication.ZalrorenSerialClass("CameraManagement");
        private Communication.TCPIPListeningClass _tcpipListening = new Communication.TCPIPListeningClass();
        private Communication.ZalrorenUdpClass _zalrorenUdp = new Communication.ZalrorenUdpClass();

        private Camera2ControlSettings _Camera2ControlSettings = new Camera2ControlSettings();

        /// <summary>
        /// Checksummed commands are framed as prefix, command text, four hex checksum digits, then
        /// this suffix.
        /// </summary>
        private const char COMMAND_PREFIX = '%';
        private const char COMMAND_SUFFIX = '\r';
        private const char CARRIAGRETURN = '\r';
        private const char LINEFEED = '\n';

        /// <summary>
        /// The transport chosen by the last activation; it stays null until a protocol with Type 0,
        /// 1 or 2 has been activated.
        /// </summary>
        private IZalrorenCommunication _zalrorenCommunication;

        /// <summary>
        /// Only read by the Protocol 2 microphone-off path, where a non-zero count resends the
        /// chairman message; this class never sets it.
        /// </summary>
        private int _NumOfChairmanMicOn = 0;
        #endregion

        #region Properties
        public CameraControlSettings CameraControlSettings
        {
            get { return _CameraControlSettings; }
            set
            {
                // When the current value is non-null and reports itself equal to the new one, the
                // assignment is skipped; a null current value always takes the new one.
                if (_CameraControlSettings != null && _CameraControlSettings.Equals(value))
                    return;
                _CameraControlSettings = value;
            }
        }
        public Camera2ControlSettings Camera2ControlSettings
        {
            get { return _Camera2ControlSettings; }
            set
            {
                // Same skip-if-equal rule as CameraControlSettings.
                if (_Camera2ControlSettings != null && _Camera2ControlSettings.Equals(value))
                    return;
                _Camera2ControlSettings = value;
            }
        }

        #endregion

        #region Constructor
        /// <summary>
        /// DataDealer is assigned first because the recovery task and later event handlers read it.
        /// Recovery runs on a background task, so it may still be running when Subscribe returns
        /// and events start arriving.
        /// </summary>
        public CameraManagement(DataDealer dataDealer)
        {
            DataDealer = dataDealer;
            RecoverCameraSettingsAfterRebootSever();
            EventAggregatorUtility.GetInstance().Subscribe(this);
        }


        #endregion

        #region Public

        /// <summary>
        /// Pushes the delegate assigned to each microphone-capable unit of the meeting to the
        /// system, and blanks units that have no delegate. The work runs on a background task, so
        /// the method returns before any unit is set.
        /// </summary>
        public void SetDelegatesToMicrophones(int meetingId)
        {
            try
            {
                // Does nothing when camera control is off (0) or no settings exist; any other
                // CameraOnOff value proceeds.
                if (CameraControlSettings == null || CameraControlSettings.CameraOnOff == 0)
                    return;
                // Exceptions inside the task are caught by the inner handler; the outer catch only
                // sees failures in starting the task.
                Task.Factory.StartNew(() =>
                {
                    try
                    {
                        // Clears the system's delegate list before it is refilled below.
                        DataDealer.NotifyToSystem.ResetDelegateList(1);
                        using (var ctx = new CoCoSEntities())
                        {
                            // Maps unit id to unit for every microphone-capable unit in the rooms
                            // linked to the meeting. Add throws if one unit is reached through two
                            // rooms; the inner catch then logs and no unit is sent.
                            var mics = new Dictionary<Guid, Unit>();
                            // Maps unit id to the meeting user whose seat contains that unit; when
                            // two users' seats share a unit, the one enumerated last wins.
                            var usersBySpeakers = new Dictionary<Guid, MeetingUser>();

                            // AsEnumerable runs the query with its includes before the loop, so
                            // Room.Units is already loaded when enumerated.
                            foreach (var meetingRoom in ctx.MeetingRoomSet.Include("Room").Include("Room.Units").Where(x => x.Meeting.Id == meetingId).AsEnumerable())
                            {
                                foreach (var unit in meetingRoom.Room.Units)
                                {
                                    if (unit.CanMicrophoneCapability)
                                        mics.Add(unit.Id, unit);
                                }
                            }
                            foreach (var meetingUser in ctx.MeetingUserSet.Include("User").Include("Seat").Include("Seat.Units").Include("MeetingGroups").Include("MeetingGroups.Group").Where(x => x.Meeting.Id == meetingId).AsEnumerable())
                            {
                                if (meetingUser.Seat != null && meetingUser.Seat.Units != null)
                                {
                                    foreach (var unit in meetingUser.Seat.Units.AsEnumerable())
                                    {
                                        if (unit.CanMicrophoneCapability)
                                        {
                                            if (usersBySpeakers.ContainsKey(unit.Id))
                                            {
                                                usersBySpeakers.Remove(unit.Id);
                                            }
                                            usersBySpeakers.Add(unit.Id, meetingUser);
                                        }
                                    }
                                }
                            }
                            // Walks the rooms' microphones rather than the users, so every unit in
                            // the room gets exactly one SetDelegateToMicrophone call, assigned or
                            // not.
                            foreach (KeyValuePair<Guid, Unit> kvp in mics)
                            {
                                if (usersBySpeakers.ContainsKey(kvp.Key))
                                {
                                    var user = usersBySpeakers[kvp.Key];

                                    var user1 = user.User;
                                    // A user with no stored voting right counts as having one, and
                                    // a missing weight counts as 1; for example null and null are
                                    // sent as 1 and 1.0.
                                    bool HaveVotingRigth = user1.HaveVotingRight.GetValueOrDefault(true);
                                    double votingweight = user1.VotingWeight.GetValueOrDefault(1);
                                    int havevotingright = HaveVotingRigth ? 1 : 0;
                                    IEnumerable<MeetingGroup> l = user.MeetingGroups.AsEnumerable();
                                    DataDealer.NotifyToSystem.SetDelegateToMicrophone(kvp.Value.SystemUnitId, user1.Name, user1.FirstName,
                                            l.Select(meetingGroup => meetingGroup.Group.Name).ToArray(),
                                            havevotingright,
                                            votingweight,user1.Title);
                                }
                                else
                                {
                                    // Unassigned units are sent empty names, no groups, no voting
                                    // right and weight 0.
                                    DataDealer.NotifyToSystem.SetDelegateToMicrophone(kvp.Value.SystemUnitId, "", "", null, 0, 0, "");
                                }
                            }

                        }
                    }
                    catch (Exception ex)
                    {

                        logger.Warn(ex, "SetDelegatesToMicrophone failed");
                    }
                });
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }

        /// <summary>
        /// Stores the settings locally and forwards them to the system. If NotifyToSystem does not
        /// implement ISetCameraControl, the cast throws after the local settings have already
        /// changed, and the error is only logged.
        /// </summary>
        public void RequestChangeCameraControlSettings(CameraControlSettings settings)
        {
            try
            {
                CameraControlSettings = settings;
                ((ISetCameraControl)DataDealer.NotifyToSystem).SetCameraControlSettings(settings);
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }
        /// <summary>
        /// Same store-then-forward order as RequestChangeCameraControlSettings, applied to the
        /// second camera settings.
        /// </summary>
        public void RequestChangeCamera2ControlSettings(Camera2ControlSettings settings)
        {
            try
            {
                Camera2ControlSettings = settings;
                ((ISetCameraControl)DataDealer.NotifyToSystem).SetCamera2ControlSettings(settings);
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }
        /// <summary>
        /// Variant that also passes needToRestart to the system; the local update happens first, as
        /// in the one-argument overload.
        /// </summary>
        public void RequestChangeCameraControlSettings(CameraControlSettings settings, bool needToRestart)
        {
            try
            {
                CameraControlSettings = settings;
                ((ISetCameraControl)DataDealer.NotifyToSystem).SetCameraControlSettings(settings, needToRestart);
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }

        /// <summary>
        /// Variant for the second camera settings that also passes needToRestart.
        /// </summary>
        public void RequestChangeCamera2ControlSettings(Camera2ControlSettings settings, bool needToRestart)
        {
            try
            {
                Camera2ControlSettings = settings;
                ((ISetCameraControl)DataDealer.NotifyToSystem).SetCamera2ControlSettings(settings, needToRestart);
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }

        /// <summary>
        /// Updates only the local copy: nothing is forwarded and no channel is opened or closed, so
        /// sending behaviour changes only on the next activation.
        /// </summary>
        public void LoadCameraControlSetting(CameraControlSettings settings)
        {
            try
            {
                CameraControlSettings = settings;
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }
        /// <summary>
        /// Updates only the local copy of the second camera settings.
        /// </summary>
        public void LoadCamera2ControlSettings(Camera2ControlSettings settings)
        {
            try
            {
                Camera2ControlSettings = settings;
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }

        /// <summary>
        /// Returns the current settings object itself, so callers that change it change this
        /// instance's state.
        /// </summary>
        public CameraControlSettings GetCameraControlSettings()
        {
            try
            {
                return CameraControlSettings;
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
            return null;
        }

        public Camera2ControlSettings GetCamera2ControlSettings()
        {
            try
            {
                return Camera2ControlSettings;
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
            return null;
        }

        /// <summary>
        /// Set true by a transport's connect callback or at once for UDP, and false on close or
        /// retry. It gates the agenda, meeting-independent voting and agenda event paths but not
        /// the microphone sends.
        /// </summary>
        public bool IsConnected { get; set; }

        /// <summary>
        /// Setting the same value is ignored; the count only affects the Protocol 2 microphone-off
        /// path.
        /// </summary>
        public int NumOfChairmanMicOn
        {
            get { return _NumOfChairmanMicOn; }
            set
            {
                if (_NumOfChairmanMicOn == value) return;
                _NumOfChairmanMicOn = value;
            }
        }

        /// <summary>
        /// Applies a configuration in a fixed order: store it, set the listening flag, persist it,
        /// drop any old resync timer, then either close all channels (CameraOnOff 0) or rebuild the
        /// chosen one (CameraOnOff 1). A CameraOnOff value other than 0 or 1 clears the flag and
        /// timer but leaves the channels as they are.
        /// </summary>
        public void ActivateCameraProtocol(CameraControlSettings settings)
        {
            try
            {
                logger.Info("Activating Camera Protocol: " + settings.ToString());

                CameraControlSettings = settings;

                // The flag is set before any transport is set up. Send methods called during
                // activation can pass this check, but they still depend on _zalrorenCommunication.
                _isCameraListenningStarted = settings.CameraOnOff == 1;

                // Saved before any channel is opened, so the stored configuration reflects the
                // request even if opening the channel fails below.
                SaveCameraSettingsToXml(settings);

                // The old timer is stopped and disposed so its Elapsed handler cannot keep sending
                // after a reconfiguration.
                if (_zalrorenCam1SynCheckerTimer != null)
                {
                    _zalrorenCam1SynCheckerTimer.Stop();
                    _zalrorenCam1SynCheckerTimer.Dispose();
                    _zalrorenCam1SynCheckerTimer = null;
                }

                if (settings.CameraOnOff == 0)
                {
                    if (_serialConnection != null && _serialConnection.isInited()) 
                        _serialConnection.ShutDown();
                    if (_tcpipListening != null && _tcpipListening.ServiceEnabled) 
                        _tcpipListening.ShutDown();
                    if (_zalrorenUdp != null && _zalrorenUdp.isInited()) 
                        _zalrorenUdp.ShutDown();

                    // Both flags are cleared, so every send path returns early until the next
                    // activation with CameraOnOff 1.
                    IsConnected = false;
                    _isCameraListenningStarted = false;
                }
                else if (settings.CameraOnOff == 1)
                {
                    // The timer is created stopped; it is started by MyCameraComm_OnConnected, or
                    // directly below for UDP, where no connect callback is wired.
                    if (settings.Protocol == 0 || settings.Protocol == 8)
                    {
                        _zalrorenCam1SynCheckerTimer = new System.Timers.Timer();
                        _zalrorenCam1SynCheckerTimer.Interval = 5000;
                        _zalrorenCam1SynCheckerTimer.Stop();
                        _zalrorenCam1SynCheckerTimer.Elapsed += ZalrorenCam1SynChecker;
                    }

                    // An already initialised serial channel is unhooked before shutdown so its
                    // close callback cannot clear IsConnected for the new channel, then it is
                    // replaced by a new instance.
                    if (_serialConnection.isInited())
                    {
                        _serialConnection.OnConnected -= MyCameraComm_OnConnected;
                        _serialConnection.OnRetry -= MyCameraComm_OnDisConnected;
                        _serialConnection.OnClosed -= MyCameraComm_OnDisConnected;
                        _serialConnection.ShutDown();
                        _serialConnection = null;
                        // Each 200 ms pause separates the shutdown of the old channel from the
                        // creation of its replacement.
                        Thread.Sleep(200);
                        _serialConnection = new Communication.ZalrorenSerialClass("CameraControlListener");
                    }

                    if (_tcpipListening.ServiceEnabled)
                    {
                        _tcpipListening.ShutDown();
                        Thread.Sleep(200);
                        _tcpipListening = new Communication.TCPIPListeningClass();
                    }

                    if (_zalrorenUdp.isInited())
                    {
                        _zalrorenUdp.ShutDown();
                        Thread.Sleep(200);
                        _zalrorenUdp = new Communication.ZalrorenUdpClass();
                    }

                    // Type selects the transport: 0 serial, 1 TCP listener, 2 UDP; any other Type
                    // opens nothing and leaves _zalrorenCommunication unchanged.
                    if (settings.Type == 0)
                    {
                        Thread.Sleep(200);
                        // Reads from CameraControlSettings, which at this point is the same object
                        // passed in as settings.
                        _serialConnection.PortName = CameraControlSettings.COMPort2500;
                        _serialConnection.BaudRate = CameraControlSettings.COMSpeed;
                        _serialConnection.LogFileName = "CameraControlSerial";
                        _serialConnection.OnConnected += MyCameraComm_OnConnected;
                        _serialConnection.OnRetry += MyCameraComm_OnDisConnected;
                        _serialConnection.OnClosed += MyCameraComm_OnDisConnected;
                        // With retry enabled the serial class reports each retry through OnRetry,
                        // which this class treats as a disconnect until OnConnected fires again.
                        _serialConnection.SwConnectionRetry = true;
                        _serialConnection.NeedRead = false;
                        _serialConnection.Init();
                        _serialConnection.MakeConnection();
                        _zalrorenCommunication = _serialConnection;
                    }
                    else if (settings.Type == 1)
                    {
                        // The TCP listener reports connection through OnConnected, so IsConnected
                        // stays false until a peer connects.
                        _tcpipListening.IPPort = CameraControlSettings.TCPPort;
                        _tcpipListening.OnConnected += MyCameraComm_OnConnected;
                        _tcpipListening.OnClosed += MyCameraComm_OnDisConnected;
                        _tcpipListening.startTCPService();
                        _zalrorenCommunication = _tcpipListening;
                    }
                    else if (settings.Type == 2)
                    {
                        // UDP has no connection callback, so it is marked connected and the resync
                        // timer started as soon as Init returns.
                        _zalrorenUdp.SetIpAddress(CameraControlSettings.UDPIPAddress);
                        _zalrorenUdp.SetIpPort(CameraControlSettings.UDPPort);
                        _zalrorenUdp.LogFileName = "CameraControlUdp";
                        _zalrorenUdp.Init();
                        _zalrorenCommunication = _zalrorenUdp;
                        IsConnected = true;
                        if (_zalrorenCam1SynCheckerTimer != null)
                        {
                            _zalrorenCam1SynCheckerTimer.Start();
                        }
                    }
                }
                logger.Info("Activated Camera Protocol: " + settings.ToString());
            }
            catch (Exception ex)
            {
                // Failures are logged at Trace level only; the flag and saved settings set earlier
                // remain in place.
                logger.Trace(ex, "=== Method: ActivateCameraProtocol Error ===");
            }
        }

        /// <summary>
        /// Writes the configuration to the settings store as strings. Only the fields of the
        /// selected transport are filled; the others are written as empty strings, so an RS232
        /// setup stores an empty address and a TCP or UDP setup stores an empty baud rate.
        /// </summary>
        public void SaveCameraSettingsToXml(CameraControlSettings settings)
        {
            try
            {
                logger.Info("Saving Camera Settings to XML");
                // Stored as "True" or "False", which bool.TryParse reads back during recovery.
                var CommunicationEnabled = (settings.CameraOnOff == 1).ToString();
                var CommunicationType = "";
                var TCPIP = "";
                var Port = "";
                var BaudRate = "";
                // A Type outside 0 to 2 stores an empty communication type, port and address, and
                // recovery then leaves Type as it was.
                if (settings.Type == 0)
                {
                    CommunicationType = "RS232";
                    Port = settings.COMPort2500;
                    BaudRate = settings.COMSpeed.ToString();
                }
                else if (settings.Type == 1)
                {
                    CommunicationType = "TCP";
                    TCPIP = settings.TCPAddress;
                    Port = settings.TCPPort.ToString();
                }
                else if (settings.Type == 2)
                {
                    CommunicationType = "UDP";
                    TCPIP = settings.UDPIPAddress;
                    Port = settings.UDPPort.ToString();
                }

                // Every key is rewritten on each save, so stale values from an earlier transport
                // are overwritten with empty strings.
                settingsHelper.ChangeSetting("CameraControlEnabled", CommunicationEnabled);
                settingsHelper.ChangeSetting("SelectedCommunicationType", CommunicationType);
                settingsHelper.ChangeSetting("CameraControlPort", Port);
                settingsHelper.ChangeSetting("BaudRate", BaudRate);
                settingsHelper.ChangeSetting("TCPUDPAddress", TCPIP);
                settingsHelper.ChangeSetting("ZalrorenProtocol", settings.Protocol.ToString());

            }
            catch (Exception ex)
            {
                logger.Trace(ex, "=== Method: SaveCameraSettingsToXml Error");
            }
        }

        /// <summary>
        /// Rebuilds the configuration from the settings store on a background task and reactivates
        /// it. The existing CameraControlSettings object is changed in place instead of being
        /// replaced.
        /// </summary>
        private void RecoverCameraSettingsAfterRebootSever()
        {
            Task.Factory.StartNew(() =>
            {
                try
                {
                    logger.Info("Loading Camera Settings from XML");
                    
                    var camOnOffData = settingsHelper.GetSetting("CameraControlEnabled");

                    // A missing or unparsable value gives false, and recovery stops without
                    // opening any channel.
                    if (!bool.TryParse(camOnOffData, out _isCameraListenningStarted))
                    {
                        _isCameraListenningStarted = false;
                    }
                    
                    if (!_isCameraListenningStarted)
                    {
                        return;
                    }

                    // Set so that ActivateCameraProtocol takes its CameraOnOff 1 branch.
                    CameraControlSettings.CameraOnOff = 1;
                    var cameraCommowType = settingsHelper.GetSetting("SelectedCommunicationType");
                    
                    // A missing or non-numeric "ZalrorenProtocol" value falls back to protocol 0.
                    if(int.TryParse(settingsHelper.GetSetting("ZalrorenProtocol"), out var protocol))
                    {
                        CameraControlSettings.Protocol = protocol;
                    }
                    else
                    {
                        CameraControlSettings.Protocol = 0;
                    }
                    
                    // The stored type string picks which port and address keys are read; an
                    // unrecognised string leaves Type and the transport fields unchanged.
                    if (cameraCommowType == "TCP")
                    {
                        CameraControlSettings.Type = 1;
                        CameraControlSettings.TCPAddress = settingsHelper.GetSetting("TCPUDPAddress");
                        // int.Parse throws on an empty or non-numeric port, which skips activation
                        // and is logged as a warning.
                        CameraControlSettings.TCPPort = int.Parse(settingsHelper.GetSetting("CameraControlPort"));
                    }
                    else if (cameraCommowType == "RS232")
                    {
                        CameraControlSettings.Type = 0;
                        CameraControlSettings.COMPort2500 = settingsHelper.GetSetting("CameraControlPort");
                        CameraControlSettings.COMSpeed = int.Parse(settingsHelper.GetSetting("BaudRate"));
                    }
                    else if (cameraCommowType == "UDP")
                    {
                        CameraControlSettings.Type = 2;
                        CameraControlSettings.UDPIPAddress = settingsHelper.GetSetting("TCPUDPAddress");
                        CameraControlSettings.UDPPort = int.Parse(settingsHelper.GetSetting("CameraControlPort"));
                    }

                    // Activation saves the same values back to the store and opens the channel.
                    ActivateCameraProtocol(CameraControlSettings);

                }
                catch (Exception ex)
                {
                    logger.Warn(ex, ex.Message);
                }
            });
        }

        /// <summary>
        /// Sends the protocol's all-microphones-off command. Only the listening flag is checked,
        /// not IsConnected. Protocol 2 and any unknown protocol send nothing.
        /// </summary>
        public void Send2CameraSystemAllMicsOff()
        {
            if (!_isCameraListenningStarted) return;

            switch (CameraControlSettings.Protocol)
            {
                case 0:
                    SendTLVCAM1("V0000");
                    break;
                case 1:
                    SendTLVCAM2("&30000");
                    break;
                case 3:
                    SendTLVCAM4("All micro's OFF");
                    break;
                case 4:
                    SendTLVCAM5("V0000");
                    break;
                case 5:
                    SendTLVCAM6("V000");
                    break;
                case 6:
                    SendTLVCAM7("All micro's OFF");
                    break;
                case 7:
                    SendTLVCAM8("&30000");
                    break;
                case 8:
                    SendTLVCAM9("V0000");
                    break;
                default: break;
            }
        }

        /// <summary>
        /// Only Protocol 4 reacts: the title of the first item whose State is "active" is sent. If
        /// no item is active, nothing is sent.
        /// </summary>
        public void Send2CameraSystem(Agenda agenda)
        {
            try
            {
                // Unlike the microphone path, this one requires both a connected channel and the
                // listening flag.
                if (!IsConnected) return;

                if (_isCameraListenningStarted)
                {
                    switch (this.CameraControlSettings.Protocol)
                    {
                        case 4:
                            var currentAgendaItem = agenda.AgendaItems
                                .Where(x => x.State == "active")
                                .FirstOrDefault();
                            if (currentAgendaItem != null)
                            {
                                // PadRight only lengthens the string. A 5-character title becomes
                                // "I" plus 40 characters, while a 50-character title is sent at
                                // its full length.
                                var cmd = "I" + currentAgendaItem.Title.PadRight(40);
                                SendTLVCAM5(cmd);
                            }
                            break;
                        default: break;
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }

        /// <summary>
        /// For Protocols 4 and 8, a Running meeting sends an "S" command with the server name and
        /// title, and an Ended meeting sends "s"; any other status sends nothing. IsConnected is
        /// not checked.
        /// </summary>
        public void Send2CameraSystem(Meeting meeting, MeetingStatus state)
        {
            try
            {
                if (!_isCameraListenningStarted) return;

                switch (this.CameraControlSettings.Protocol)
                {
                    case 4:
                    case 8:
                        if (state == MeetingStatus.Running)
                        {
                            var serverName = settingsHelper.GetSetting("ServerName");
                            // The command is laid out as "S", the server name padded to 20, the
                            // title padded to 40, then 40 spaces; for example, short names give 1
                            // + 20 + 40 + 40 = 101 characters. A missing ServerName setting throws
                            // and is logged.
                            var cmd = "S" + serverName.PadRight(20) + meeting.Title.PadRight(40) + "".PadRight(40);

                            SendMeetingActiveState(cmd);
                        }
                        else if (state == MeetingStatus.Ended)
                        {
                            var cmd = "s";

                            SendMeetingNonActiveState(cmd);
                        }
                        break;
                    default: break;
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }

        /// <summary>
        /// Uses the same prefix, checksum and suffix framing as SendTLVCAM1.
        /// </summary>
        private void SendMeetingActiveState(string cmd)
        {
            cmd = COMMAND_PREFIX + cmd + AppendChecksumPC(cmd.ToCharArray()) + COMMAND_SUFFIX;
            SendCmd(cmd);
        }

        private void SendMeetingNonActiveState(string cmd)
        {
            cmd = COMMAND_PREFIX + cmd + AppendChecksumPC(cmd.ToCharArray()) + COMMAND_SUFFIX;
            SendCmd(cmd);
        }

        /// <summary>
        /// Reports one seat's microphone switching on or off, then, after an off event, sends a
        /// reset command if no speakers remain. The work runs on a background task; only the
        /// listening flag is checked, not IsConnected.
        /// </summary>
        public void Send2CameraSystem(MicrophoneState state, Seat seat)
        {
            if (!_isCameraListenningStarted) return;

            Task.Factory.StartNew(() =>
            {
                try
                {
                    // Only priorities 10 and 1 produce a per-seat command; any other priority
                    // sends nothing for the seat, though the empty-speaker check on off events
                    // still runs.
                    int speakPriority = seat.SpeakPriority;

                    // Starts as a user with empty names so that seats without an assigned meeting
                    // user still format without null names.
                    var user = new User();
                    user.Name = "";
                    user.FirstName = "";
                    // Finds the meeting user seated at this seat; the first match is used.
                    var meetingUser = DataDealer.Data.GetMeetingUsers(MeetingUserInclude.User).Where(y => y.SeatId == seat.Id).FirstOrDefault();
                    if (meetingUser != null)
                    {
                        user = meetingUser.User;
                    }

                    // The command text depends on both priority and Protocol. For example,
                    // priority 1, Protocol 0, seat 7 gives "M0007", which SendTLVCAM1 sends as
                    // "%M00070114\r" (77 + 48 + 48 + 48 + 55 = 276 = 0x114).
                    if (state == MicrophoneState.On)
                    {
                        switch (speakPriority)
                        {
                            case 10:
                                switch (this.CameraControlSettings.Protocol)
                                {
                                    case 0:
                                        SendTLVCAM1("P" + seat.Number.Value.ToString("D4"));
                                        break;
                                    case 1:
                                        SendTLVCAM2("$1" + seat.Number.Value.ToString("D4"));
                                        break;
                                    case 2:
                                        SendTLVCAM3("micro P ON ");
                                        break;
                                    case 3:
                                        SendTLVCAM4("P" + seat.Number.Value.ToString("D3") + " : " + user.Name + " " + user.FirstName);
                                        break;
                                    case 4:
                                        SendTLVCAM5("M" + seat.Number.Value.ToString("D4") + (user.Name + user.FirstName).PadRight(60));
                                        break;
                                    case 5:
                                        SendTLVCAM6(seat.Number.Value.ToString("D3") + "M" + user.Name.PadRight(40) + user.FirstName.PadRight(20));
                                        break;
                                    case 6:
                                        SendTLVCAM7("P" + seat.Number.Value.ToString("D3") + " : " + DateTime.Now.ToString("T"));
                                        break;
                                    case 7:
                                        SendTLVCAM8("$1" + seat.Number.Value.ToString("D4"));
                                        break;
                                    case 8:
                                        // Protocol 8 formats a missing seat number as 0000 here,
                                        // whereas the other branches read Number.Value, which
                                        // throws for a missing number; the throw is caught and
                                        // logged, and nothing is sent.
                                        SendTLVCAM9("P" + seat.Number.GetValueOrDefault().ToString("D4") + (user.Name + " " + user.FirstName).PadRight(60));
                                        break;
                                    default: break;
                                }
                                break;
                            // Protocol 4 joins name and first name with no separator before
                            // padding to 60, while Protocol 8 puts a space between them.
                            case 1:
                                switch (CameraControlSettings.Protocol)
                                {
                                    case 0:
                                        SendTLVCAM1("M" + seat.Number.Value.ToString("D4"));
                                        break;
                                    case 1:
                                        SendTLVCAM2("$1" + seat.Number.Value.ToString("D4"));
                                        break;
                                    case 2:
                                        SendTLVCAM3("micro " + seat.Number.Value.ToString("D3") + " ON ");
                                        break;
                                    case 3:
                                        SendTLVCAM4(seat.Number.Value.ToString("D3") + " : " + user.Name + " " + user.FirstName);
                                        break;
                                    case 4:
                                        SendTLVCAM5("M" + seat.Number.Value.ToString("D4") + (user.Name + user.FirstName).PadRight(60));
                                        break;
                                    case 5:
                                        SendTLVCAM6(seat.Number.Value.ToString("D3") + "M" + user.Name.PadRight(40) + user.FirstName.PadRight(20));
                                        break;
                                    case 6:
                                        SendTLVCAM7("M" + seat.Number.Value.ToString("D3") + " : " + DateTime.Now.ToString("T"));
                                        break;
                                    case 7:
                                        SendTLVCAM8("$1" + seat.Number.Value.ToString("D4"));
                                        break;
                                    case 8:
                                        SendTLVCAM9("M" + seat.Number.GetValueOrDefault().ToString("D4") + (user.Name + " " + user.FirstName).PadRight(60));
                                        break;
                                    default: break;
                                }
                                break;
                            default: break;
                        }
                    }
                    else if (state == MicrophoneState.Off)
                    {
                        // On switch-off, Protocols 2 and 3 send no per-seat command for priority
                        // 10, and Protocol 3 sends none for priority 1.
                        switch (speakPriority)
                        {
                            case 10:
                                switch (this.CameraControlSettings.Protocol)
                                {
                                    case 0:
                                        SendTLVCAM1("p" + seat.Number.Value.ToString("D4"));
                                        break;
                                    case 1:
                                        SendTLVCAM2("$2" + seat.Number.Value.ToString("D4"));
                                        break;
                                    case 4:
                                        SendTLVCAM5("m" + seat.Number.Value.ToString("D4"));
                                        break;
                                    case 5:
                                        SendTLVCAM6(seat.Number.Value.ToString("D3") + "m");
                                        break;
                                    case 6:
                                        SendTLVCAM7("p" + seat.Number.Value.ToString("D3") + " : " + DateTime.Now.ToString("T"));
                                        break;
                                    case 7:
                                        SendTLVCAM8("$2" + seat.Number.Value.ToString("D4"));
                                        break;
                                    case 8:
                                        SendTLVCAM9("p" + seat.Number.Value.ToString("D4"));
                                        break;
                                    default: break;
                                }
                                break;
                            case 1:
                                switch (CameraControlSettings.Protocol)
                                {
                                    case 0:
                                        SendTLVCAM1("m" + seat.Number.Value.ToString("D4"));
                                        break;
                                    case 1:
                                        SendTLVCAM2("$2" + seat.Number.Value.ToString("D4"));
                                        break;
                                    case 2:
                                        // For Protocol 2 a non-chairman switch-off resends the
                                        // chairman message only while NumOfChairmanMicOn is
                                        // non-zero.
                                        if (NumOfChairmanMicOn != 0)
                                            SendTLVCAM3("micro P ON ");
                                        break;
                                    case 4:
                                        SendTLVCAM5("m" + seat.Number.Value.ToString("D4"));
                                        break;
                                    case 5:
                                        SendTLVCAM6(seat.Number.Value.ToString("D3") + "m");
                                        break;
                                    case 6:
                                        SendTLVCAM7("m" + seat.Number.Value.ToString("D3") + " : " + DateTime.Now.ToString("T"));
                                        break;
                                    case 7:
                                        SendTLVCAM8("$2" + seat.Number.Value.ToString("D4"));
                                        break;
                                    case 8:
                                        SendTLVCAM9("m" + seat.Number.Value.ToString("D4"));
                                        break;
                                    default: break;
                                }
                                break;
                            default: break;
                        }
                        // Reads the current speaker list after the per-seat command has been
                        // queued; when it is empty, the protocol's reset command is sent.
                        if (this.DataDealer.MicrophoneManager.GetSpeakers().List.Count == 0)
                        {
                            switch (this.CameraControlSettings.Protocol)
                            {
                                case 0:
                                    SendTLVCAM1("R");
                                    break;
                                case 1:
                                    SendTLVCAM2("&3" + 0.ToString("D4"));
                                    break;
                                case 2:
                                    SendTLVCAM3("HARDWARE RESET !!! ");
                                    break;
                                case 3:
                                    SendTLVCAM4("HARDWARE RESET");
                                    break;
                                case 4:
                                    SendTLVCAM5("R");
                                    break;
                                case 5:
                                    SendTLVCAM6("R");
                                    break;
                                case 6:
                                    SendTLVCAM7("HARDWARE RESET");
                                    break;
                                case 7:
                                    SendTLVCAM8("&30000");
                                    break;
                                case 8:
                                    SendTLVCAM9("R");
                                    break;
                                default: break;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    logger.Error(ex, ex.Message);
                }
            });
        }

        /// <summary>
        /// Timer handler, fired every 5 s on a timer thread, that sends the seat numbers of all
        /// current speakers in one "S" command. It always uses SendTLVCAM1 framing, which matches
        /// the framing of Protocol 8.
        /// </summary>
        private void ZalrorenCam1SynChecker(object source, ElapsedEventArgs e)
        {
            var activeMicList = "";
            // A speaker whose seat has no number makes Value throw here, and the exception is not
            // caught in this handler.
            var mics = DataDealer.MicrophoneManager.GetSpeakers();

            // Each seat number is formatted as four digits and concatenated; for seats 3 and 12
            // the text becomes "00030012".
            foreach (var s in mics.List.Values.Select(o => o.Seat.Number.Value))
            {
                activeMicList += s.ToString("D4");
            }

            // With no speakers the list is sent as "0000", so the command is never just "S".
            if (activeMicList == "")
            {
                activeMicList = "0000";
            }

            SendTLVCAM1("S" + activeMicList);
        }

        /// <summary>
        /// Wired to the serial and TCP channels' connect events; starts the resync timer when one
        /// exists.
        /// </summary>
        private void MyCameraComm_OnConnected()
        {
            IsConnected = true;
            if (_zalrorenCam1SynCheckerTimer != null)
            {
                _zalrorenCam1SynCheckerTimer.Start();
            }
        }

        /// <summary>
        /// Wired to close events, and for serial also to retry events; stops the resync timer so
        /// nothing is sent while disconnected.
        /// </summary>
        private void MyCameraComm_OnDisConnected()
        {
            IsConnected = false;
            if (_zalrorenCam1SynCheckerTimer != null)
            {
                _zalrorenCam1SynCheckerTimer.Stop();
            }
        }

        #endregion
        #region Private

        /// <summary>
        /// Sums the codes of characters 1 to 127 into a 16-bit value and returns four uppercase hex
        /// digits; NUL and characters from 128 upward are skipped. For example, "V0000" gives 86 +
        /// 4 × 48 = 278, returned as "0116".
        /// </summary>
        private string AppendChecksumPC(char[] cmd)
        {
            short checksumPC = 0;
            for (var i = 0; i < cmd.Length; i++)
            {
                // Characters at 128 or above still go on the wire through ISO-8859-1 but add
                // nothing to the checksum.
                if (cmd[i] > 0 && cmd[i] < 128)
                    checksumPC += (short)cmd[i];
            }
            // The longest commands built here are about 101 characters of at most 127 each, about
            // 12,800 in total, which stays within the positive range of a short.
            return checksumPC.ToString("X4");
        }

        /// <summary>
        /// Frame with prefix, text, checksum and CR; SendTLVCAM5, 6 and 9 and the meeting state
        /// senders use the same framing.
        /// </summary>
        private void SendTLVCAM1(string cmd)
        {
            cmd = COMMAND_PREFIX + cmd + AppendChecksumPC(cmd.ToCharArray()) + COMMAND_SUFFIX;
            SendCmd(cmd);
        }

        /// <summary>
        /// Frame with CR then LF and no checksum; SendTLVCAM8 is identical.
        /// </summary>
        private void SendTLVCAM2(string cmd)
        {
            cmd = cmd + CARRIAGRETURN + LINEFEED;
            SendCmd(cmd);
        }

        /// <summary>
        /// Frame with LF then CR, the reverse of SendTLVCAM2.
        /// </summary>
        private void SendTLVCAM3(string cmd)
        {
            cmd = cmd + LINEFEED + CARRIAGRETURN;
            SendCmd(cmd);
        }

        /// <summary>
        /// Sends the text with no framing at all.
        /// </summary>
        private void SendTLVCAM4(string cmd)
        {
            SendCmd(cmd);
        }
        private void SendTLVCAM5(string cmd)
        {
            cmd = COMMAND_PREFIX + cmd + AppendChecksumPC(cmd.ToCharArray()) + COMMAND_SUFFIX;
            SendCmd(cmd);
        }

        private void SendTLVCAM6(string cmd)
        {
            cmd = COMMAND_PREFIX + cmd + AppendChecksumPC(cmd.ToCharArray()) + COMMAND_SUFFIX;
            SendCmd(cmd);
        }

        /// <summary>
        /// Frame with a trailing CR only, and no checksum.
        /// </summary>
        private void SendTLVCAM7(string cmd)
        {
            cmd = cmd + CARRIAGRETURN;
            SendCmd(cmd);
        }
        private void SendTLVCAM8(string cmd)
        {
            cmd = cmd + CARRIAGRETURN + LINEFEED;
            SendCmd(cmd);
        }

        private void SendTLVCAM9(string cmd)
        {
            cmd = COMMAND_PREFIX + cmd + AppendChecksumPC(cmd.ToCharArray()) + COMMAND_SUFFIX;
            SendCmd(cmd);
        }

        /// <summary>
        /// Encodes the framed command and passes it with its length to the active transport; any
        /// failure, including an unset transport, is logged at Info level and not thrown.
        /// </summary>
        private void SendCmd(string cmd)
        {
            try
            {
                // The fixed 1500-byte buffer means a command longer than 1500 characters makes
                // CopyTo throw, which the catch logs.
                byte[] bytesToSend = new byte[1500];
                int lengthOfBytesToSend;
                m_encoding.GetBytes(cmd).CopyTo(bytesToSend, 0);
                // Valid as a byte count because ISO-8859-1 writes one byte per character,
                // including characters it cannot represent.
                lengthOfBytesToSend = cmd.Length;
                // If no protocol has been activated, _zalrorenCommunication is still null. The call
                // then throws, and the catch below logs it at Info level.
                _zalrorenCommunication.SendSyncCommand(bytesToSend, lengthOfBytesToSend);
            }
            catch (Exception ex)
            {
                logger.Info(ex, ex.Message);
            }
        }

        /// <summary>
        /// True when Protocol is 8; the voting and agenda handlers use it to choose the "X" command
        /// family.
        /// </summary>
        private bool IsProtocol9Enabled
        {
            get
            {
                return CameraControlSettings.Protocol == 8;
            }
        }

        /// <summary>
        /// Sends "XO" with the sequence and title, each left-padded with zeros to at least four
        /// characters. For example, sequence "3" and title "Budget" give "XO0003Budget". Neither
        /// IsConnected nor the listening flag is checked.
        /// </summary>
        public void Handle(AgendaItemActivated message)
        {
            if (IsProtocol9Enabled)
            {
                SendTLVCAM9(string.Concat("XO", message.Data.SequenceString.PadLeft(4, '0'), message.Data.Title.PadLeft(4, '0')));
            }
        }

        /// <summary>
        /// Sends "XC" whenever Protocol is 8, with no connection or listening check.
        /// </summary>
        public void Handle(AgendaItemDeactivated message)
        {
            if (IsProtocol9Enabled)
            {
                SendTLVCAM9("XC");
            }
        }

        /// <summary>
        /// Protocol 7 sends "v1" or "v0" with CR/LF framing, and Protocol 8 sends "XV" or "XS";
        /// other statuses and protocols send nothing.
        /// </summary>
        public void Handle(VotingStatusChanged message)
        {
            // The connection check comes before the try block, so it is the first gate; the
            // listening flag is checked inside.
            if (!IsConnected)
                return;
            try
            {

                if (_isCameraListenningStarted)
                {
                    if (CameraControlSettings.Protocol == 7)
                    {
                        if (message.Status == VotingStatus.VotingStarted)
                            SendTLVCAM8("v1");
                        else if (message.Status == VotingStatus.VotingStopped)
                            SendTLVCAM8("v0");
                    }
                    else if (IsProtocol9Enabled)
                    {
                        if (message.Status == VotingStatus.VotingStarted)
                        {
                            SendTLVCAM9("XV");
                            // A unanimous vote adds a second command, "XE" with the zero-padded
                            // sequence, sent after "XV".
                            if (message.Data.IsUnanimous)
                            {
                                SendTLVCAM9(string.Concat("XE", message.Data.SequenceString.PadLeft(4, '0')));
                            }
                        }
                        else if (message.Status == VotingStatus.VotingStopped)
                        {
                            SendTLVCAM9("XS");
                        }
                    }
                }

            }
            catch (Exception ex)
            {

                logger.Error(ex);
            }
        }

        /// <summary>
        /// Resends the item's "XI" description for Protocol 8, but only while both connected and
        /// listening.
        /// </summary>
        public void Handle(AgendaItemUpdated message)
        {
            if (!IsConnected || !_isCameraListenningStarted) return;

            if (IsProtocol9Enabled)
            {
                SendTLVCAM9(GenerateAgendaItemString(message.Data));
            }
        }
        /// <summary>
        /// Same "XI" command and gating as AgendaItemUpdated.
        /// </summary>
        public void Handle(AgendaItemAdded message)
        {
            if (!IsConnected || !_isCameraListenningStarted) return;

            if (IsProtocol9Enabled)
            {
                SendTLVCAM9(GenerateAgendaItemString(message.Data));
            }
        }

        /// <summary>
        /// Builds "XI" plus the sequence and title, each left-padded with zeros to four characters;
        /// a title "AB" with sequence "12" gives "XI001200AB", while longer values are kept whole.
        /// </summary>
        private string GenerateAgendaItemString(AgendaItem item)
        {
            return string.Concat("XI", item.SequenceString.PadLeft(4, '0'), item.Title.PadLeft(4, '0'));
        }
        #endregion
    }
}
