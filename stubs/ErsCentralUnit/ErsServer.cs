// Stand-in for the central unit's ERS interface: JSON messages {module, name, data} over a
// WebSocket on port 6111. It answers the connection handshake (get_api_versions,
// subscribe_modules -> client_connect) and the life check (lfc -> lfcok), keeps one value per
// module and name (set_x stores x, get_x returns it; audio_entry_level is kept per entry, as the
// request names it; the standby screen keeps a logo per device and reads all its settings back at
// once), keeps the lists that requests add to, remove from or read (ListRequests), and pushes
// notifications to the clients subscribed to a module; a pushed value is kept as the unit's value.
// It starts with a unit's state, StartingState.json beside it (module -> name -> value: the lists
// empty, the settings plain); a value it does not hold is null.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ErsCentralUnit
{
    public class ErsServer : IDisposable
    {
        private const string ConnectionModule = "connection";
        private const string StandbyScreenModule = "standbyscreen";

        private readonly TcpListener _listener;
        private readonly ConcurrentDictionary<Client, bool> _clients = new ConcurrentDictionary<Client, bool>();
        private readonly ConcurrentDictionary<string, JToken> _state = new ConcurrentDictionary<string, JToken>();
        private readonly JObject _start = JObject.Parse(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "StartingState.json")));

        /// <summary>
        /// The modules reported by get_api_versions (all at version 1), which clients then subscribe to.
        /// </summary>
        public List<string> Modules { get; } = new List<string>
        {
            "connection", "seat", "interpretation", "interactio", "messaging", "discussion", "education",
            "audio_routing", "recording", "video", "standbyscreen"
        };

        /// <summary>
        /// Requests answered under another name ("module/name" -> reply name), as the room service
        /// sends them; the reply carries the value kept under the reply name.
        /// </summary>
        public Dictionary<string, string> ReplyNames { get; } = new Dictionary<string, string>
        {
            { "interpretation/save_language_list", "language_list" },
            { "interpretation/save_config", "configs" },
            { "interpretation/del_config", "configs" },
            { "discussion/set_seat_priority", "seat_priorities" },
            { "audio_routing/get_config", "aud_config" },
            { "audio_routing/add_config", "configs" },
            { "audio_routing/save_curr_config", "configs" },
            { "audio_routing/del_config", "configs" },
            { "video/save_config", "configs" },
            { "video/del_config", "configs" }
        };

        /// <summary>
        /// Requests on the lists the unit keeps ("module/name" -> list): Put adds the item, or
        /// replaces the one with its key (a key of -1 takes the next free one); Remove takes out
        /// the item whose key is the data; Find answers with it; Replace sets the whole list. Put,
        /// Remove and Replace then answer as other requests do.
        /// </summary>
        public Dictionary<string, ListRequest> ListRequests { get; } = new Dictionary<string, ListRequest>
        {
            { "discussion/set_audio_input_state", new ListRequest("all_audio_input_states", "seat_id", ListOperation.Put) },
            { "discussion/set_seat_priority", new ListRequest("seat_priorities", "seat_id", ListOperation.Put) },
            { "audio_routing/add_config", new ListRequest("configs", "id", ListOperation.Put) },
            { "audio_routing/del_config", new ListRequest("configs", "id", ListOperation.Remove) },
            { "audio_routing/get_config", new ListRequest("configs", "id", ListOperation.Find) },
            { "interpretation/save_config", new ListRequest("configs", "id", ListOperation.Put) },
            { "interpretation/del_config", new ListRequest("configs", "id", ListOperation.Remove) },
            { "interpretation/get_config", new ListRequest("configs", "id", ListOperation.Find) },
            { "interpretation/save_language_list", new ListRequest("language_list", null, ListOperation.Replace) },
            { "video/save_config", new ListRequest("configs", "id", ListOperation.Put) },
            { "video/del_config", new ListRequest("configs", "id", ListOperation.Remove) },
            { "video/get_config", new ListRequest("configs", "id", ListOperation.Find) }
        };

        /// <summary>
        /// Values the unit keeps one per entry ("module/name" -> the field naming the entry): a get_
        /// names the entry in its data, a set_ or push in that field; an entry not yet set answers
        /// the starting value with its entry named.
        /// </summary>
        public Dictionary<string, string> Entries { get; } = new Dictionary<string, string>
        {
            { "audio_routing/audio_entry_level", "entry" }
        };

        /// <summary>
        /// Where every message in and out is written, if set.
        /// </summary>
        public TextWriter Log { get; set; }

        public int Port => ((IPEndPoint)_listener.LocalEndpoint).Port;

        /// <summary>
        /// Port 0 takes a free port; see Port once started.
        /// </summary>
        public ErsServer(int port = 6111, IPAddress address = null)
        {
            _listener = new TcpListener(address ?? IPAddress.Loopback, port);
            foreach (var module in _start.Properties())
                foreach (var value in ((JObject)module.Value).Properties())
                    _state[module.Name + "/" + value.Name] = value.Value.DeepClone();
        }

        public void Start()
        {
            _listener.Start();
            new Thread(AcceptLoop) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            _listener.Stop();
            foreach (var client in _clients.Keys)
                client.Socket.Dispose();
            _clients.Clear();
        }

        public void Dispose()
        {
            Stop();
        }

        /// <summary>
        /// The value kept under module and name, as the unit would report it.
        /// </summary>
        public JToken GetValue(string module, string name)
        {
            JToken value;
            return _state.TryGetValue(module + "/" + name, out value) ? value : JValue.CreateNull();
        }

        /// <summary>
        /// Sends {module, name, data} to every client subscribed to the module; the unit keeps it as
        /// its value of name.
        /// </summary>
        public void Push(string module, string name, object data, Client except = null)
        {
            Keep(module, name, data == null ? JValue.CreateNull() : JToken.FromObject(data));
            foreach (var client in _clients.Keys.Where(c => c != except && c.Modules.Contains(module)))
                Send(client, module, name, data);
        }

        private void AcceptLoop()
        {
            while (true)
            {
                TcpClient tcp;
                try
                {
                    tcp = _listener.AcceptTcpClient();
                }
                catch (Exception)
                {
                    return;
                }
                new Thread(() => Serve(tcp)) { IsBackground = true }.Start();
            }
        }

        private void Serve(TcpClient tcp)
        {
            var client = new Client(new WebSocketConnection(tcp));
            try
            {
                if (!client.Socket.Handshake())
                    return;
                _clients[client] = true;

                string text;
                while ((text = client.Socket.ReceiveText()) != null)
                {
                    Log?.WriteLine("<< " + text);
                    Handle(client, JObject.Parse(text));
                }
            }
            catch (Exception ex)
            {
                Log?.WriteLine("connection ended: " + ex.Message);
            }
            finally
            {
                bool removed;
                _clients.TryRemove(client, out removed);
                client.Socket.Dispose();
            }
        }

        private void Handle(Client client, JObject message)
        {
            var module = (string)message["module"];
            var name = (string)message["name"];
            var data = message["data"] ?? JValue.CreateNull();

            if (module == ConnectionModule)
            {
                switch (name)
                {
                    case "get_api_versions":
                        Send(client, module, "api_versions", Modules.Select(m => new { name = m, version = 1 }));
                        return;
                    case "subscribe_modules":
                        client.Modules = data["modules"].Select(m => (string)m["name"]).ToList();
                        Send(client, module, "client_connect", data["client_id"]);
                        return;
                    case "lfc":
                        Send(client, module, "lfcok", "");
                        return;
                }
            }

            if (module == StandbyScreenModule && HandleStandbyScreen(client, name, data))
                return;

            ListRequest list;
            string reply;
            if (ListRequests.TryGetValue(module + "/" + name, out list))
            {
                lock (_state)
                {
                    var items = GetValue(module, list.Name) as JArray ?? new JArray();
                    var key = data.Type == JTokenType.Object && list.Key != null ? data[list.Key] : data;
                    var item = list.Key == null ? null : items.FirstOrDefault(i => i is JObject && JToken.DeepEquals(i[list.Key], key));
                    switch (list.Operation)
                    {
                        case ListOperation.Find:
                            Send(client, module, ReplyNames.TryGetValue(module + "/" + name, out reply) ? reply : name.Substring(4), item);
                            return;
                        case ListOperation.Put:
                            if ((int)data[list.Key] == -1)
                                data[list.Key] = items.Select(i => (int)i[list.Key]).DefaultIfEmpty(0).Max() + 1;
                            item?.Remove();
                            items.Add(data);
                            break;
                        case ListOperation.Remove:
                            item?.Remove();
                            break;
                        case ListOperation.Replace:
                            items = (JArray)data;
                            break;
                    }
                    _state[module + "/" + list.Name] = items;
                }
            }

            if (ReplyNames.TryGetValue(module + "/" + name, out reply))
            {
                _state[module + "/" + name] = data;
                Send(client, module, reply, GetValue(module, reply));
            }
            else if (name.StartsWith("get_"))
            {
                Send(client, module, name.Substring(4), GetValue(module, name.Substring(4), data));
            }
            else if (name.StartsWith("set_"))
            {
                // The change goes back to the sender as the reply and to the other subscribers as
                // a notification.
                Keep(module, name.Substring(4), data);
                Send(client, module, name.Substring(4), data);
                Push(module, name.Substring(4), data, client);
            }
            else
            {
                // A command with no reply: its data is kept under its name.
                _state[module + "/" + name] = data;
            }
        }

        /// <summary>
        /// The value of name, or of the entry the data names for a value kept per entry.
        /// </summary>
        private JToken GetValue(string module, string name, JToken data)
        {
            string key;
            JToken value;
            if (!Entries.TryGetValue(module + "/" + name, out key) || data.Type != JTokenType.String)
                return GetValue(module, name);
            if (_state.TryGetValue(module + "/" + name + "/" + data, out value))
                return value;
            value = _start[module][name].DeepClone();
            value[key] = data;
            return value;
        }

        private void Keep(string module, string name, JToken data)
        {
            string key;
            _state[module + "/" + name] = data;
            if (Entries.TryGetValue(module + "/" + name, out key) && data.Type == JTokenType.Object)
                _state[module + "/" + name + "/" + data[key]] = data;
        }

        /// <summary>
        /// The standby screen keeps one logo per device type (set_logo) and reports all its
        /// settings in one reply to get_all_settings, under the names they are read back with.
        /// </summary>
        private bool HandleStandbyScreen(Client client, string name, JToken data)
        {
            if (name == "set_logo")
            {
                var logos = GetValue(StandbyScreenModule, "logos") as JObject ?? new JObject();
                logos[(string)data["type"]] = new JObject
                {
                    ["data"] = data["logo"], ["scale"] = data["scale"], ["h_align"] = data["halign"], ["v_align"] = data["valign"]
                };
                _state[StandbyScreenModule + "/logos"] = logos;
                return true;
            }
            if (name != "get_all_settings")
                return false;

            var settings = new JObject();
            foreach (var setting in new[] { "colors", "video", "dattim", "logos", "show_during_meeting" })
                settings[setting] = GetValue(StandbyScreenModule, setting);
            Send(client, StandbyScreenModule, "all_settings", settings);
            return true;
        }

        private void Send(Client client, string module, string name, object data)
        {
            var text = JsonConvert.SerializeObject(new { module, name, data });
            Log?.WriteLine(">> " + text);
            try
            {
                client.Socket.SendText(text);
            }
            catch (Exception ex)
            {
                Log?.WriteLine("send failed: " + ex.Message);
            }
        }

        public enum ListOperation
        {
            Put,
            Remove,
            Find,
            Replace
        }

        public class ListRequest
        {
            public ListRequest(string name, string key, ListOperation operation)
            {
                Name = name;
                Key = key;
                Operation = operation;
            }

            public string Name { get; }
            public string Key { get; }
            public ListOperation Operation { get; }
        }

        public class Client
        {
            public Client(WebSocketConnection socket)
            {
                Socket = socket;
            }

            public WebSocketConnection Socket { get; }

            /// <summary>
            /// The modules named in the client's subscribe_modules.
            /// </summary>
            public List<string> Modules { get; set; } = new List<string>();
        }
    }
}
