/*
 * Runs the host's session with the room server over a WebSocket wrapper and turns incoming JSON
 * messages into host callbacks. Each message is parsed as a Payload and routed by name: audio
 * input state, discussion settings and seat properties go to PluginHoster, while api_versions and
 * client_connect complete a pending wait. For a wait, the caller registers a ManualResetObject in
 * _micPackDic under the reply it expects, sends, blocks up to one second, and removes the entry in
 * finally. MessageReceived fills that entry and sets its event. OpenClient and CloseClient switch
 * a flag that makes Disconnected reopen the socket.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Web.Script.Serialization;
using SolnoRia.SystemRouter;
using SolnoRia;
using NLog;
using ServerShared.MicStateSharedNs;
using UniCosPlugin.AudioHelper;
using UniCosPlugin.Data;
using UniCosPlugin.Data.Room;
using UniCosPlugin.Ers.Data;
using CoCon.Framework.Connection;
using CoCon.Framework.Connection.Data;
using UniCosPlugin.Helper;

namespace UniCosPlugin.Ers
{
    /// <summary>
    /// Links the host to the room server: on connect it asks for API versions, subscribes to the
    /// returned modules and only then reports the link as Connected.
    /// </summary>
    public class ErsCommunication
    {
        protected static Logger logger = LogManager.GetCurrentClassLogger();
        protected SettingsHelper settingsHelper;
        public delegate void ConnectionStateChangedHandler(CommunicationState state);

        /// <summary>
        /// Raised from the handshake task for Connected and from the socket's close callback for
        /// Disconnected, so handlers run on those threads.
        /// </summary>
        public event ConnectionStateChangedHandler ConnectionStateChanged;

        protected void OnConnectionStateChanged(CommunicationState state)
        {
            if (ConnectionStateChanged != null)
            {
                ConnectionStateChanged(state);
            }
        }

        public ICommPluginHost PluginHoster { get; set; }

        /// <summary>
        /// Set by OpenClient, cleared by CloseClient; Disconnected reads it to decide whether to
        /// reopen the socket.
        /// </summary>
        private bool _shouldReconnect;
        private ZalrorenWebSocketClient _zalrorenWebSocketClient;
        /// <summary>
        /// Pending waits keyed by the reply name a caller expects; keys are stored as object, so
        /// lookups filter them with OfType&lt;string&gt;.
        /// </summary>
        private ConcurrentDictionary<object, ManualResetObject> _micPackDic;

        private const string ConnectionModule = "connection";
        private const string CO2ERS_GET_API_VERSIONS = "get_api_versions";
        private const string ERS2CO_API_VERSIONS = "api_versions";
        /// <summary>
        /// Also the key SubscribeModules waits under, because its confirmation arrives as a
        /// client_connect message rather than a reply of this name.
        /// </summary>
        private const string CO2ERS_SUBSCRIBE_MODULES = "subscribe_modules";
        /// <summary>
        /// Sent as Client_Id, and client_connect data must equal it exactly for a subscription to
        /// count as confirmed.
        /// </summary>
        private const string CoConClientId = "cocon";
        private const string ERS2CO_UPDATE_AUDIO_INPUT_STATE = "audio_input_state";
        private const string ERS2CO_DISCUSSION_SETTINGS = "disc_settings";
        private const string ERS2CO_SEAT_PROPERTY = "seat_props";
        private const string ERS2CO_CLIENT_CONNECTED = "client_connect";

        /// <summary>
        /// Only wires the socket events; nothing connects until OpenClient is called.
        /// </summary>
        public ErsCommunication(ICommPluginHost host, string ipAddress, int port)
        {
            PluginHoster = host;
            _micPackDic = new ConcurrentDictionary<object, ManualResetObject>();
            _zalrorenWebSocketClient = new ZalrorenWebSocketClient(ipAddress, port);
            _zalrorenWebSocketClient.Connected += Connected;
            _zalrorenWebSocketClient.Disconnected += Disconnected;
            _zalrorenWebSocketClient.MessageReceived += MessageReceived;
        }

        public void OpenClient()
        {
            _shouldReconnect = true;
            _zalrorenWebSocketClient?.Connect();
        }

        public void CloseClient()
        {
            _shouldReconnect = false;
            _zalrorenWebSocketClient?.Disconnect();
        }

        /// <summary>
        /// Runs the handshake on a task so this handler returns while the up-to-one-second waits
        /// happen.
        /// </summary>
        public void Connected(object sender, EventArgs e)
        {
            logger.Info("Embedded Room Server Connecting...");
            Task.Factory.StartNew(() =>
            {
                var results = GetApiVersions();
                if (results == null || results.Count == 0)
                {
                    // Waits a second before closing; with the reconnect flag set, the close leads
                    // Disconnected to sleep another second and reconnect, so a failed handshake
                    // retries about every two seconds plus the wait.
                    Thread.Sleep(1000);
                    _zalrorenWebSocketClient?.Disconnect();
                    return;
                }

                // The subscribe result is ignored, so Connected is reported even when the
                // subscription is not confirmed.
                SubscribeModules(results);
                logger.Info("Embedded Room Server Connected...");
                OnConnectionStateChanged(CommunicationState.Connected);
            });
        }

        /// <summary>
        /// Reports Disconnected even when Connected was never raised, and the sleep blocks the
        /// thread that raised the close event.
        /// </summary>
        public void Disconnected(object sender, EventArgs e)
        {
            logger.Info("Embedded Room Server Disconnected.");
            OnConnectionStateChanged(CommunicationState.Disconnected);
            if (_shouldReconnect)
            {
                Thread.Sleep(1000);
                _zalrorenWebSocketClient.Connect();
            }
        }

        /// <summary>
        /// Unknown message names fall through the switch and are ignored. Any exception is caught
        /// and logged here, so a malformed message never reaches the socket's caller.
        /// </summary>
        public void MessageReceived(object sender, string message)
        {
            try
            {
                var serializer = new JavaScriptSerializer();
                var result = serializer.Deserialize<Payload>(message);
                if (result != null)
                {
                    switch (result.name)
                    {
                        case ERS2CO_API_VERSIONS:
                        {
                            var version = serializer.ConvertToType<List<ApiModuleInfo>>(result.data);
                            // A reply that arrives when no caller is waiting finds no key and is
                            // dropped.
                            var micKey = _micPackDic.Keys.OfType<string>().FirstOrDefault(o => o == ERS2CO_API_VERSIONS);
                            if (micKey != null)
                            {
                                // The object is stored before Set so the woken caller reads the
                                // reply, not a stale value.
                                _micPackDic[micKey].Object = version;
                                _micPackDic[micKey].Event.Set();
                            }
                            break;
                        }

                        case ERS2CO_UPDATE_AUDIO_INPUT_STATE:
                        {
                            var unit = serializer.ConvertToType<Unit>(result.data);
                            if (unit == null)
                            {
                                return;
                            }

                            // Parsing ignores letter case; text matching no member name becomes
                            // Error, while a numeric string parses even when no member has that
                            // value.
                            if (!Enum.TryParse(unit.State, true, out AudioInputState state))
                            {
                                state = AudioInputState.Error;
                            }

                            PluginHoster.MicStateChanged(unit.Seat_Id, state);
                            break;
                        }

                        case ERS2CO_DISCUSSION_SETTINGS:
                        {
                            var discSetting = serializer.ConvertToType<ErsDiscussionSettings>(result.data);
                            if (discSetting == null)
                            {
                                return;
                            }

                            PluginHoster.DiscussionSettingsChanged(ErsDataTranslator.TranslateErsDiscussionSettings(discSetting));
                            break;
                        }

                        case ERS2CO_SEAT_PROPERTY:
                        {
                            var property = serializer.ConvertToType<UnicosSeatPropertyInfo>(result.data);
                            if (property == null)
                            {
                                return;
                            }

                            // If Props is null, the exception is caught by the general handler
                            // below and neither callback runs.
                            PluginHoster.SeatPropertyChanged(property.Seat_Id, property.Props.Chairman);
                            PluginHoster.SeatRoleChanged(property.Seat_Id, property.Props.Role);
                            break;
                        }

                        case ERS2CO_CLIENT_CONNECTED:
                        {
                            var client = serializer.ConvertToType<string>(result.data);
                            // Only data exactly equal to "cocon" completes the subscription wait;
                            // any other client id is ignored.
                            if (!string.IsNullOrEmpty(client) && client.Equals(CoConClientId))
                            {
                                var micKey = _micPackDic.Keys.OfType<string>().FirstOrDefault(o => o == CO2ERS_SUBSCRIBE_MODULES);
                                if (micKey != null && _micPackDic.ContainsKey(micKey))
                                {
                                    _micPackDic[micKey].Object = client;
                                    _micPackDic[micKey].Event.Set();
                                }
                            }
                            break;
                        }
                    }
                }
                else
                {
                    logger.Error($"Parse the event {message} failed.");
                }
            }
            catch (KeyNotFoundException keyNotFoundException)
            {
                logger.Warn(keyNotFoundException.Message);
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
        }

        /// <summary>
        /// Returns null when the socket is not open, and an empty list when no reply arrives within
        /// a second or sending throws; Connected treats both as a failed handshake.
        /// </summary>
        public List<ApiModuleInfo> GetApiVersions()
        {
            if (_zalrorenWebSocketClient == null || !_zalrorenWebSocketClient.IsConnected)
            {
                return null;
            }

            var result = new List<ApiModuleInfo>();
            var manualResetObject = new ManualResetObject();
            try
            {
                var communication = new Payload(ConnectionModule, CO2ERS_GET_API_VERSIONS, "");
                // Registered before sending so a reply that arrives quickly still finds its
                // waiter.
                AddObjectToMicPackDic(ERS2CO_API_VERSIONS, manualResetObject);
                _zalrorenWebSocketClient.SendData(SerializeData(communication));
                if (manualResetObject.Event.WaitOne(1000))
                {
                    manualResetObject.Event.Reset();
                    result = manualResetObject.Object as List<ApiModuleInfo>;
                }
            }
            catch (Exception e)
            {
                logger.Error(e, "GetApiVersions Failed");
            }
            finally
            {
                // Removing the entry lets a later call register the same key again.
                RemoveObjectFromMicPackDic(ERS2CO_API_VERSIONS);
            }

            return result;
        }

        /// <summary>
        /// Returns true only when a client_connect carrying "cocon" arrives within one second; a
        /// timeout, an exception or a closed socket give false.
        /// </summary>
        public bool SubscribeModules(List<ApiModuleInfo> modules)
        {
            if (_zalrorenWebSocketClient == null || !_zalrorenWebSocketClient.IsConnected || modules == null)
            {
                return false;
            }

            try
            {
                var manualResetObject = new ManualResetObject();
                var communication = new Payload(ConnectionModule, CO2ERS_SUBSCRIBE_MODULES, new SubscriptionInfo
                {
                    Client_Id = CoConClientId,
                    Modules = modules
                });
                AddObjectToMicPackDic(CO2ERS_SUBSCRIBE_MODULES, manualResetObject);
                _zalrorenWebSocketClient.SendData(SerializeData(communication));
                if (manualResetObject.Event.WaitOne(1000))
                {
                    manualResetObject.Event.Reset();
                    var result = manualResetObject.Object.ToString();
                    return !string.IsNullOrEmpty(result) && result == CoConClientId;
                }
            }
            catch (Exception e)
            {
                logger.Error(e.Message);
                return false;
            }
            finally
            {
                RemoveObjectFromMicPackDic(CO2ERS_SUBSCRIBE_MODULES);
            }

            return false;
        }

        /// <summary>
        /// Lowercases the whole JSON text, keys and values alike: a SubscriptionInfo with Client_Id
        /// "cocon" is sent as {"client_id":"cocon",...}, and module names in the list are
        /// lowercased too.
        /// </summary>
        string SerializeData(object obj)
        {
            var serializer = new JavaScriptSerializer();
            return serializer.Serialize(obj).ToLower();
        }

        /// <summary>
        /// TryAdd fails only when the key already exists, so when another call is still waiting
        /// under the same key this entry is not stored and its caller waits out the full timeout.
        /// </summary>
        private void AddObjectToMicPackDic<T>(T micEventKey, ManualResetObject manualResetObject)
        {
            if (_micPackDic == null)
            {
                _micPackDic = new ConcurrentDictionary<object, ManualResetObject>();
            }


            var isAdded = false;
            var tryTimes = 0;
            while (!isAdded && tryTimes < 3)
            {
                try
                {
                    isAdded = _micPackDic.TryAdd(micEventKey, manualResetObject);
                    tryTimes++;
                }
                catch (Exception)
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Up to three TryRemove attempts; a missing key simply returns false three times.
        /// </summary>
        private void RemoveObjectFromMicPackDic<T>(T micEventKey)
        {
            ManualResetObject removedValue;
            var isRemoved = false;
            var tryTimes = 0;
            while (!isRemoved && tryTimes < 3)
            {
                try
                {
                    isRemoved = _micPackDic.TryRemove(micEventKey, out removedValue);
                    tryTimes++;
                }
                catch (Exception)
                {
                    break;
                }
            }
        }
    }
}
