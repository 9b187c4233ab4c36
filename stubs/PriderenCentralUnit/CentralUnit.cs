// Stand-in for the central unit's PRIDEREN interface: two PRIDEREN servers of the protocol library (007) with the
// JSON bodies of protocol 3, the main channel (connect, life check, seats' microphones and buttons) and the
// configuration channel (MAC address, rooms and their units, loudspeaker volume, services). It keeps one room
// with its seats, their microphone state and enabled buttons, and answers each request with the event the
// plug-in waits for.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using prideren;
using prideren.Data.UniCosData;

namespace PriderenCentralUnit
{
    public class CentralUnit : ITCCP, ITCCP_TCP
    {
        public class Seat
        {
            public bool MicOn { get; set; }
            public bool Muted { get; set; }
            public object Buttons { get; set; }
        }

        private const int MicrophoneButtonBoard = 0x10;
        private PRIDEREN_TCP _main;
        private PRIDEREN_TCP _config;
        private readonly Dictionary<string, bool> _services = new Dictionary<string, bool>();
        private int _volumeOffset;

        public CentralUnit(int units)
        {
            Room = new UnicosRoom { rid = 1, rdes = "Room 1", units = new List<UnicosUnit>() };
            for (int uid = 1; uid <= units; uid++)
            {
                Room.units.Add(new UnicosUnit
                {
                    uid = uid, ds = 0x010000 + uid, dstat = true,
                    uext = new List<UnicosUnitExtension> { new UnicosUnitExtension { type = MicrophoneButtonBoard, bttns = new List<string> { "mic" } } }
                });
                Seats[uid] = new Seat();
            }
        }

        public UnicosRoom Room { get; }
        public Dictionary<int, Seat> Seats { get; } = new Dictionary<int, Seat>();
        public string MacAddress { get; set; } = "00:15:5d:01:00:01";
        public TextWriter Log { get; set; }

        public bool Start(int port, int configPort)
        {
            _main = Open(port);
            _config = Open(configPort);
            return _main != null && _config != null;
        }

        private PRIDEREN_TCP Open(int port)
        {
            var server = new PRIDEREN_TCP(this, this, new PRIDERENIdentification("CU", "Central unit stand-in", "", "", "", "1"), BODY_TYPE.JSON) { ProtocolID = 3 };
            if (server.OpenServer(port))
                return server;
            server.Close();
            return null;
        }

        public void Stop()
        {
            _main?.Close();
            _config?.Close();
        }

        /// <summary>
        /// Sends an event to the clients of both channels.
        /// </summary>
        public void Push(string name, IDictionary<string, object> values)
        {
            var list = new PRIDERENParamList();
            foreach (var value in values)
                list.Add(value.Key, value.Value);
            _main.SendEVT(name, 0, list);
            _config.SendEVT(name, 0, list);
        }

        public bool OnEvent(PRIDEREN prideren, PRIDERENPacketHeader header, string name, PRIDERENParamList paramList)
        {
            Log?.WriteLine("< " + name);
            Seat seat;
            switch (name)
            {
                case "rcon": // connect
                    return prideren.SendEVT("constat", 0, new PRIDERENParamList("ok", true, "version", "stand-in 1"));
                case "lfc": // life check
                    return prideren.SendEVT("lfcok", 0, null);
                case "arsais": // audio input on or off
                    if (!TryGetSeat(paramList, out seat))
                        return false;
                    seat.MicOn = Convert.ToBoolean(paramList["status"].val);
                    seat.Muted = paramList.ContainsName("mute") && Convert.ToBoolean(paramList["mute"].val);
                    return prideren.SendEVT("araisu", 0, new PRIDERENParamList("uid", paramList["uid"].val, "exttype", paramList.GetValue("exttype", "0"), "status", seat.MicOn, "mute", seat.Muted));
                case "mcsebu": // enabled buttons
                    if (!TryGetSeat(paramList, out seat))
                        return false;
                    seat.Buttons = paramList["bttns"]?.val;
                    return prideren.SendEVT("mcebu", 0, new PRIDERENParamList("uid", paramList["uid"].val, "bttns", seat.Buttons));
                case "gipc": // IP configuration
                    return prideren.SendEVT("ipc", 0, new PRIDERENParamList("macaddr", MacAddress));
                case "rmgar": // all rooms
                    return prideren.SendEVT("rmar", 0, new PRIDERENParamList("rms", new[] { Room }));
                case "rmgasr": // all rooms, short
                    return prideren.SendEVT("rmasr", 0, new PRIDERENParamList("rms", new[] { Room }));
                case "rmgr": // one room
                    return prideren.SendEVT("rmr", 0, paramList.GetValue("rid", "") == Room.rid.ToString() ? new PRIDERENParamList("room", Room) : new PRIDERENParamList());
                case "ncgndn": // network device names
                    return prideren.SendEVT("ncndni", 0, new PRIDERENParamList("ndni", new object[0]));
                case "adssvo": // loudspeaker volume offset
                    int.TryParse(paramList.GetValue("svo", "0"), out _volumeOffset);
                    return prideren.SendEVT("adsvou", 0, new PRIDERENParamList("svo", _volumeOffset));
                case "gadsvo":
                    return prideren.SendEVT("adsvou", 0, new PRIDERENParamList("svo", _volumeOffset));
                case "scstart": // start a service
                    _services[paramList.GetValue("name", "")] = true;
                    return true;
                case "scgstat":
                    string service = paramList.GetValue("name", "");
                    return prideren.SendEVT("scstat", 0, new PRIDERENParamList("name", service, "state", _services.TryGetValue(service, out bool running) && running ? 1 : 0));
                default:
                    return true;
            }
        }

        private bool TryGetSeat(PRIDERENParamList paramList, out Seat seat)
        {
            seat = null;
            return int.TryParse(paramList.GetValue("uid", ""), out int uid) && Seats.TryGetValue(uid, out seat);
        }

        public bool OnState(PRIDEREN priderenIn, PRIDEREN_STATE state, string cuVersion) => true;
        public void OnError(PRIDEREN prideren, string error) => Log?.WriteLine("! " + error);
        public void OnError(PRIDEREN prideren, Exception exc) => Log?.WriteLine("! " + exc.Message);
        public void OnTrace(PRIDEREN prideren, string trace) => Log?.WriteLine("> " + trace);
        public void IsConnected(bool b_connected) => Log?.WriteLine(b_connected ? "client connected" : "client gone");

        public bool OnIdentify(PRIDEREN prideren, PRIDERENPacketHeader header, PRIDERENIdentification idy, out string state, out string stateInfo)
            => OnConnect(prideren, header, idy, out state, out stateInfo);

        public bool OnHelp(PRIDEREN prideren, PRIDERENPacketHeader header, out string help, out string state, out string stateInfo)
        {
            help = state = stateInfo = "";
            return false;
        }

        public bool OnConnect(PRIDEREN prideren, PRIDERENPacketHeader header, PRIDERENIdentification idy, out string state, out string stateInfo)
        {
            state = stateInfo = "";
            return false;
        }

        public bool OnCall(PRIDEREN prideren, PRIDERENPacketHeader header, string name, PRIDERENParamList paramList) => false;
        public bool OnSet(PRIDEREN prideren, PRIDERENPacketHeader header, string name, PRIDERENParamList propertyList) => false;

        public bool OnFunction(PRIDEREN prideren, PRIDERENPacketHeader header, string name, PRIDERENParamList paramListIn, out PRIDERENParamList paramListOut, out string state, out string stateInfo)
        {
            paramListOut = null;
            state = stateInfo = "";
            return false;
        }

        public bool OnProcess(PRIDEREN prideren, PRIDERENPacketHeader header, string name, PRIDERENParamList paramListIn, out PRIDERENParamList paramListOut, out string state, out string stateInfo)
            => OnFunction(prideren, header, name, paramListIn, out paramListOut, out state, out stateInfo);

        public bool OnGet(PRIDEREN prideren, PRIDERENPacketHeader header, string name, PRIDERENParamList propertyListIn, out PRIDERENParamList propertyListOut, out string state, out string stateInfo)
            => OnFunction(prideren, header, name, propertyListIn, out propertyListOut, out state, out stateInfo);

        public bool OnMessage(PRIDEREN prideren, PRIDERENPacketHeader header, string text) => false;
    }
}
