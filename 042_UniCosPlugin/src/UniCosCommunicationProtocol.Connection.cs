/*
 * Manages the plugin's link to the central unit through three clients: a PRIDEREN TCP client, a
 * configuration client and an Ers client. Opening and closing run in a fixed order, and both the
 * start and test paths create any missing client lazily before opening it. Two channel states, one
 * per connection, are combined into a single PluginState that is reported to the host. The ITCCP
 * callbacks only log and return false. The outgoing notify methods build PRIDEREN parameter lists
 * and send them as events through the PRIDEREN client.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Text;

using SolnoRia.SystemRouter;

using prideren.src;
using prideren.src.Data;
using prideren.Data.UniCosData;

using NLog;
using System.Net.Sockets;
using System.Threading;
using System.Windows;
using System.Windows.Interop;
using System.Collections;
using UniCosPlugin.Ers;
using UniCosPlugin.AudioHelper;
using UniCosPlugin.Helper;
using SolnoRia;
using SolnoRia.DataAccess;
using SolnoRia.SystemRouter.PluginToProcessor;
using prideren;
using SolnoRia.SystemRouter.ProcessorToPlugin;
using ServerShared.UniCosPlugin;
using ServerShared;
using ServerShared.Configuration;

namespace UniCosPlugin
{
	public partial class UniCosCommunicationProtocol
		: ICommPlugin
		, ICommPluginConfigurationControl
		, ICommPluginVotingControl
		, ICommPluginMultiCosControl
		, ICommPluginChairmanService
		, ICommPluginIntercomService
		, ICommPluginInteractive
		, ICommPluginNameplateControl
		, ITCCP
		, ITCCP_TCP
	{
		/// <summary>
		/// Reads connection settings into _parameters. A missing port falls back to 5011 and a
		/// missing room id to 0, while a present but non-numeric value makes int.Parse throw out of
		/// the constructor. For example, "5020" gives port 5020 and "abc" gives a FormatException.
		/// </summary>
		public UniCosCommunicationProtocol()
		{
			settingsHelper = SettingsHelper.GetInstance(SettingsHelper.CONFIGSERVER);

			_parameters = new SystemRouterPluginParameters();
			_parameters.EnabledErsConnection = false;
			_parameters.AutomaticReconnect = true;
			_parameters.SupportsTCPIP = true;
			_parameters.SupportsMultipleRooms = true;
			_parameters.NumberOfRoomsOnCU = 0; // multiple rooms are supported
			_parameters.SupportsRequestSessionMode = true;
			_parameters.SupportsBadgeOption = true;
			_parameters.SupportsBadgeType = true;
			// With no stored IP the address is the empty string, and the open calls use that until
			// an IP is saved.
			_parameters.IP = settingsHelper.GetSetting("UniCos_IP") ?? "";
			_parameters.SupportsNfs = true;

			// Both channels start Disconnected, so the first Connected report from each one counts
			// as a change in the state setters below.
			_priderenState = CommunicationState.Disconnected;
			_ersState = CommunicationState.Disconnected;

			_parameters.Port = settingsHelper.GetSetting("UniCos_Port") != null ? int.Parse(settingsHelper.GetSetting("UniCos_Port")) : 5011;
			_parameters.RoomId = settingsHelper.GetSetting("UniCos_RoomId") != null ? int.Parse(settingsHelper.GetSetting("UniCos_RoomId")) : 0; // by default not set
			// Replaces the false assigned above. ClosePrideren and CloseWebsocket both read this
			// flag.
			_parameters.EnabledErsConnection = SolnoRia.CoCoSFileHelper.IsErsInstalled();
			_parameters.IsCuVersionWithErs = false; // this is only set when first prideren message for IDE info is sent from AU


			// Created up front because the logging helpers write to this GUI object whether or not
			// it has been shown.
			m_gui = new UniCosTestGUI();

			// Starts in Error and only turns Connected once both channels report Connected.
			this.PluginState = PluginState.Error;

			// Only the mic map is a ConcurrentDictionary. The other two are plain Dictionary
			// instances, which do not support concurrent writes.
			_micPackDic = new ConcurrentDictionary<MicEventKeyObject, ManualResetObject>();
			_normalPackDic = new Dictionary<string, ManualResetObject>();
			_audioRoutingPackDic = new Dictionary<string, ManualResetObject>();
		}


		/// <summary>
		/// Does nothing; clients are created in StartConnection or TestConnection.
		/// </summary>
		public void InitPlugin()
		{
		}

		/// <summary>
		/// Builds a one-line log form of a parameter list, starting from a single space that
		/// doubles as an "empty" marker. Values that are IEnumerable are appended item by item with
		/// no name or separator, and strings count as IEnumerable. Trace for txid 5 and msg "hi": "
		/// txid: 5" then "h" and "i" give "{ txid: 5hi}".
		/// </summary>
		protected string PRIDERENParamListToString(PRIDERENParamList priderenParamList)
		{
			string stringResult = " ";
			if (priderenParamList != null && priderenParamList.Count != 0)
			{
				foreach (PRIDERENParam priderenParam in priderenParamList)
				{
					if (priderenParam.val is IEnumerable)
					{
						foreach (object item in (IEnumerable) priderenParam.val)
						{
							stringResult += item?.ToString();
						}
					}
					else
					{
						stringResult += priderenParam.nam + ": " + priderenParam.val?.ToString();
					}
				}
			}

			// A null or empty list, or one whose values all print empty, leaves the marker
			// untouched and returns " " without braces.
			if (stringResult != " ")
			{
				stringResult = "{" + stringResult + "}";
			}
			return stringResult;
		}

		#region ICommPlugin Members
		public virtual string PluginName
		{
			get
			{
				return "Plixus Engine";
			}
		}

		public virtual string Description
		{
			get
			{
				return "Dalvator Plixus Engine Communication Plugin";
			}
		}

		/// <summary>
		/// Takes RoomId at call time. Callers build this only while prideRenIdentification is null,
		/// so a later RoomId change is not reflected in an existing identification.
		/// </summary>
		private PRIDERENIdentification CreatePRIDERENIdentification()
		{
			return new PRIDERENIdentification("CoCon UniCos Plugin", "CoCon UniCos Plugin", "Communication component in CoCon, implementing the PRIDEREN client-side for CU connectivity", "0-01-01", "0-01-01", "0-01-01", this._parameters.RoomId, "");
		}

		/// <summary>
		/// Order matters: identification must exist before the PRIDEREN and config clients are built,
		/// and the config connection is opened before the PRIDEREN connection so the MAC address is
		/// read first.
		/// </summary>
		public void StartConnection()
		{
			if (prideRenIdentification == null)
			{
				prideRenIdentification = CreatePRIDERENIdentification();
			}

			if (this.prideren == null)
			{
				InitPrideren();
				// The chairman list is reset only when a new PRIDEREN client is created, not on a
				// plain reconnect.
				_chairmanList = new List<uint>();
			}

			if (_unicosConfigurationClient == null)
			{
				InitPriderenConfig();
			}

			// Both opens run on every call, including reconnects that reuse existing clients.
			OpenPriderenConfig();
			OpenPrideren();
			
			// The Ers client is created once and reused, but it is reopened on each start.
			if (_ersClient == null)
				InitWebsocket();
			OpenWebsocket();
		}

		/// <summary>
		/// Closes the websocket first, then PRIDEREN, then the config client; the config client must
		/// have been created by a start or test connection, otherwise this call throws.
		/// </summary>
		public void CloseConnection()
		{
			CloseWebsocket();
			ClosePrideren();
			this._unicosConfigurationClient.Close();
		}

		/// <summary>
		/// Removes the MessageLogged handler that OpenPrideren adds, so a later reopen does not
		/// leave two handlers tracing each line. Removal with a new delegate works because
		/// delegates compare equal by target and method.
		/// </summary>
		private void ClosePrideren()
		{
			if (this.prideren != null)
			{
				// The PRIDEREN client is told to disconnect only when the event channel is not in use.
				bool disconnectClient = !this.Parameters.EnabledErsConnection;
				this.prideren.Disconnect(disconnectClient);
				this.prideren.Tcp.MessageLogged -= new EventHandler<string>(Tcp_MessageLogged);
				this.prideren.Close();
				Thread.Sleep(100);
			}
		}

		/// <summary>
		/// Nothing is closed when the Ers connection is disabled, even if a client object exists.
		/// </summary>
		private void CloseWebsocket()
		{
			if (_ersClient != null && _parameters.EnabledErsConnection)
			{
				_ersClient.CloseClient();
			}
		}

	#endregion Connection/Disconnection

		#region priderenMethods
		/// <summary>
		/// The state handler is attached only here, and this runs only while _ersClient is null, so
		/// it is subscribed once per client.
		/// </summary>
		private void InitWebsocket()
		{
			// The event channel always uses port 6111 on the same IP as the PRIDEREN connection.
			_ersClient = new UniCosPlugin.Ers.ErsCommunication(this.PluginHoster, _parameters.IP, 6111);
			_ersClient.ConnectionStateChanged += ErsConnectionStateChanged;

		}

		/// <summary>
		/// Must run after prideRenIdentification is set, because the identification is passed into
		/// the client.
		/// </summary>
		private void InitPrideren()
		{
			this.prideren = new PRIDEREN_TCP(this, this, prideRenIdentification, BODY_TYPE.CoCon);
			this.prideren.ProtocolID = 3;
			this.prideren.LiveCheckCount = 8;
			this.m_gui.TCPIPPort = _parameters.Port.ToString() ?? "";
		}

		/// <summary>
		/// Like InitPrideren, this depends on prideRenIdentification already existing, which both
		/// callers ensure first.
		/// </summary>
		private void InitPriderenConfig()
		{
			_unicosConfigurationClient = new UnicosConfigurationCommunication(this.PluginHoster);
			this._unicosConfigurationClient.InitPriderenConfig(prideRenIdentification);
		}

		/// <summary>
		/// Each call adds one MessageLogged handler and ClosePrideren removes one. Opens and closes
		/// must pair for every TCP log line to be traced exactly once.
		/// </summary>
		private void OpenPrideren()
		{
			this.prideren.OpenClient(_parameters.IP, _parameters.Port, Encoding.UTF8, true);
			this.prideren.Tcp.MessageLogged += Tcp_MessageLogged;
		}

		/// <summary>
		/// Forwards TCP log text to NLog at Trace level regardless of CanLoggingMessage.
		/// </summary>
		private void Tcp_MessageLogged(object sender, string e)
		{
			_logger.Trace(e);
		}

		/// <summary>
		/// Reads the MAC address immediately after opening and caches it. An empty result makes the
		/// MACAddress getter retry later.
		/// </summary>
		private void OpenPriderenConfig()
		{
			this._unicosConfigurationClient.OpenPriderenConfig(_parameters.IP);
			_MACAddress = GetMACAddressFromCU();
		}

		private void OpenWebsocket()
		{
			if (_ersClient != null)
			{
				_ersClient.OpenClient();
			}
		}

		/// <summary>
		/// Restarts the configuration connection first. The room and unit list is requested only
		/// when the PRIDEREN client exists and PluginState is Connected.
		/// </summary>
		public void HandleStuffAfterConnected()
		{
			RestartPrideren_Config();

			if (CheckConnectionState())
			{
				GetAllShortRoomsUnits();
			}
		}

		private void RestartPrideren_Config()
		{
			this._unicosConfigurationClient.RestartPrideren_Config(_parameters.IP);
		}

		/// <summary>
		/// Lazily fetched: "" means not read yet, so each get retries while the central unit keeps
		/// returning "". A null result is stored and is not retried, because null is not equal to
		/// "".
		/// </summary>
		public string MACAddress
		{
			get
			{
				if (_MACAddress == "")
				{
					_MACAddress = GetMACAddressFromCU();
				}
				return _MACAddress;
			}
		}

		public string GetMACAddress()
		{
			return MACAddress;
		}

		private string GetMACAddressFromCU()
		{
			return this._unicosConfigurationClient.GetMACAddressFromCU();
		}

		private int _shortWaitTime = 1000;

		private object roomsOnCUlock = new object();

		private void GetAllShortRoomsUnits()
		{
			this._unicosConfigurationClient.GetAllShortRoomsUnits();
		}

		/// <summary>
		/// Delegates to the configuration client, which must have been created by a start or test
		/// connection.
		/// </summary>
		public void SynchronizeSystemTime()
		{
			this._unicosConfigurationClient.SynchronizeSystemTime();
		}
		#endregion

		#region Window
		/// <summary>
		/// Writes to the GUI log only when the Unicos logging level is Confirmations.
		/// </summary>
		private void LogText(string text, LogLevel level, bool isIncoming = false)
		{
			if (CanLoggingMessage)
			{
				m_gui.LogCommunication(text, isIncoming);
			}
		}
		#endregion

		#region ICommPlugin Members

		/// <summary>
		/// Writes "1" as the room id when the stored value is missing or not an integer. For
		/// example, null or "abc" becomes "1". _parameters.RoomId, read in the constructor, is not
		/// updated here.
		/// </summary>
		public PluginResult LoadSystemPlugin()
		{
			int roomId;
			if (!int.TryParse(SettingsHelper.GetInstance(SettingsHelper.CONFIGSERVER).GetSetting("UniCos_RoomId"), out roomId))
			{
				SettingsHelper.GetInstance(SettingsHelper.CONFIGSERVER).ChangeSetting("UniCos_RoomId", "1");
			}
			return PluginResult.Ok;
		}

		/// <summary>
		/// Any exception from the close sequence is turned into ExecutionError instead of
		/// propagating.
		/// </summary>
		public PluginResult UnloadSystemPlugin()
		{
			try
			{
				CloseConnection();

			}
			catch
			{

				return PluginResult.ExecutionError;
			}

			return PluginResult.Ok;
		}

		public void Connect()
		{
			StartConnection();
		}

		/// <summary>
		/// Unlike StartConnection, this creates the Ers client before the others and connects the
		/// configuration client with Connect instead of OpenPriderenConfig. It also does not
		/// subscribe MessageLogged or reset the chairman list. The caller is blocked for at least
		/// 600 ms by the two sleeps.
		/// </summary>
		public void TestConnection()
		{
			if (prideRenIdentification == null)
			{
				prideRenIdentification = CreatePRIDERENIdentification();
			}

			if (_ersClient == null)
				InitWebsocket();

			if (this.prideren == null)
				InitPrideren();

			if (this._unicosConfigurationClient == null)
				InitPriderenConfig();

			// The 100 ms pause after this call comes before the MAC address is read from the
			// configuration client.
			this._unicosConfigurationClient.Connect(_parameters.IP);
			Thread.Sleep(100);
			this._MACAddress = GetMACAddressFromCU();

			this.prideren.OpenClient(_parameters.IP, _parameters.Port, Encoding.UTF8, true);
			Thread.Sleep(500);

			_ersClient.OpenClient();
		}

		/// <summary>
		/// True only when a PRIDEREN client exists and both channels have driven PluginState to
		/// Connected.
		/// </summary>
		public bool CheckConnectionState()
		{
			return (this.prideren != null && PluginState == PluginState.Connected);
		}

		/*
		Numbering of the buttons and LEDs
		vote1: 0x0001; (1)
		vote2: 0x0002; (2)
		vote3: 0x0004; (3)
		vote4: 0x0008; (4)
		vote5: 0x0010; (5)
		vote6: 0x0020; (6)
		vote7: 0x0040; (7)
		vote8: 0x0080; (8)
		vote9: 0x0100; (9)
		vote10: 0x0200; (10)
		vote11: 0x0400; (11)
		vote12: 0x0800; (12)
		vote13: 0x1000; (13)
		vote14: 0x2000; (14)
		vote15: 0x4000; (15)
		vote16: 0x8000; (16)
		 */
		string GetButtonOrLedFromIndex(int i, bool button)
		{
			// Indexes 1 to 16 map to "vote1" through "vote16", and the button flag gives the same
			// name either way. Any other index gives "". This is the inverse of
			// GetIndexFromButtonOrLed, so 5 gives "vote5", which maps back to 5.
			switch (i)
			{
				case 1: return button == true ? "vote1" : "vote1";
				case 2: return button == true ? "vote2" : "vote2";
				case 3: return button == true ? "vote3" : "vote3";
				case 4: return button == true ? "vote4" : "vote4";
				case 5: return button == true ? "vote5" : "vote5";
				case 6: return button == true ? "vote6" : "vote6";
				case 7: return button == true ? "vote7" : "vote7";
				case 8: return button == true ? "vote8" : "vote8";
				case 9: return button == true ? "vote9" : "vote9";
				case 10: return button == true ? "vote10" : "vote10";
				case 11: return button == true ? "vote11" : "vote11";
				case 12: return button == true ? "vote12" : "vote12";
				case 13: return button == true ? "vote13" : "vote13";
				case 14: return button == true ? "vote14" : "vote14";
				case 15: return button == true ? "vote15" : "vote15";
				case 16: return button == true ? "vote16" : "vote16";
				default: return "";
			}
		}

		/// <summary>
		/// Unknown names, including "", map to 0, which lies outside the 1 to 16 range used above.
		/// </summary>
		int GetIndexFromButtonOrLed(string buttonOrLedName)
		{
			switch (buttonOrLedName)
			{
				case "vote1": return 1;
				case "vote2": return 2;
				case "vote3": return 3;
				case "vote4": return 4;
				case "vote5": return 5;
				case "vote6": return 6;
				case "vote7": return 7;
				case "vote8": return 8;
				case "vote9": return 9;
				case "vote10": return 10;
				case "vote11": return 11;
				case "vote12": return 12;
				case "vote13": return 13;
				case "vote14": return 14;
				case "vote15": return 15;
				case "vote16": return 16;
				default: return 0;
			}
		}

		#endregion

		#region Prideren-ITCCP

		/// <summary>
		/// Each call overwrites the stored CU version, and IsCuVersionWithErs is true whenever a
		/// version string is supplied. TRYING2CONNECT is treated as Disconnected. CONNECTED and
		/// ALIVE both map to Connected, so repeated ALIVE reports cause no host notification
		/// because the setter ignores equal values.
		/// </summary>
		public bool OnState(PRIDEREN priderenIn, PRIDEREN_STATE state, string cuVersion)
		{
			this._parameters.IsCuVersionWithErs = cuVersion != null;
			this._parameters.CuVersion = cuVersion;
			LogText("Onstate: " + state.ToString(), NLog.LogLevel.Debug);
			m_gui.ComState = state.ToString();

			// The PriderenState setter runs under _ersStateChangeLock, so this channel's update of
			// the combined PluginState is not interleaved with other code holding the same lock.
			lock (_ersStateChangeLock)
			{
				switch (state)
				{
					case PRIDEREN_STATE.DISCONNECTED:
						PriderenState = CommunicationState.Disconnected;
						break;
					case PRIDEREN_STATE.TRYING2CONNECT:
						PriderenState = CommunicationState.Disconnected;
						break;
					case PRIDEREN_STATE.CONNECTED:
					case PRIDEREN_STATE.ALIVE:
						PriderenState = CommunicationState.Connected;
						break;
					default:
						break;
				}
			}
			// Always false, so the PRIDEREN layer is not told the state was handled here.
			return false;
		}

		/// <summary>
		/// Errors are only logged to the GUI, and only at the Confirmations level. Connection state
		/// is left unchanged.
		/// </summary>
		public void OnError(PRIDEREN prideren, string error)
		{
			if (CanLoggingMessage)
			{
				m_gui.Log("OnError " + error);
			}
		}

		public void OnError(PRIDEREN prideren, Exception exc)
		{
			if (CanLoggingMessage)
			{
				m_gui.Log("OnError " + exc);
			}
		}

		ManualResetEvent waitForDocumentRes = new ManualResetEvent(false);

		public void OnTrace(PRIDEREN prideren, string trace)
		{
			if (CanLoggingMessage)
			{
				m_gui.Log("OnTrace: " + trace);
				m_gui.LogCommunication(trace, false);
			}
		}

		/// <summary>
		/// This and the following request callbacks only log. They fill their out values with empty
		/// strings or empty lists and return false.
		/// </summary>
		public bool OnIdentify(PRIDEREN prideren, PRIDERENPacketHeader header, PRIDERENIdentification idy, out string state, out string stateInfo)
		{
			if (CanLoggingMessage)
			{
				m_gui.Log("OnIdentify: " + idy);
			}
			state = "";
			stateInfo = "";
			return false;
		}

		public bool OnHelp(PRIDEREN prideren, PRIDERENPacketHeader header, out string help, out string state, out string stateInfo)
		{
			if (CanLoggingMessage)
			{
				m_gui.Log("OnHelp: ");
			}
			help = "";
			state = "";
			stateInfo = "";
			return false;
		}

		public bool OnConnect(PRIDEREN prideren, PRIDERENPacketHeader header, PRIDERENIdentification idy, out string state, out string stateInfo)
		{
			if (CanLoggingMessage)
			{
				m_gui.Log("OnConnect: " + idy);
			}
			state = "";
			stateInfo = "";
			return false;
		}

		/// <summary>
		/// The parameter list is dereferenced only when logging is enabled.
		/// </summary>
		public bool OnCall(PRIDEREN prideren, PRIDERENPacketHeader header, string name, PRIDERENParamList paramList)
		{
			if (CanLoggingMessage)
			{
				m_gui.Log("OnCall: " + name + " with #params: " + paramList.Count);
			}
			return false;
		}

		public bool OnFunction(PRIDEREN prideren, PRIDERENPacketHeader header, string name, PRIDERENParamList paramListIn, out PRIDERENParamList paramListOut, out string state, out string stateInfo)
		{
			if (CanLoggingMessage)
			{
				m_gui.Log("OnFunction: " + name + " with #params: " + paramListIn.Count);
			}

			paramListOut = new PRIDERENParamList();
			state = "";
			stateInfo = "";

			return false;
		}

		public bool OnProcess(PRIDEREN prideren, PRIDERENPacketHeader header, string name, PRIDERENParamList paramListIn, out PRIDERENParamList paramListOut, out string state, out string stateInfo)
		{
			if (CanLoggingMessage)
			{
				m_gui.Log("OnProcess: " + name + " with #params: " + paramListIn.Count);
			}
			paramListOut = new PRIDERENParamList();
			state = "";
			stateInfo = "";
			return false;
		}

		public bool OnSet(PRIDEREN prideren, PRIDERENPacketHeader header, string name, PRIDERENParamList propertyList)
		{
			if (CanLoggingMessage)
			{
				m_gui.Log("OnSet: " + name + " with #params: " + propertyList.Count);
			}
			return false;
		}

		public bool OnGet(PRIDEREN prideren, PRIDERENPacketHeader header, string name, PRIDERENParamList propertyListIn, out PRIDERENParamList propertyListOut, out string state, out string stateInfo)
		{
			if (CanLoggingMessage)
			{
				m_gui.Log("OnGet: " + name + " with #params: " + propertyListIn.Count);
			}

			propertyListOut = new PRIDERENParamList();
			state = "";
			stateInfo = "";

			return false;
		}

		/// <summary>
		/// Logging only; PriderenState and PluginState are not touched here.
		/// </summary>
		public void IsConnected(bool b_connected)
		{
			if (CanLoggingMessage)
			{
				m_gui.Log("Isconnect: " + b_connected);
			}
		}

		#endregion

		#region Properties

		/// <summary>
		/// The empty string marks "not read yet" for the MACAddress getter.
		/// </summary>
		private string _MACAddress = "";
		private object _ersStateChangeLock = new object();

		/// <summary>
		/// Setting this directly does not notify the host; only the two channel-state setters send
		/// notifications.
		/// </summary>
		public PluginState PluginState
		{
			get { return _pluginState; }
			set { _pluginState = value; }
		}

		/// <summary>
		/// PluginState becomes Connected only when both this channel and the PRIDEREN channel report
		/// Connected; either one leaving Connected sets Error. The host is notified only when
		/// PluginState actually changes, so repeated values send nothing.
		/// </summary>
		public CommunicationState ErsState
		{
			get
			{
				return _ersState;
			}
			set
			{
				if (_ersState != value)
				{
					_ersState = value;
					if (_ersState == CommunicationState.Connected)
					{
						// Trace: PRIDEREN is Connected and Ers moves from Disconnected to
						// Connected, so PluginState goes from Error to Connected and the host is
						// told once. A later Ers drop sets Error and notifies again.
						if (PriderenState == CommunicationState.Connected && this.PluginState != PluginState.Connected)
						{
							this.PluginState = PluginState.Connected;
							this.PluginHoster.NotifyPluginState(PluginState.Connected);
						}
					}
					else
					{
						if (this.PluginState != PluginState.Error)
						{
							this.PluginState = PluginState.Error;
							this.PluginHoster.NotifyPluginState(PluginState.Error);
						}
					}

				}
			}
		}

		/// <summary>
		/// Mirrors ErsState: both channels must be Connected for PluginState Connected, and any failure
		/// here sets Error, notifying the host only on a real change.
		/// </summary>
		public CommunicationState PriderenState
		{
			get
			{
				return _priderenState;
			}
			set
			{
				if (_priderenState != value)
				{
					_priderenState = value;
					if (_priderenState == CommunicationState.Connected)
					{
						if (ErsState == CommunicationState.Connected && this.PluginState != PluginState.Connected)
						{
							this.PluginState = PluginState.Connected;
							this.PluginHoster.NotifyPluginState(PluginState.Connected);
						}
					}
					else
					{
						if (this.PluginState != PluginState.Error)
						{
							this.PluginState = PluginState.Error;
							this.PluginHoster.NotifyPluginState(PluginState.Error);
						}
					}

				}
			}
		}

		/// <summary>
		/// Must be assigned before either channel changes state, because both setters call it. It
		/// must also be set before InitWebsocket and InitPriderenConfig, which receive it.
		/// </summary>
		public ICommPluginHost PluginHoster { get; set; }

		public virtual string Version
		{
			get
			{
				return "0.17";
			}
		}

		/// <summary>
		/// A missing setting is saved as "False" and read as false. A value that does not parse as
		/// a bool, such as "yes", also reads as false but is not rewritten.
		/// </summary>
		public bool EnableHeadphoneSetting
		{
			get
			{
				string setting = settingsHelper.GetSetting("EnableHeadphoneSetting");
				if (setting == null)
				{
					settingsHelper.ChangeSetting("EnableHeadphoneSetting", "False");
					return false;
				}
				bool enabled;
				return bool.TryParse(setting, out enabled) && enabled;
			}
		}

		public void GUIShowUserControlInWindow()
		{
			m_gui.UniCosCommunicationProtocol = this;
			m_gui.Show();
		}

		/// <summary>
		/// Saves the three values the constructor reads back, so they are used on the next
		/// construction.
		/// </summary>
		public void SaveSettings()
		{
			settingsHelper.ChangeSetting("UniCos_Port", _parameters.Port.ToString() ?? "");
			settingsHelper.ChangeSetting("UniCos_IP", _parameters.IP);
			settingsHelper.ChangeSetting("UniCos_RoomId", _parameters.RoomId.ToString());
		}

		public SystemRouterPluginParameters Parameters
		{
			get
			{
				return _parameters;
			}
			set
			{
				_parameters = value;
			}
		}

		public virtual void SetMicrophonePriority(int unitId, MicrophonePriorityLevel level)
		{
			//not implemented
		}

		/// <summary>
		/// Central unit only had upgrade functionality in the old times,
		/// this is a dummy method, so that the new processor still can
		/// work with old AU's. 
		/// </summary>
		/// <param name="overwriteOldBackups">old parameter</param>
		/// <returns>a dummy result</returns>
		public ProcessorResult UpgradeCentralUnitVersion(bool overwriteOldBackups)
		{
			const int MESSAGENUMBER_UpgradeDisabled = 0;

			return new ProcessorResult(ProcessorState.ExecutionError, MESSAGENUMBER_UpgradeDisabled);
		}

		/// <summary>
		/// Dropped silently when not connected. Badge id 0 is sent as an empty string, and seclvl
		/// is added only when a value is given. For example, unit 12 with badge 0 and no level
		/// sends uid "12" and bid "" with no seclvl.
		/// </summary>
		public void NotifyDelegateOnSeatStatusToCd(int unitId, SeatStatus status, LoginAuthenticationType authenticationType, int badgeId, string metaData, int? securityLevel = null)
		{
			if (!CheckConnectionState())
			{
				return;
			}

			PRIDERENParamList tcpParamList = new PRIDERENParamList()
			{
				{ "uid", unitId.ToString() },
				{ "stat", (int)status },
				{ "bid", badgeId == 0 ? "" : badgeId.ToString() },
				{ "met", metaData ?? "" },
				{ "authtyp", (int)authenticationType },
			};

			if (securityLevel != null)
				tcpParamList.Add("seclvl", securityLevel);

			this.prideren.SendEVT(CO2CD_EVT_DELEGATE_ON_SEAT_STATUS, QoS_H, COCON, CONFERENCEDESK, 0, 99999, tcpParamList);
		}

		/// <summary>
		/// Has no connection check, so the PRIDEREN client must already exist. The same holds for
		/// the group and edit notifications below.
		/// </summary>
		public void NotifyAddedDelegateToCd(UnicosDelegateData delegateData)
		{
			this.prideren.SendEVT(CO2CD_EVT_ADD_DELEGATE, QoS_H, COCON, CONFERENCEDESK, 0, 99999,
				new PRIDERENParamList { { "del", new DelegateData(delegateData) } });
		}

		public void NotifyAddGroupToCd(UnicosGroupData group)
		{
			this.prideren.SendEVT(CO2CD_EVT_ADD_GROUP, QoS_H, COCON, CONFERENCEDESK, 0, 99999,
				new PRIDERENParamList { { "grp", new GroupData(group) } });
		}

		public void NotifyUpdateGroupToCd(UnicosGroupData group)
		{
			this.prideren.SendEVT(CO2CD_EVT_CHANGE_GROUP, QoS_H, COCON, CONFERENCEDESK, 0, 99999,
				new PRIDERENParamList { { "grp", new GroupData(group) } });
		}

		/// <summary>
		/// A null password is sent as empty, and uid 0 is sent as an empty string.
		/// </summary>
		public void NotifyEditedDelegateToCd(int delegateId, string password, int uid)
		{
			this.prideren.SendEVT(CO2CD_EVT_EDIT_DELEGATE, QoS_H, COCON, CONFERENCEDESK, 0, 99999,
				new PRIDERENParamList
				{
					{ "id", delegateId.ToString() },
					{ "pw", password ?? string.Empty },
					{ "uid", uid == 0 ? "" : uid.ToString() },
				});
		}

		/// <summary>
		/// A null uid list is sent as an empty list. The message text is wrapped in a
		/// MultiLingualString.
		/// </summary>
		public void NotifyNotificationToCd(NotificationToCuType type, string msg, List<int> uids, bool isAllowed)
		{
			var cmd = "notify";

			PRIDERENParamList paramList = new PRIDERENParamList() {
					{ "uid", uids ?? new List<int>() },
					{ "typ", (int)type },
					{ "msg", new MultiLingualString(msg) }
			};

			this.prideren.SendEVT(cmd, QoS_L, COCON, CONFERENCEDESK, 0, 99999, paramList);
		}

		/// <summary>
		/// Dropped when not connected. The prior-button method below follows the same rule.
		/// </summary>
		public void SetNextButtonLedStatus(int chairmanUnitId, string status)
		{
			if (CheckConnectionState())
			{
				ControlNextButtonLed(chairmanUnitId, status);
			}
		}

		public void SetPriorButtonLedStatus(int chairmanUnitId, string status)
		{
			if (CheckConnectionState())
			{
				ControlProButtonLed(chairmanUnitId, status);
			}
		}

		public bool IsRebootable { get { return true; } }

		public void Reboot()
		{
			_unicosConfigurationClient.Reboot();
		}

		/// <summary>
		/// Scoped to the configured RoomId, taken at call time.
		/// </summary>
		public List<Unit> GetUnitsFromCu(bool isRoutedEvent)
		{
			return _unicosConfigurationClient.GetUnitsFromCu(this._parameters.RoomId, isRoutedEvent);
		}

		/// <summary>
		/// Leaves LedState null, which makes ControlVoteButtonsAndLeds emit only a button entry.
		/// ControlVoteLed does the reverse.
		/// </summary>
		public virtual void ControlVoteButton(int panelNum, VoteButtonState buttonState, VoteButtonLedOption buttonLedOption = VoteButtonLedOption.None)
		{
			var buttonAndLedSpecifier = new VotingButtonLedSpecifier { ButtonLedOption = buttonLedOption, LedState = null, ButtonState = buttonState };

			ControlVoteButtonsAndLeds(panelNum, new VotingButtonLedSpecifier[] { buttonAndLedSpecifier });
		}


		public void ControlVoteLed(int panelNum, VoteButtonLedOption buttonLedOption, VoteLedState ledState)
		{
			var buttonAndLedSpecifier = new VotingButtonLedSpecifier { ButtonLedOption = buttonLedOption, LedState = ledState, ButtonState = null };

			ControlVoteButtonsAndLeds(panelNum, new VotingButtonLedSpecifier[] { buttonAndLedSpecifier });
		}

		/// <summary>
		/// Decodes each specifier's ButtonLedOption as a bit mask from bit 9 down to bit 0, where
		/// set bit j names vote j+1. Trace for option value 5: at j=2, 5 is at least 4, so vote3 is
		/// added and 1 remains; j=1 is skipped; at j=0, vote1 is added. A specifier with option
		/// None ends the loop, and later entries are ignored.
		/// </summary>
		public virtual void ControlVoteButtonsAndLeds(int panelNum, VotingButtonLedSpecifier[] buttonLedSpecifiers)
		{
			var unicosLeds = new List<UnicosLED>();
			var unicosButtons = new List<UnicosButton>();
			// Every LED is sent blue.
			string ledColor = "blue";
			List<string> enev;
			string blinkMode;

			for(int i = 0; i < buttonLedSpecifiers.Length; i++)
			{
				var mySpecifier = buttonLedSpecifiers[i];

				if (mySpecifier.ButtonLedOption == VoteButtonLedOption.None)
				{
					break;
				}

				int mySum = (int)mySpecifier.ButtonLedOption;

				//assuming this is LSB order.
				for (int j = 9; j >= 0; j--)
				{
					if (mySum >= Math.Pow(2, j))
					{

						if (mySpecifier.ButtonState != null)
						{
							enev = new List<string>();
							// A button that is not On is sent with an empty event list.
							if (mySpecifier.ButtonState == VoteButtonState.On)
							{
								enev.Add("down");
							}

							unicosButtons.Add(new UnicosButton { name = GetButtonOrLedFromIndex(j + 1, true), enev = enev });
						}

						if (mySpecifier.LedState != null)
						{
							// Blinking maps to "on", Off to "off", and any other LED state to
							// "medium".
							if (mySpecifier.LedState == VoteLedState.Blinking)
							{
								blinkMode = "on";
							}
							else
							{
								blinkMode = mySpecifier.LedState == VoteLedState.Off ? "off" : "medium";
							}

							unicosLeds.Add(new UnicosLED { name = GetButtonOrLedFromIndex(j + 1, false), blink = blinkMode, color = ledColor });
						}

						mySum -= (int)(Math.Pow(2, j));

					}
				}
			}

			// VOTE_ALL_UNITS sends the lists room-wide; any other panel number targets that single
			// unit.
			if (panelNum == VOTE_ALL_UNITS)
			{
				SetVotingButtonsAndLEDsForRoom(unicosButtons, unicosLeds);
			}
			else
			{
				SetVotingButtonsAndLEDsForUnit(panelNum, unicosButtons, unicosLeds);
			}
		}

		/// <summary>
		/// Supplies MiFare and a null data block as defaults.
		/// </summary>
		public void NotifyMeetingStatusToCu(int meetingId, int meetingState)
		{
			NotifyMeetingStatusToCu(meetingId, meetingState, RFIDCardType.MiFare, null);
		}

		/// <summary>
		/// Sent only when connected. States 3 and 5 first log out every badge through the host with
		/// -1, which requires the host to implement ICommPluginHostBadgeControl or the cast throws.
		/// State 2 sends regional settings first. The state goes out as two digits, so 5 becomes
		/// "05".
		/// </summary>
		public void NotifyMeetingStatusToCu(int meetingId, int meetingState, RFIDCardType cardType, List<int> dataBlock)
		{
			if (CheckConnectionState())
			{
				if (meetingState == 3 || meetingState == 5)
				{
					((ICommPluginHostBadgeControl)this.PluginHoster).LogOut(-1);
				}
				else if (meetingState == 2)
				{
					this.SendIDCRegionalSettingsToCU();
				}

				PRIDERENParamList tcpParamList = new PRIDERENParamList()
				{
					{ "id", meetingId.ToString() },
					{ "stat", meetingState.ToString("00")},
				};
					

				this.prideren.SendEVT(PC2DU_EVT_MEETINGSTATUS, QoS_L, COCON, CONFERENCEDESK_SOFTWARE, 0, 0, tcpParamList);

				// After the meeting-status event for state 5, the desk is also told that no
				// delegate is present, using unit 0.
				if(meetingState == 5)
				{
					this.NotifyDelegateOnSeatStatusToCd(0, SeatStatus.NoDelegatePresent, LoginAuthenticationType.None, 0, "");
				}
			}
		}

		/// <summary>
		/// Has no connection check. A sender type other than Delegate, Interpreter or Operator
		/// leaves txtyp out. Receivers are split into three id lists by type, and a type with no
		/// receivers gives an empty list.
		/// </summary>
		public void NotifyMsgToAll(Message message)
		{
			var priderenParamList = new PRIDERENParamList();

			priderenParamList.Add("txid", message.Sender.ID);
			if (message.Sender.Type == MessageTargetType.Delegate)
			{
				priderenParamList.Add("txtyp", "D");
			}
			else if (message.Sender.Type == MessageTargetType.Interpreter)
			{
				priderenParamList.Add("txtyp", "I");
			}
			else if (message.Sender.Type == MessageTargetType.Operator)
			{
				priderenParamList.Add("txtyp", "O");
			}

			priderenParamList.Add("rxdel", message.Receiver.Where(x => x.Type == MessageTargetType.Delegate).Select(x => x.ID).ToList());
			priderenParamList.Add("rxint", message.Receiver.Where(x => x.Type == MessageTargetType.Interpreter).Select(x => x.ID).ToList());
			priderenParamList.Add("rxop", message.Receiver.Where(x => x.Type == MessageTargetType.Operator).Select(x => x.ID).ToList());

			priderenParamList.Add("msg", message.Content);

			this.prideren.SendEVT(CO28_EVT_MSG, QoS_L, COCON, CONFERENCEDESK, 0, 0, priderenParamList);

			if (CanLoggingMessage)
			{
				m_gui.LogCommunication(CO28_EVT_MSG + PRIDERENParamListToString(priderenParamList), true);
			}
		}

		/// <summary>
		/// The status is sent as two digits, so 3 becomes "03".
		/// </summary>
		public void NotifyVoteStatusToCd(int voteItemId, VotingStatusForCu status)
		{
			this.prideren.SendEVT(PC2CU_EVT_VOTESTATUS, QoS_H, COCON, CONFERENCEDESK, 0, 99999,
				new PRIDERENParamList { 
					{ "itid", voteItemId.ToString() }, 
					{ "stat", ((int)status).ToString("00")} ,
				});
		}

		/// <summary>
		/// Evaluated on every access, so a change to the logging level takes effect on the next
		/// message.
		/// </summary>
		bool CanLoggingMessage { get { return CoconLoggingConfiguration.CurrentUnicosLoggingLevel == UnicosLoggingLevel.Confirmations; } }

		#endregion
	}
}
