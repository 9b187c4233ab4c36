/*
 * Talks to a central unit over a PRIDEREN text connection on port 5012, sending requests and
 * turning its replies and events into unit, room, volume and service data for the plugin host.
 * Every blocking query follows the same steps: it registers a ManualResetObject in _normalPackDic
 * under the reply name it expects, sends the request, waits on the event, reads the payload that
 * OnEvent stored, and removes the entry in a finally block. OnEvent is the only code that fills
 * those entries and signals the waiters. Events with no registered waiter are ignored, except
 * speaker-volume and unit-updated events, which go straight to the host. InitPriderenConfig must
 * run before OpenPriderenConfig or any query, because they use the connection and heartbeat it
 * creates without null checks. Unit data is mapped two ways: to UnitDetail records for host
 * updates, and to typed Unit objects chosen from a letter string built from capability flags.
 */
using SolnoRia;
using SolnoRia.DataAccess;
using SolnoRia.SystemRouter;
using SolnoRia.SystemRouter.PluginToProcessor;
using NLog;
using prideren;
using prideren.Data.UniCosData;
using prideren.src.Data;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Web.Script.Serialization;
using UniCosPlugin.AudioHelper;
using UniCosPlugin.Data.Room;

namespace UniCosPlugin
{
    public class UnicosConfigurationCommunication : ITCCP, ITCCP_TCP
    {
        #region Fields

        /// <summary>
        /// Static, so every instance writes to one logger. It receives the connection's trace lines
        /// through Tcp_MessageLogged and the text of both OnError overloads.
        /// </summary>
        protected static Logger _logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Passed to OpenClient on every Connect, including reconnects from RestartPrideren_Config.
        /// </summary>
        private const int PORT = 5012;
        /// <summary>
        /// Assigned as ProtocolID when InitPriderenConfig creates the connection.
        /// </summary>
        private const int CUProtocolId = 3;
        /// <summary>
        /// Passed as the QoS argument of SendSET and SendFNC. Room, device-name, service-state and
        /// room queries use QoS_H. IP configuration, volume, time sync, reboot and the ERS restart
        /// use QoS_L.
        /// </summary>
        private const int QoS_L = 0;
        private const int QoS_M = 1;
        private const int QoS_H = 2;
        /// <summary>
        /// Timeouts in milliseconds for WaitOne. The two room-list queries wait up to LONGWAITTIME
        /// (10 s). Every other blocking query waits up to SHORTWAITTIME (1 s).
        /// </summary>
        private const int LONGWAITTIME = 10000;
        private const int SHORTWAITTIME = 1000;
        /// <summary>
        /// This group and the one below share numeric values, for example 0x100 appears in both.
        /// Only constants from the second group are compared with UnicosUnitExtension.type in this
        /// class.
        /// </summary>
        public const int PLIXUS_MULTI_MEDIA_ENGINE_EXTENSION_TYPE = 0x100;         // Reserved
        public const int PLIXUS_MULTI_MEDIA_ENGINE_V2_EXTENSION_TYPE = 0x101;   // Reserved
        public const int PLIXUS_AUDIO_ONLY_ENGINE_EXTENSION_TYPE = 0x102;      // Reserved
        public const int PLIXUS_NETWORK_EXTENSION_TYPE = 0x200;                         // Reserved
        public const int PLIXUS_NETWORK_V2_EXTENSION_TYPE = 0x201;                      // Reserved
        public const int UNICOS_F_MM_UNIT_EXTENSION_TYPE = 0x300;                             // Reserved
        public const int UNICOS_F_MM_V2_UNIT_EXTENSION_TYPE = 0x301;                          // Reserved
        public const int UNICOS_F_MM_V10_UNIT_EXTENSION_TYPE = 0x302;                         // Reserved
        public const int UNICOS_UNIT_EXTENSION_TYPE = 0x310;                                  // Reserved
        public const int UNIBOX_UNIT_EXTENSION_TYPE = 0x311;
        public const int LINGUA_INTERPRETER_DESK_UNIT_EXTENSION_TYPE = 0x400;   // Reserved
        public const int CONFIDEA_WCAP_UNIT_EXTENSION_TYPE = 0x500;                           // Reserved
        public const int CONFIDEA_DELEGATE_UNIT_EXTENSION_TYPE = 0x600;                    // Reserved
        public const int CONFIDEA_T_UNIT_EXTENSION_TYPE = 0x700;                                    // Reserved
        public const int CONFIDEA_F_UNIT_EXTENSION_TYPE = 0x800;                                   // Reserved
        public const int CONFIDEA_F_CS_UNIT_EXTENSION_TYPE = 0x900;                            // Reserved
        public const int VIDEO_IN_BOX_UNIT_EXTENSION_TYPE = 0xA00;                           // Reserved
        public const int VIDEO_OUT_BOX_UNIT_EXTENSION_TYPE = 0xB00;                         // Reserved
        public const int CONFIDEA_F_WEBCAM_UNIT_EXTENSION_TYPE = 0xC00;                     // Reserved
        public const int NAMEPLATE_STANDALONE_EXTENSION_TYPE = 0xE00;
        public const int CONFIDEA_F_2D_EXTENSION_TYPE = 0xF00;                                    // Reserved

        ////Extension Types
        public const int PROCESSOR_ADDRESS_EXTENSION_TYPE = 0x01;
        /// <summary>
        /// The capability parsers match a unit extension's type against these values. A type with
        /// no case in their switch adds no capability.
        /// </summary>
        public const int MICROPHONE_BUTTON_BOARD_EXTENSION_TYPE = 0x10;
        public const int VOTING_BUTTON_BOARD_EXTENSION_TYPE = 0x11;
        public const int RFID_BUTTON_BOARD_EXTENSION_TYPE = 0x12;
        /// <summary>
        /// These two bounds enclose an inclusive range of 64 input types, 0x40 through 0x7F.
        /// </summary>
        public const int DANTE_INPUT_FIRST_EXTENSION_TYPE = 0x40;
        public const int DANTE_INPUT_LAST_EXTENSION_TYPE = 0x7F;
        public const int BALANCED_AUDIO_1_INPUT_EXTENSION_TYPE = 0x80;         // Reserved
        public const int UNBALANCED_AUDIO_1_INPUT_EXTENSION_TYPE = 0x90;     // Reserved
        public const int UNBALANCED_AUDIO_2_INPUT_EXTENSION_TYPE = 0x91;     // Reserved
        public const int MICROPHONE_INPUT_EXTENSION_TYPE = 0x100;
        public const int NAMEPLATE_EXTENSION_TYPE = 0x8;
        /// <summary>
        /// These two bounds enclose an inclusive range of 64 output types, 0x110 through 0x14F.
        /// </summary>
        public const int DANTE_OUTPUT_FIRST_EXTENSION_TYPE = 0x110;
        public const int DANTE_OUTPUT_LAST_EXTENSION_TYPE = 0x14F;
        public const int BALANCED_AUDIO_1_OUTPUT_EXTENSION_TYPE = 0x150;     // Reserved
        public const int UNBALANCED_AUDIO_1_OUTPUT_EXTENSION_TYPE = 0x160;   // Reserved
        public const int UNBALANCED_AUDIO_2_OUTPUT_EXTENSION_TYPE = 0x161;   // Reserved
        public const int SPEAKER_OUTPUT_EXTENSION_TYPE = 0x172;                         // Reserved
        public const int CONFERENCE_AUDIO_CHANNEL_EXTENSION_TYPE = 0x004;
        public const int CONFERENCE_AUDIO_OUTPUT_CHANNEL_ROUTING_EXTENSION_TYPE = 0x006;
        public const int MULTIMEDIA_INTERPRETER_DESK_HEADPHONE_LEFT_EXTENSION_TYPE = 0x013;
        public const int MULTIMEDIA_INTERPRETER_DESK_HEADPHONE_RIGHT_EXTENSION_TYPE = 0x014;
        public const int MULTIMEDIA_INTERPRETER_DESK_MONITOR_EXTENSION_TYPE = 0x015;
        public const int MULTIMEDIA_INTERPRETER_DESK_EXTENSION_TYPE = 0x007;
        public const int CONFERENCE_VIDEO_CHANNEL_EXTENSION_TYPE = 0x005;
        public const int VIDEO_INPUT_EXTENSION_TYPE = 0x180;
        public const int VIDEO_OUTPUT_EXTENSION_TYPE = 0x190;
        public const int VIDEO_SELECTOR_EXTENSION_TYPE = 0x1A0;
        public const int VIDEO_MIXER_EXTENSION_TYPE = 0x1E0;

        ////BaseControlExtension Macros
        protected const string MICROPHONE_BUTTON_NAME = "mic";
        protected const string PRIORITY_BUTTON_NAME = "prior";
        protected const string NEXT_BUTTON_NAME = "next";
        protected const string VOX_BUTTON_NAME = "vox";
        /// <summary>
        /// Some LED names share their string with a button name, for example "mic" for both the
        /// microphone button and the microphone LED.
        /// </summary>
        protected const string MICROPHONE_LED_NAME = "mic";
        protected const string RING_LED_NAME = "ring";
        protected const string MUTE_BUTTON_NAME = "mute";
        protected const string OUTPUT_CHANNEL_LED = "oc1";
        ////MultiMediaInterpreterDeskControlExtension Macros
        protected const string VIDEO_REQUEST_BUTTON_NAME = "vreq";
        ////VideoInBoxControlExtension Macros
        protected const string VIDEO_IOX_BUTTON_NAME = "viox";
        ////VotingButtonBoardControlExtension Macros
        protected const string VOTING_BUTTON_1_NAME = "vote1";
        protected const string VOTING_BUTTON_2_NAME = "vote2";
        protected const string VOTING_BUTTON_3_NAME = "vote3";
        protected const string VOTING_BUTTON_4_NAME = "vote4";
        protected const string VOTING_BUTTON_5_NAME = "vote5";
        protected const string VOTING_BUTTON_6_NAME = "vote6";
        protected const string VOTING_BUTTON_7_NAME = "vote7";
        protected const string VOTING_BUTTON_8_NAME = "vote8";
        protected const string VOTING_BUTTON_9_NAME = "vote9";
        protected const string VOTING_BUTTON_10_NAME = "vote10";
        protected const string VOTING_BUTTON_11_NAME = "vote11";
        protected const string VOTING_BUTTON_12_NAME = "vote12";
        protected const string VOTING_BUTTON_13_NAME = "vote13";
        protected const string VOTING_BUTTON_14_NAME = "vote14";
        protected const string VOTING_BUTTON_15_NAME = "vote15";
        protected const string VOTING_BUTTON_16_NAME = "vote16";
        ////VotingButtonBoardControlExtension Macros
        protected const string VOTING_LED_1_NAME = "vote1";
        protected const string VOTING_LED_2_NAME = "vote2";
        protected const string VOTING_LED_3_NAME = "vote3";
        protected const string VOTING_LED_4_NAME = "vote4";
        protected const string VOTING_LED_5_NAME = "vote5";
        protected const string VOTING_LED_6_NAME = "vote6";
        protected const string VOTING_LED_7_NAME = "vote7";
        protected const string VOTING_LED_8_NAME = "vote8";
        protected const string VOTING_LED_9_NAME = "vote9";
        protected const string VOTING_LED_10_NAME = "vote10";
        protected const string VOTING_LED_11_NAME = "vote11";
        protected const string VOTING_LED_12_NAME = "vote12";
        protected const string VOTING_LED_13_NAME = "vote13";
        protected const string VOTING_LED_14_NAME = "vote14";
        protected const string VOTING_LED_15_NAME = "vote15";
        protected const string VOTING_LED_16_NAME = "vote16";

        /// <summary>
        /// These single letters serve two purposes. They are source and destination ids in SendSET
        /// and SendFNC (COCON to CENTRALUNIT). They are also capability letters in CreateUnit and
        /// CheckUnitType, where COCON is "O", INTERPRETERDESK is "I" and WDU_SOFTWARE is "W".
        /// Editing one therefore changes both addressing and unit classification. Case matters, so
        /// "C" and "c" are distinct.
        /// </summary>
        protected const string CENTRALUNIT = "C";
        protected const string CENTRALUNIT_WEBSITE = "c";
        protected const string CONFERENCEDESK = "D";
        protected const string CONFERENCEDESK_SOFTWARE = "Q";
        protected const string INTERPRETERDESK = "I";
        protected const string INTERPRETERDESK_SOFTWARE = "i";
        protected const string COCON = "O";
        protected const string DELU_SOFTWARE = "d";
        protected const string WDU_SOFTWARE = "W";
        protected const string ALL_SOFTWARE = "A";
        protected const string NIOS = "N";
        protected const string ERS = "E";
        protected const string ECS = "e";
        /// <summary>
        /// Set once in the constructor. It receives UnitUpdated calls from OnEvent and
        /// GetAllShortRoomsUnits, and CurrentVolumeUpdated calls from the speaker-volume event.
        /// </summary>
        private readonly ICommPluginHost _pluginHost;
        /// <summary>
        /// Created once by InitPriderenConfig. Close and RestartPrideren_Config keep the same
        /// object, so the identification given on the first call stays in force.
        /// </summary>
        private PRIDEREN_TCP _tcp;
        /// <summary>
        /// Each blocking query registers under the reply name, not the request name. The pairs are:
        /// gipc is answered by ipc, rmgar by rmar, rmgasr by rmasr, ncgndn by ncndni, gadsvo by
        /// adsvou, scgstat by scstat and rmgr by rmr.
        /// </summary>
        private const string CU2PC_IP_CONFIGURATION = "ipc";

        private const string PC2CU_GET_IP_CONFIGURATION = "gipc";
        private const string PC2CU_SET_IP_CONFIGURATION = "sipc";
        protected const string CU2PC_EVT_ALL_ROOMS = "rmar";
        protected const string CU2PC_EVT_ALL_SHORT_ROOMS = "rmasr";
        protected const string PC2CU_GET_ALL_ROOMS = "rmgar";
        protected const string PC2CU_GET_ALL_SHORT_ROOMS = "rmgasr";
        protected const string PC2CU_GET_GetNetworkDeviceListFromCu = "ncgndl";
        protected const string PC2CU_GET_NETWORK_DEVICE_NAMES = "ncgndn";
        protected const string CU2PC_NETWORK_DEVICE_NAMES = "ncndni";
        protected const string PC2CU_SYNC_TIME = "synctime";
        protected const string CO2CD_EVT_REBOOTSYSTEM = "rbt";
        protected const string PC2CU_SET_SPEAKER_VOLUME_OFFSET = "adssvo";
        protected const string CU2PC_SPEAKER_VOLUME_UPDATED_EVENT = "adsvou";
        protected const string PC2CU_GET_SPEAKER_VOLUME_OFFSET = "gadsvo";
        protected const string PC2CU_SET_RESTART_ERS = "screstart";
        protected const string PC2CU_START_SERVICE = "scstart";
        protected const string PC2CU_GET_SERVICE_STATE = "scgstat";
        protected const string CU2PC_SERVICE_STATE = "scstat";
        protected const string CU2PC_EVT_ROOM_REPLY = "rmr";
        protected const string PC2CU_GET_ROOM = "rmgr";
        /// <summary>
        /// This event is unsolicited. OnEvent handles it directly and no query waits for it.
        /// </summary>
        protected const string CU2PC_EVT_UNIT_UPDATED = "inu";
        /// <summary>
        /// Maps a reply name to the waiting caller's event and payload slot. Dictionary.Add throws
        /// ArgumentException for a key that is already present, so only one request per reply name
        /// can be outstanding. GetUnits and GetUnitsFromCu both use CU2PC_EVT_ALL_ROOMS, so they
        /// cannot overlap. Calling threads read and write it, and so does OnEvent.
        /// </summary>
        private Dictionary<string, ManualResetObject> _normalPackDic;

        /// <summary>
        /// Built once with DoHeartbeat and the interval as it is at that moment. OpenPriderenConfig
        /// starts it and Close stops it. RestartPrideren_Config leaves it as it is.
        /// </summary>
        private Heartbeat _heartbeat;
        /// <summary>
        /// Null means the names have not been fetched yet, or the last fetch failed.
        /// </summary>
        private List<NetworkDeviceNameInfo> _networkDeviceNameInfos;

        #endregion Fields

        #region Properties

        /// <summary>
        /// Fetched lazily. A failed fetch returns null and is not cached, so every later access
        /// sends the request again and can block for up to SHORTWAITTIME. Once the list is
        /// non-null, it is kept for the life of the instance, even across reconnects.
        /// </summary>
        public List<NetworkDeviceNameInfo> NetworkDeviceNameInfos
        {
            get
            {
                if (_networkDeviceNameInfos == null) {
                    _networkDeviceNameInfos = GetNetworkDeviceNames();
                }
                return _networkDeviceNameInfos;
            }
        }

        /// <summary>
        /// The stored value is text. If the setting is missing, 60 is written first and then read
        /// back. If the stored text is not numeric, TryParse sets the out value to 0, so the
        /// property returns 0 rather than 60. For example, "30" returns 30.
        /// </summary>
        public int HeartbeatIntervalSeconds
        {
            get {
                var intervalTimeSpan = 60;
                if (SettingsHelper.GetInstance(SettingsHelper.CONFIGSERVER).GetSetting("HeartbeatIntervalSeconds") == null) {
                    SettingsHelper.GetInstance(SettingsHelper.CONFIGSERVER)
                      .ChangeSetting("HeartbeatIntervalSeconds", intervalTimeSpan);
                }
                int.TryParse(SettingsHelper.GetInstance(SettingsHelper.CONFIGSERVER).GetSetting("HeartbeatIntervalSeconds"),
                    out intervalTimeSpan);
                return intervalTimeSpan;
            }
        }
        #endregion Properties

        /// <summary>
        /// Stores only the host and an empty waiter table. Nothing connects until
        /// InitPriderenConfig and OpenPriderenConfig run.
        /// </summary>
        public UnicosConfigurationCommunication(ICommPluginHost pluginHost)
        {
            _pluginHost = pluginHost;
            _normalPackDic = new Dictionary<string, ManualResetObject>();
        }

        #region Methods
        /// <summary>
        /// Safe to call again: it creates the connection and the heartbeat only when they are null.
        /// A later call with a different identification therefore has no effect.
        /// </summary>
        public void InitPriderenConfig(PRIDERENIdentification identification)
        {
            if (_tcp == null) {
                // BODY_TEXT selects text packet bodies. LiveCheckCount and LiveCheckInterval go to
                // the library, whose units and meaning are defined there.
                _tcp = new PRIDEREN_TCP(this, this, identification, BODY_TYPE.BODY_TEXT) {
                    ProtocolID = CUProtocolId,
                    LiveCheckCount = 8,
                    LiveCheckInterval = 3
                };
            }
            if (_heartbeat == null)
            {
                // HeartbeatIntervalSeconds is read only here, so later changes to the setting do
                // not reach this heartbeat.
                _heartbeat = new Heartbeat(DoHeartbeat, HeartbeatIntervalSeconds);
            }
        }

        private void Tcp_MessageLogged(object sender, string e)
        {
            _logger.Trace(e);
        }

        /// <summary>
        /// Each call makes one IP-configuration round trip and blocks for up to SHORTWAITTIME. The
        /// returned MAC address is discarded.
        /// </summary>
        private void DoHeartbeat()  
        {
            GetMACAddressFromCU();
        }

        /// <summary>
        /// Each Connect attaches the trace handler once, and Disconnect detaches it. The two must
        /// stay paired, or every reconnect adds another copy of each trace line.
        /// </summary>
        public void Connect(string ipAddress)
        {
            _tcp.OpenClient(ipAddress, PORT, System.Text.Encoding.UTF8, false);

            _tcp.Tcp.MessageLogged += Tcp_MessageLogged;
        }

        /// <summary>
        /// Detaches the trace handler before closing, so a following Connect starts with exactly
        /// one handler.
        /// </summary>
        private void Disconnect()
        {
            _tcp.Tcp.MessageLogged -= Tcp_MessageLogged;
            _tcp.Close();
        }

        /// <summary>
        /// InitPriderenConfig must have run first, since _tcp and _heartbeat are used without null
        /// checks.
        /// </summary>
        public void OpenPriderenConfig(string ipAddress)
        {
            // The heartbeat starts only after the connection is opened and the 100 ms pause has
            // passed. Its first request therefore goes over an already opened client.
            Connect(ipAddress);
            Thread.Sleep(100);
            _heartbeat.Start();
        }

        /// <summary>
        /// Does nothing before InitPriderenConfig has run. It leaves the heartbeat running or
        /// stopped as it was, and blocks the caller for about 200 ms in total.
        /// </summary>
        public void RestartPrideren_Config(string ipAddress)
        {
            if (_tcp != null) {
                Disconnect();
                Thread.Sleep(100);
                Connect(ipAddress);
                Thread.Sleep(100);
            }
        }
        /// <summary>
        /// Order of steps: disconnect at the library level, detach the handler and close, then stop
        /// the heartbeat. _tcp is not cleared, so a later OpenPriderenConfig reuses the same
        /// connection and heartbeat objects.
        /// </summary>
        public void Close()
        {
            if (_tcp != null) { 
                _tcp.Disconnect(true);
                Disconnect();
                _heartbeat?.Stop();
                Thread.Sleep(100);
            }
        }

        /// <summary>
        /// Connection-state callbacks are ignored, so this class keeps no connected flag.
        /// </summary>
        public void IsConnected(bool b_connected)
        {
        }

        /// <summary>
        /// This and the other unused protocol callbacks below return false and fill their out
        /// values with empty strings or lists. Only OnEvent and OnState return true.
        /// </summary>
        public bool OnCall(PRIDEREN prideren, PRIDERENPacketHeader header, string name, PRIDERENParamList paramList)
        {
            return false;
        }

        public bool OnConnect(PRIDEREN prideren, PRIDERENPacketHeader header, PRIDERENIdentification idy, out string state, out string stateInfo)
        {
            state = "";
            stateInfo = "";
            return false;
        }

        public void OnError(PRIDEREN prideren, string error)
        {
            _logger.Error(error);
        }

        public void OnError(PRIDEREN prideren, Exception exc)
        {
            _logger.Error(exc.Message);
        }

        /// <summary>
        /// Receives every event from the connection. It returns false only when a unit-updated
        /// event is rejected, and true otherwise, including for unknown names.
        /// </summary>
        public bool OnEvent(PRIDEREN prideren, PRIDERENPacketHeader header, string name, PRIDERENParamList paramList)
        {
            // Replaces a null list with an empty one, so the indexer lookups below have an object
            // to work on.
            if (paramList == null) {
                paramList = new PRIDERENParamList();
            }
            // Trimming lets a name with surrounding whitespace still match the reply constants.
            name = name.Trim();
            switch (name)
            {
                case CU2PC_EVT_ALL_ROOMS:
                    // The payload is stored only if a caller is waiting. It is stored before Set,
                    // so the woken caller reads this event's list.
                    if (_normalPackDic.ContainsKey(CU2PC_EVT_ALL_ROOMS))
                    {
                        _normalPackDic[CU2PC_EVT_ALL_ROOMS].Object = paramList;
                        _normalPackDic[CU2PC_EVT_ALL_ROOMS].Event.Set(); // let the thread to process the work
                    }
                    break;

                case CU2PC_IP_CONFIGURATION:
                    if (_normalPackDic.ContainsKey(CU2PC_IP_CONFIGURATION))
                    {
                        _normalPackDic[CU2PC_IP_CONFIGURATION].Object = paramList;
                        _normalPackDic[CU2PC_IP_CONFIGURATION].Event.Set(); // let the thread to process the work
                    }
                    break;

                case CU2PC_NETWORK_DEVICE_NAMES:
                    if (_normalPackDic.ContainsKey(CU2PC_NETWORK_DEVICE_NAMES))
                    {
                        _normalPackDic[CU2PC_NETWORK_DEVICE_NAMES].Object = paramList;
                        _normalPackDic[CU2PC_NETWORK_DEVICE_NAMES].Event.Set(); // let the thread to process the work
                    }
                    break;

                case CU2PC_SPEAKER_VOLUME_UPDATED_EVENT:
                    // Forwarded to the host on every such event, whether or not a caller is
                    // waiting. For example, svo "-160" becomes (240-160)/20+1 = 5. int.Parse
                    // throws FormatException if the text is not an integer.
                    if (paramList["svo"] != null)
                    {
                        int vol = int.Parse(paramList.GetValue("svo", ""));
                        _pluginHost.CurrentVolumeUpdated(TransferFromDB(vol));
                    }
                    // The same event is the reply to gadsvo, so GetVolumeFromCu also receives it
                    // here.
                    if (_normalPackDic.ContainsKey(CU2PC_SPEAKER_VOLUME_UPDATED_EVENT))
                    {
                        _normalPackDic[CU2PC_SPEAKER_VOLUME_UPDATED_EVENT].Object = paramList;
                        _normalPackDic[CU2PC_SPEAKER_VOLUME_UPDATED_EVENT].Event.Set(); // let the thread to process the work
                    }
                    break;

                case CU2PC_EVT_UNIT_UPDATED:
                    // The room id has to be present and must not be -1. A non-numeric rid makes
                    // TryParse yield 0, which passes this check.
                    if (paramList["rid"] == null) {
                        return false;
                    }
                    int roomId;
                    int.TryParse(paramList.GetValue("rid", "-1"), out roomId);
                    if (roomId == -1 || paramList["unit"] == null) {
                        return false;
                    }
                    // The unit value arrives already structured.
                    // JavaScriptSerializer.ConvertToType maps it onto UnicosUnit's fields.
                    object val = paramList["unit"].val;
                    if (val == null) {
                        return false;
                    }
                    var unitData = new JavaScriptSerializer().ConvertToType<UnicosUnit>(val);
                    if (unitData != null) {
                        // The room id only gates the update. The host gets a UnitDetail built from
                        // the unit alone.
                        _pluginHost.UnitUpdated(CreateUnitDetail(unitData));
                    }
                    break;

                case CU2PC_EVT_ALL_SHORT_ROOMS:
                    if (_normalPackDic.ContainsKey(CU2PC_EVT_ALL_SHORT_ROOMS))
                    {
                        _normalPackDic[CU2PC_EVT_ALL_SHORT_ROOMS].Object = paramList;
                        _normalPackDic[CU2PC_EVT_ALL_SHORT_ROOMS].Event.Set(); // let the thread to process the work
                    }
                    break;

                case CU2PC_SERVICE_STATE:
                    if (_normalPackDic.ContainsKey(CU2PC_SERVICE_STATE))
                    {
                        _normalPackDic[CU2PC_SERVICE_STATE].Object = paramList;
                        _normalPackDic[CU2PC_SERVICE_STATE].Event.Set(); // let the thread to process the work
                    }
                    break;

                // This is the reply to rmgr, consumed by GetRoom.
                case CU2PC_EVT_ROOM_REPLY:
                    if (_normalPackDic.ContainsKey(CU2PC_EVT_ROOM_REPLY))
                    {
                        _normalPackDic[CU2PC_EVT_ROOM_REPLY].Object = paramList;
                        _normalPackDic[CU2PC_EVT_ROOM_REPLY].Event.Set(); // let the thread to process the work
                    }
                    break;
                default:
                    break;
            }
            return true;
        }

        public bool OnFunction(PRIDEREN prideren, PRIDERENPacketHeader header, string name, PRIDERENParamList paramListIn, out PRIDERENParamList paramListOut, out string state,
            out string stateInfo)
        {
            paramListOut = new PRIDERENParamList();
            state = "";
            stateInfo = "";
            return false;
        }

        public bool OnGet(PRIDEREN prideren, PRIDERENPacketHeader header, string name, PRIDERENParamList propertyListIn, out PRIDERENParamList propertyListOut, out string state,
            out string stateInfo)
        {
            propertyListOut = new PRIDERENParamList();
            state = "";
            stateInfo = "";
            return false;
        }

        public bool OnHelp(PRIDEREN prideren, PRIDERENPacketHeader header, out string help, out string state, out string stateInfo)
        {
            help = "";
            state = "";
            stateInfo = "";
            return false;
        }

        public bool OnIdentify(PRIDEREN prideren, PRIDERENPacketHeader header, PRIDERENIdentification idy, out string state, out string stateInfo)
        {
            state = "";
            stateInfo = "";
            return false;
        }

        public bool OnMessage(PRIDEREN prideren, PRIDERENPacketHeader header, string text)
        {
            return false;
        }

        public bool OnProcess(PRIDEREN prideren, PRIDERENPacketHeader header, string name, PRIDERENParamList paramListIn, out PRIDERENParamList paramListOut, out string state,
            out string stateInfo)
        {
            paramListOut = new PRIDERENParamList();
            state = "";
            stateInfo = "";
            return false;
        }

        public bool OnSet(PRIDEREN prideren, PRIDERENPacketHeader header, string name, PRIDERENParamList propertyList)
        {
            return false;
        }

        public bool OnState(PRIDEREN priderenIn, PRIDEREN_STATE state, string cuVersion)
        {
            return true;
        }

        public void OnTrace(PRIDEREN prideren, string trace)
        {
        }

        /// <summary>
        /// Asks the central unit for the device-type names and waits up to one second. It returns
        /// null if the send fails, the wait times out or the reply lacks "ndni". The finally block
        /// removes the entry even when an exception occurs, so the next call's Add can succeed.
        /// </summary>
        private List<NetworkDeviceNameInfo> GetNetworkDeviceNames()
        {
            try {
                ManualResetObject obj = new ManualResetObject();
                _normalPackDic.Add(CU2PC_NETWORK_DEVICE_NAMES, obj);

                if (_tcp.SendSET(PC2CU_GET_NETWORK_DEVICE_NAMES, QoS_H, COCON, CENTRALUNIT, 0, 0, new PRIDERENParamList()))
                {
                    // WaitOne returns false on timeout, and the method then falls through to
                    // return null.
                    if (obj.Event.WaitOne(SHORTWAITTIME, true))
                    {
                        obj.Event.Reset();

                        PRIDERENParamList parameter = _normalPackDic[CU2PC_NETWORK_DEVICE_NAMES].Object as PRIDERENParamList;
                        if (parameter["ndni"] != null) {
                            // The "ndni" value is converted to a list of name infos, which
                            // ParseUnitType later searches by Id.
                            return new JavaScriptSerializer().ConvertToType<List<NetworkDeviceNameInfo>>(parameter["ndni"].val);
                        } 
                    }
                }
            }
            finally {
                if (_normalPackDic.ContainsKey(CU2PC_NETWORK_DEVICE_NAMES)) {
                    _normalPackDic.Remove(CU2PC_NETWORK_DEVICE_NAMES);
                }
            }
            return null;
        }
        
        /// <summary>
        /// Uses the shorter SendSET overload without source or destination ids. It returns an empty
        /// string on send failure, timeout or an empty reply. A reply without "macaddr" also yields
        /// an empty string through the GetValue default.
        /// </summary>
        public string GetMACAddressFromCU()
        {
            try {
                var param = new PRIDERENParamList();

                ManualResetObject obj = new ManualResetObject();
                _normalPackDic.Add(CU2PC_IP_CONFIGURATION, obj);

                if (_tcp.SendSET(PC2CU_GET_IP_CONFIGURATION, QoS_L, param))
                {
                    if (obj.Event.WaitOne(SHORTWAITTIME, true))
                    {
                        obj.Event.Reset();

                        PRIDERENParamList parameter = _normalPackDic[CU2PC_IP_CONFIGURATION].Object as PRIDERENParamList;
                        if (parameter != null && parameter.Count > 0)
                        {
                            return parameter.GetValue("macaddr", "");
                        }
                    }
                }
            }
            finally {
                if (_normalPackDic.ContainsKey(CU2PC_IP_CONFIGURATION)) {
                    _normalPackDic.Remove(CU2PC_IP_CONFIGURATION);
                }
            }
            return String.Empty;
        }

        /// <summary>
        /// GetAllShortRoomsUnits
        /// </summary>
        public void GetAllShortRoomsUnits() {
            // Returns nothing: each unit of each room is pushed to the host through UnitUpdated.
            // It waits up to LONGWAITTIME. If the send fails, the wait times out or "rms" is
            // missing or not an array, the host receives nothing.
            try {
                PRIDERENParamList param = new PRIDERENParamList();

                ManualResetObject obj = new ManualResetObject();
                _normalPackDic.Add(CU2PC_EVT_ALL_SHORT_ROOMS, obj);

                if (_tcp.SendSET(PC2CU_GET_ALL_SHORT_ROOMS, QoS_H, COCON, CENTRALUNIT, 0, 0, param)) {
                    if (obj.Event.WaitOne(LONGWAITTIME, true)) {
                        obj.Event.Reset();

                        PRIDERENParamList parameter = _normalPackDic[CU2PC_EVT_ALL_SHORT_ROOMS].Object as PRIDERENParamList;
                        if (parameter != null && parameter.Count > 0 && parameter["rms"] != null) {
                            // The rooms are processed only if "rms" is an ArrayList, that is, a
                            // deserialized JSON array.
                            var rooms = parameter["rms"].val as ArrayList;
                            if (rooms != null) {
                                foreach (var room in rooms)
                                {
                                    // Each room is converted to RoomData. Each of its units is
                                    // converted to UnicosUnit again and sent as a UnitDetail.
                                    RoomData data = new JavaScriptSerializer().ConvertToType<RoomData>(room);
                                    foreach (UnicosUnit unitData in data.units)
                                    {
                                        UnicosUnit result = new JavaScriptSerializer()
                                            .ConvertToType<UnicosUnit>(unitData);
                                        _pluginHost.UnitUpdated(CreateUnitDetail(result));
                                    }
                                }
                                return;
                            }
                        }
                    }
                }
            }
            finally {
                if (_normalPackDic.ContainsKey(CU2PC_EVT_ALL_SHORT_ROOMS)) {
                    _normalPackDic.Remove(CU2PC_EVT_ALL_SHORT_ROOMS);
                }
            }
        }

        /// <summary>
        /// Builds the host-facing record. The serial is ds written as eight lowercase hex digits,
        /// so 0x1A2B gives "00001a2b". A null uext is treated as empty, which gives
        /// UnitCapabilities.None. dstat selects ONLINE or OFFLINE.
        /// </summary>
        private UnitDetail CreateUnitDetail(UnicosUnit unit)
        {
            return new UnitDetail() {
                SystemUnitId = unit.uid,
                Properties = new UnitProperties(
                    "uniCOS",
                    ParseUnitType(unit.utyp),
                    unit.ds.ToString("x8"),
                    "",
                    ParseUnitCapabilities(unit.uext ?? new List<UnicosUnitExtension>()), 
                    ""),
                Status = unit.dstat ? UnitState.ONLINE : UnitState.OFFLINE,
                BatteryState = unit.bts,
                Snr = unit.snr,
                PacketLoss = unit.pl
            };
        }

        /// <summary>
        /// Looks up the device-type name by Id and returns "Other" when the name list is null or
        /// has no match. SingleOrDefault throws InvalidOperationException if two entries share the
        /// Id. The first call can trigger a blocking GetNetworkDeviceNames.
        /// </summary>
        private string ParseUnitType(int utype)
        {
            NetworkDeviceNameInfo networkDeviceNameInfo = NetworkDeviceNameInfos?.SingleOrDefault(o => o.Id == utype);
            if (networkDeviceNameInfo == null) {
                return "Other";
            }
            return networkDeviceNameInfo.Name;
        }

        /// <summary>
        /// Combines the capabilities of all extensions with bitwise OR. Types not listed here add
        /// nothing. A microphone board counts as chairman only when it has both "next" and "prior"
        /// buttons. Its "mic" button separately adds microphoneCapability.
        /// </summary>
        private UnitCapabilities ParseUnitCapabilities(List<UnicosUnitExtension> unitExtensions)
        {
            // Example: a 0x10 board with ["mic","prior"] gives only microphoneCapability. A 0x10
            // board with ["mic","next","prior"] plus a 0x11 board gives microphone, chairman and
            // voting together.
            UnitCapabilities capabilities = UnitCapabilities.None;
            foreach (var uext in unitExtensions) {
                int extType = uext.type;
                List<string> buttonList = uext.bttns;
                switch (extType) {
                    case MICROPHONE_BUTTON_BOARD_EXTENSION_TYPE:
                        if (buttonList != null) {
                            if (buttonList.IndexOf("mic") != -1) {
                                capabilities |= UnitCapabilities.microphoneCapability;
                            }
                            if (buttonList.IndexOf("next") != -1 && buttonList.IndexOf("prior") != -1) {
                                capabilities |= UnitCapabilities.chairmanCapability;
                            }
                        }
                        break;
                    case VOTING_BUTTON_BOARD_EXTENSION_TYPE:
                        capabilities |= UnitCapabilities.votingCapability;
                        break;
                    case RFID_BUTTON_BOARD_EXTENSION_TYPE:
                        capabilities |= UnitCapabilities.badgeCapability;
                        break;
                    case MULTIMEDIA_INTERPRETER_DESK_EXTENSION_TYPE:
                        capabilities |= UnitCapabilities.MultimediaInterpreter;
                        break;
                    // Only the left-headphone type maps to a capability here. The right headphone
                    // (0x14) and monitor (0x15) types add nothing.
                    case MULTIMEDIA_INTERPRETER_DESK_HEADPHONE_LEFT_EXTENSION_TYPE:
                        capabilities |= UnitCapabilities.InterpreterDeskCapability;
                        break;
                    case VIDEO_INPUT_EXTENSION_TYPE:
                        capabilities |= UnitCapabilities.VideoInputCapability;
                        break;
                    // The selector type sets VideoOutputCapability, while
                    // VIDEO_OUTPUT_EXTENSION_TYPE (0x190) adds nothing.
                    case VIDEO_SELECTOR_EXTENSION_TYPE:
                        capabilities |= UnitCapabilities.VideoOutputCapability;
                        break;
                    case NAMEPLATE_EXTENSION_TYPE:
                        capabilities |= UnitCapabilities.NameplateCapability;
                        break;
                }
            }
            return capabilities;
        }

        /// <summary>
        /// System Time synchronize to CD
        /// PC2CD_EVT_GROUP
        /// </summary>
        public void SynchronizeSystemTime()
        {
            // Sends local time in 24-hour form with no time zone.
            var param = new PRIDERENParamList("time", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            // No reply is awaited, and the send result is discarded.
            _tcp.SendSET(PC2CU_SYNC_TIME, QoS_L, param);
        }

        /// <summary>
        /// PC2CU_EVT_GROUP
        /// CO2CD_EVT_REBOOTSYSTEM
        /// </summary>
        public void Reboot()
        {
            // Uses SendFNC rather than SendSET, and awaits no reply.
            _tcp.SendFNC(CO2CD_EVT_REBOOTSYSTEM, QoS_L, COCON, CENTRALUNIT, 0, 0, new PRIDERENParamList());
        }

        /// <summary>
        /// PC2CD_EVT_GROUP
        /// PC2CU_GET_ALL_ROOMS
        /// </summary>
        public List<Unit> GetUnitsFromCu(int roomId, bool isRoutedEvent)
        {
            // One request returns every room, and the room whose rid matches is selected. It
            // returns an empty list, never null, on send failure, timeout, missing data or no
            // matching room.
            try {
                var param = new PRIDERENParamList();

                ManualResetObject obj = new ManualResetObject();
                _normalPackDic.Add(CU2PC_EVT_ALL_ROOMS, obj);

                if (_tcp.SendSET(PC2CU_GET_ALL_ROOMS, QoS_H, COCON, CENTRALUNIT, 0, 0, param)) {
                    if (obj.Event.WaitOne(LONGWAITTIME, true)) {
                        obj.Event.Reset();

                        PRIDERENParamList parameter = _normalPackDic[CU2PC_EVT_ALL_ROOMS].Object as PRIDERENParamList;
                        if (parameter != null && parameter.Count > 0 && parameter["rms"] != null) {
                            // If "rms" is not an ArrayList, no rooms are read and the method
                            // returns an empty list.
                            var rooms = parameter["rms"].val as ArrayList;
                            List<UnicosRoom> roomDataList = new List<UnicosRoom>();
                            if (rooms != null) {
                                foreach (var room in rooms)
                                {
                                    UnicosRoom data = new JavaScriptSerializer().ConvertToType<UnicosRoom>(room);
                                        roomDataList.Add(data);
                                    }
                                // FirstOrDefault takes the first room when rids repeat. GetUnits
                                // uses SingleOrDefault and throws in that case.
                                var targetRoom = roomDataList.FirstOrDefault(x => x.rid == roomId);
                                if (targetRoom != null) {
                                    return GetParsedUnitsData(roomId, targetRoom.units, isRoutedEvent);
                                }
                            }
                        }
                    }
                }
            }
            finally {
                if (_normalPackDic.ContainsKey(CU2PC_EVT_ALL_ROOMS)) {
                    _normalPackDic.Remove(CU2PC_EVT_ALL_ROOMS);
                }
            }
            return new List<Unit>();
        }

        /// <summary>
        /// A unit with uid 0 becomes a CentreUnit carrying only its serial, type and room. Other
        /// units get capabilities by the same rules as ParseUnitCapabilities, using the name
        /// constants, and go through CreateUnit. A null list yields an empty result.
        /// </summary>
        private List<Unit> GetParsedUnitsData(int roomId, List<UnicosUnit> unitDataList, bool isRouted = true) {
            if (unitDataList == null) {
                return new List<Unit>();
            }
            List<Unit> units = new List<Unit>();
            foreach (var unitData in unitDataList.ToList())
            {
                if (unitData.uid == 0) {
                    units.Add(new CentreUnit(unitData.ds.ToString("x8"), ParseUnitType(unitData.utyp), roomId));
                } else {
                    UnitCapabilities capabilities = UnitCapabilities.None;
                    if (unitData.uext != null) {
                        foreach (var unitExtData in unitData.uext) {
                            int extType = unitExtData.type;
                            List<string> buttonList = unitExtData.bttns;
                            switch (extType) {
                                case MICROPHONE_BUTTON_BOARD_EXTENSION_TYPE:
                                    if (buttonList != null) {
                                        if (buttonList.IndexOf(MICROPHONE_BUTTON_NAME) != -1)
                                            capabilities |= UnitCapabilities.microphoneCapability;
                                        if (buttonList.IndexOf(NEXT_BUTTON_NAME) != -1 &&
                                            buttonList.IndexOf(PRIORITY_BUTTON_NAME) != -1)
                                            capabilities |= UnitCapabilities.chairmanCapability;
                                    }
                                    break;
                                case VOTING_BUTTON_BOARD_EXTENSION_TYPE:
                                    capabilities |= UnitCapabilities.votingCapability;
                                    break;
                                case RFID_BUTTON_BOARD_EXTENSION_TYPE:
                                    capabilities |= UnitCapabilities.badgeCapability;
                                    break;
                                case MULTIMEDIA_INTERPRETER_DESK_EXTENSION_TYPE:
                                    capabilities |= UnitCapabilities.MultimediaInterpreter;
                                    break;
                                case MULTIMEDIA_INTERPRETER_DESK_HEADPHONE_LEFT_EXTENSION_TYPE:
                                    capabilities |= UnitCapabilities.InterpreterDeskCapability;
                                    break;
                                case VIDEO_INPUT_EXTENSION_TYPE:
                                    capabilities |= UnitCapabilities.VideoInputCapability;
                                    break;
                                case VIDEO_SELECTOR_EXTENSION_TYPE:
                                    capabilities |= UnitCapabilities.VideoOutputCapability;
                                    break;
                                case NAMEPLATE_EXTENSION_TYPE:
                                    capabilities |= UnitCapabilities.NameplateCapability;
                                    break;
                            }
                        }
                    }
                    var unitDSInfo = unitData.ds.ToString("x8");
                    var unitTypeInfo = ParseUnitType(unitData.utyp);
                    // Version and metadata are passed as empty strings.
                    units.Add(CreateUnit(roomId, new UnitProperties("uniCOS", unitTypeInfo, unitDSInfo, "", capabilities, ""), unitData.uid));
                }
            }
            return units;
        }

        /// <summary>
        /// Turns the capability flags into a letter string, adjusts it for interpreter desks, and
        /// builds the matching Unit subtype with a fresh Guid.
        /// </summary>
        private Unit CreateUnit(int roomId, UnitProperties properties, int systemUnitId) {
            var unitCapabilities = GetUnitCapabilities(properties);

            if (unitCapabilities.Contains(COCON)) { //Linguaphone desk has these capabilities only. To be able to generate MultimediaInterpreterDeskUnit instead of normal rdpu. We change them all.
                unitCapabilities = GenerateLinguaCapability(unitCapabilities);
            }
            // Every value CheckUnitType can return has a case below, so unit is always assigned
            // and this method does not return null.
            Unit unit = null;
            switch (CheckUnitType(unitCapabilities)) {
                case UnitType.MicUnit:
                    unit = new MicrophoneUnit();
                    break;
                case UnitType.LinguaUnit:
                    unit = new IDeskUnit {
                        Name = string.Empty
                    };
                    break;
                case UnitType.ChannelSelectorUnit:
                    unit = new ChannelSelectorUnit();
                    break;
                case UnitType.VideoInBoxUnit:
                    unit = new VideoInBoxUnit();
                    break;
                case UnitType.VideoOutBoxUnit:
                    unit = new VideoOutBoxUnit();
                    break;
                case UnitType.VoteUnit:
                    unit = new VoteUnit();
                    break;
                case UnitType.NetworkExtensionUnit:
                    unit = new NetworkExtensionUnit();
                    break;
            }

            if (unit != null) {
                // A new Guid is made on every call, so the same physical unit gets a different Id
                // on each GetUnitsFromCu. SystemUnitId keeps the unit's uid.
                unit.Id = Guid.NewGuid();
                unit.RoomId = roomId;
                unit.UnitFamilyInfo = properties.unitFamilyInfo;
                unit.UnitTypeInfo = properties.unitTypeInfo;
                unit.VersionInfo = properties.versionInfo;
                unit.SerialNumber = properties.serialNumber;
                unit.WirelessCapability = properties.capabilities.HasFlag(UnitCapabilities.wirelessCapability);
                unit.SystemUnitId = systemUnitId;
                unit.SystemUnitType = properties.unitTypeInfo;
                unit.SystemMetadata = properties.metaData;
                // Stores the letter string after any interpreter-desk stripping, not the raw
                // flags.
                unit.UnitCapabilitiesInfo = unitCapabilities;
            }
            return unit;
        }

        /// <summary>
        /// Encodes the flags as letters in a fixed order. For example, microphone + chairman +
        /// badge capabilities give "MCB". voting5Capability adds "V5" only when votingCapability is absent.
        /// </summary>
        private string GetUnitCapabilities(UnitProperties properties) {
            string capabilities = "";
            if (properties.capabilities.HasFlag(UnitCapabilities.microphoneCapability)) {
                capabilities += "M";
            }
            if (properties.capabilities.HasFlag(UnitCapabilities.chairmanCapability)) {
                capabilities += "C";
            }
            if (properties.capabilities.HasFlag(UnitCapabilities.votingCapability)) {
                capabilities += "V";
            } else if (properties.capabilities.HasFlag(UnitCapabilities.voting5Capability)) {
                capabilities += "V5";
            }
            if (properties.capabilities.HasFlag(UnitCapabilities.InterpreterDeskCapability)) {
                capabilities += "I";
            }
            if (properties.capabilities.HasFlag(UnitCapabilities.badgeCapability)) {
                capabilities += "B";
            }
            // "LCD" puts a C into the string even without chairmanCapability. CheckUnitType tests
            // none of L, C or D.
            if (properties.capabilities.HasFlag(UnitCapabilities.LCDCapability)) {
                capabilities += "LCD";
            }
            if (properties.capabilities.HasFlag(UnitCapabilities.MultimediaInterpreter)) {
                capabilities += "O";
            }
            if (properties.capabilities.HasFlag(UnitCapabilities.VideoInputCapability)) {
                capabilities += "W";
            }
            if (properties.capabilities.HasFlag(UnitCapabilities.VideoOutputCapability)) {
                capabilities += "S";
            }
            if (properties.capabilities.HasFlag(UnitCapabilities.NameplateCapability)) {
                capabilities += "N";
            }
            return capabilities;
        }

        /// <summary>
        /// Removes every 'M' and 'I' and keeps the order of the other letters. For example, "MCIO"
        /// becomes "CO".
        /// </summary>
        private string GenerateLinguaCapability(string capability) {
            StringBuilder sb = new StringBuilder();
            foreach (char sign in capability.ToArray()) {
                if (sign != 'M' && sign != 'I') {
                    sb.Append(sign);
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Checks letters in priority order, M then V then O ("O"), I ("I"), W ("W") and S. For
        /// example, "MV" is a MicUnit. Only an empty string maps to NetworkExtensionUnit. Strings
        /// containing only C, B, L, D or N fall back to MicUnit.
        /// </summary>
        private UnitType CheckUnitType(string unitCapabilitiesInfo) {
            UnitType type = UnitType.MicUnit;
            if (unitCapabilitiesInfo.Contains("M")) {
                type = UnitType.MicUnit;
            } else if (unitCapabilitiesInfo.Contains("V")) {
                type = UnitType.VoteUnit;
            } else if (unitCapabilitiesInfo.Contains(COCON)) {
                type = UnitType.LinguaUnit;
            } else if (unitCapabilitiesInfo.Contains(INTERPRETERDESK)) {
                type = UnitType.ChannelSelectorUnit;
            } else if (unitCapabilitiesInfo.Contains(WDU_SOFTWARE)) {
                type = UnitType.VideoInBoxUnit;
            } else if (unitCapabilitiesInfo.Contains("S")) {
                type = UnitType.VideoOutBoxUnit;
            } else if (string.IsNullOrEmpty(unitCapabilitiesInfo)) {
                type = UnitType.NetworkExtensionUnit;
            }
            return type;
        }
        /// <summary>
        /// Sends the level as a dB offset. For example, volume 5 becomes -240 + 4*20 = -160.
        /// </summary>
        public void NotifyCurrentVolumeToCd(int volume) {
            _tcp.SendSET(PC2CU_SET_SPEAKER_VOLUME_OFFSET, QoS_L, new PRIDERENParamList("svo", TransferToDB(volume)));
        }

        /// <summary>
        /// Step 0 maps to -960. Steps 1 to 12 rise in 20s from -240 to -20. From 13, steps rise in
        /// 10s starting at 0, so 15 gives 20. A negative volume takes the middle branch, so -1
        /// gives -280.
        /// </summary>
        public int TransferToDB(int volume) {
            if (volume == 0) {
                return -960;
            }
            if (volume <= 12) {
                return -240 + (volume - 1) * 20;
            }
            return (volume - 13) * 10;
        }

        /// <summary>
        /// Returns 0 on send failure, timeout or non-numeric "svo", which is the same value as a
        /// real -960 reading. The reply also reaches the host through CurrentVolumeUpdated in
        /// OnEvent.
        /// </summary>
        public int GetVolumeFromCu() {
            try {
                var param = new PRIDERENParamList();

                ManualResetObject obj = new ManualResetObject();
                _normalPackDic.Add(CU2PC_SPEAKER_VOLUME_UPDATED_EVENT, obj);

                if (_tcp.SendSET(PC2CU_GET_SPEAKER_VOLUME_OFFSET, QoS_L, param)) {
                    if (obj.Event.WaitOne(SHORTWAITTIME, true)) {
                        obj.Event.Reset();

                        PRIDERENParamList parameter = _normalPackDic[CU2PC_SPEAKER_VOLUME_UPDATED_EVENT].Object as PRIDERENParamList;
                        if (parameter != null && parameter.Count > 0) {
                            int intVolume;
                            return int.TryParse(parameter.GetValue("svo", ""), out intVolume) ? TransferFromDB(intVolume) : 0;
                        }
                    }
                }
                return 0;
            }
            finally {
                if (_normalPackDic.ContainsKey(CU2PC_SPEAKER_VOLUME_UPDATED_EVENT)) {
                    _normalPackDic.Remove(CU2PC_SPEAKER_VOLUME_UPDATED_EVENT);
                }
            }
        }

        /// <summary>
        /// The inverse of TransferToDB. Integer division truncates toward zero, so -30 gives
        /// 210/20+1 = 11, which maps back to -40. Zero gives 13, and 25 gives 13+2 = 15. Values
        /// below -240 other than -960 give results under 1, for example -300 gives -2.
        /// </summary>
        public int TransferFromDB(int db) {
            if (db == -960) {
                return 0;
            } else if (db <= 0) {
                return (240 + db)/20 + 1;
            }
            return 13 + db/ 10;
        }

        /// <summary>
        /// Sends the same request as GetUnitsFromCu but returns UnitDetail records. If two rooms
        /// share the rid, SingleOrDefault throws. Timeout, send failure or no match give an empty
        /// list.
        /// </summary>
        public List<UnitDetail> GetUnits(int roomId) {
            try {
                var param = new PRIDERENParamList();

                ManualResetObject obj = new ManualResetObject();
                _normalPackDic.Add(CU2PC_EVT_ALL_ROOMS, obj);

                if (_tcp.SendSET(PC2CU_GET_ALL_ROOMS, QoS_H, COCON, CENTRALUNIT, 0, 0, param)) {
                    if (obj.Event.WaitOne(LONGWAITTIME, true)) {
                        obj.Event.Reset();

                        PRIDERENParamList parameter = _normalPackDic[CU2PC_EVT_ALL_ROOMS].Object as PRIDERENParamList;
                        if (parameter != null && parameter.Count > 0 && parameter["rms"] != null) {
                            // Converts the whole "rms" array in one call, unlike the ArrayList
                            // loop in GetUnitsFromCu.
                            var rooms = new JavaScriptSerializer().ConvertToType<List<UnicosRoom>>(parameter["rms"].val);
                            
                            var targetRoom = rooms.SingleOrDefault(r => r.rid == roomId);
                            if (targetRoom != null) {
                                return targetRoom.units.Select(u => CreateUnitDetail(u)).ToList();
                            }
                        }
                    }
                }
            }
            finally {
                if (_normalPackDic.ContainsKey(CU2PC_EVT_ALL_ROOMS)) {
                    _normalPackDic.Remove(CU2PC_EVT_ALL_ROOMS);
                }
            }
            return new List<UnitDetail>();
        }

        /// <summary>
        /// Always names the service "ers", and awaits no reply.
        /// </summary>
        public void RestartErs() {
            var param = new PRIDERENParamList("name", "ers");
            _tcp.SendSET(PC2CU_SET_RESTART_ERS, QoS_L, param);
        }

        /// <summary>
        /// Returns true only when the reply's "state" parses to 1. A stopped service, a timeout and
        /// a send failure all return false, so the caller cannot tell them apart.
        /// </summary>
        public bool GetServiceState(string serviceName) {
            try {
                var param = new PRIDERENParamList("name", serviceName);

                ManualResetObject obj = new ManualResetObject();
                _normalPackDic.Add(CU2PC_SERVICE_STATE, obj);

                if (_tcp.SendSET(PC2CU_GET_SERVICE_STATE, QoS_H, COCON, CENTRALUNIT, 0, 0, param)) {
                    if (obj.Event.WaitOne(SHORTWAITTIME, true)) {
                        obj.Event.Reset();

                        PRIDERENParamList parameter = _normalPackDic[CU2PC_SERVICE_STATE].Object as PRIDERENParamList;
                        if (parameter != null) {
                            var state = 0;
                            if (int.TryParse(parameter["state"].val.ToString(), out state)) {
                                return state == 1;
                            }
                        }
                    }
                }
            }
            finally {
                if (_normalPackDic.ContainsKey(CU2PC_SERVICE_STATE)) {
                    _normalPackDic.Remove(CU2PC_SERVICE_STATE);
                }
            }
            return false;
        }

        /// <summary>
        /// Awaits no reply. GetServiceState is the call that reads the service's state back.
        /// </summary>
        public void StartService(string serviceName) {
            var param = new PRIDERENParamList("name", serviceName);
            _tcp.SendSET(PC2CU_START_SERVICE, QoS_H, COCON, CENTRALUNIT, 0, 0, param);
        }

        /// <summary>
        /// Asks for one room by id and returns the converted room. It returns null on send failure,
        /// timeout or a reply without "room", after waiting up to SHORTWAITTIME.
        /// </summary>
        public UnicosRoom GetRoom(int roomId) {
            try {
                ManualResetObject obj = new ManualResetObject();
                _normalPackDic.Add(CU2PC_EVT_ROOM_REPLY, obj);

                // The room id is sent as the "rid" parameter. The reply arrives as the rmr event.
                if (_tcp.SendSET(PC2CU_GET_ROOM, QoS_H, COCON, CENTRALUNIT, 0, 0, new PRIDERENParamList("rid", roomId))) {
                    if (obj.Event.WaitOne(SHORTWAITTIME, true))
                    {
                        obj.Event.Reset();

                        PRIDERENParamList parameter = _normalPackDic[CU2PC_EVT_ROOM_REPLY].Object as PRIDERENParamList;
                        if (parameter != null && parameter.Count > 0 && parameter["room"] != null)
                        {
                            return new JavaScriptSerializer().ConvertToType<UnicosRoom>(parameter["room"].val);
                        }
                    }
                }
            }
            finally {
                if (_normalPackDic.ContainsKey(CU2PC_EVT_ROOM_REPLY)) {
                    _normalPackDic.Remove(CU2PC_EVT_ROOM_REPLY);
                }
            }
            return null;
        }
        #endregion Methods
    }
}
