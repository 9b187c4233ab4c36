/*
 * Tests PRIDEREN packets: framing between STX and ETX with a length field, reassembly across split
 * reads, fragmentation of long bodies, replies to XML functions, the XML connect handshake, and a
 * TCP client against an in-process CentralUnit. Most tests connect instances back to back, feeding
 * one instance's OnSendData output to another's ReceiveData, so no socket is used until the last
 * test. Recorder collects events and states in blocking collections, and Next waits for them with
 * a timeout.
 */
using System;
using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using System.Text;
using prideren;
using PriderenCentralUnit;
using Xunit;

namespace prideren.Tests
{
    public class PriderenTests
    {
        /// <summary>Records what a PRIDEREN instance hands its user: events, states, and answers to functions.</summary>
        class Recorder : ITCCP, ITCCP_TCP
        {
            /// <summary>
            /// Holds both events and function calls, because OnFunction adds here too, so Next
            /// returns whichever came first.
            /// </summary>
            public readonly BlockingCollection<Tuple<string, PRIDERENParamList>> Events = new BlockingCollection<Tuple<string, PRIDERENParamList>>();
            public readonly BlockingCollection<PRIDEREN_STATE> States = new BlockingCollection<PRIDEREN_STATE>();
            /// <summary>
            /// Returned as the answer to every function call, with state "0" and info "done".
            /// </summary>
            public PRIDERENParamList FunctionReply;
            /// <summary>
            /// Decides whether OnConnect accepts. Identify, help, call, process, set, get and
            /// message requests are all declined by returning false.
            /// </summary>
            public bool AcceptConnect;
            public bool OnEvent(PRIDEREN p, PRIDERENPacketHeader h, string name, PRIDERENParamList list) { Events.Add(Tuple.Create(name, list)); return true; }
            public bool OnFunction(PRIDEREN p, PRIDERENPacketHeader h, string name, PRIDERENParamList listIn, out PRIDERENParamList listOut, out string state, out string stateInfo)
            {
                Events.Add(Tuple.Create(name, listIn));
                listOut = FunctionReply;
                state = "0";
                stateInfo = "done";
                return true;
            }
            public bool OnState(PRIDEREN p, PRIDEREN_STATE state, string cuVersion) { States.Add(state); return true; }
            public void OnError(PRIDEREN p, string error) { }
            public void OnError(PRIDEREN p, Exception exc) { }
            public void OnTrace(PRIDEREN p, string trace) { }
            public void IsConnected(bool b_connected) { }
            public bool OnIdentify(PRIDEREN p, PRIDERENPacketHeader h, PRIDERENIdentification idy, out string state, out string stateInfo) { state = stateInfo = ""; return false; }
            public bool OnHelp(PRIDEREN p, PRIDERENPacketHeader h, out string help, out string state, out string stateInfo) { help = state = stateInfo = ""; return false; }
            public bool OnConnect(PRIDEREN p, PRIDERENPacketHeader h, PRIDERENIdentification idy, out string state, out string stateInfo) { state = stateInfo = ""; return AcceptConnect; }
            public bool OnCall(PRIDEREN p, PRIDERENPacketHeader h, string name, PRIDERENParamList list) => false;
            public bool OnProcess(PRIDEREN p, PRIDERENPacketHeader h, string name, PRIDERENParamList listIn, out PRIDERENParamList listOut, out string state, out string stateInfo) { listOut = null; state = stateInfo = ""; return false; }
            public bool OnSet(PRIDEREN p, PRIDERENPacketHeader h, string name, PRIDERENParamList list) => false;
            public bool OnGet(PRIDEREN p, PRIDERENPacketHeader h, string name, PRIDERENParamList listIn, out PRIDERENParamList listOut, out string state, out string stateInfo) { listOut = null; state = stateInfo = ""; return false; }
            public bool OnMessage(PRIDEREN p, PRIDERENPacketHeader h, string text) => false;
        }

        /// <summary>
        /// Builds an instance for the given protocol and body type and starts it, so it can take
        /// data through ReceiveData.
        /// </summary>
        static PRIDEREN Receiver(Recorder recorder, int protocol, BODY_TYPE body)
        {
            var prideren = new PRIDEREN(recorder, null, body) { ProtocolID = protocol };
            prideren.Start(false, true);
            return prideren;
        }

        /// <summary>
        /// Waits up to 5 s for the next recorded event or function; timing out fails the test.
        /// </summary>
        static Tuple<string, PRIDERENParamList> Next(Recorder recorder)
        {
            Assert.True(recorder.Events.TryTake(out var e, 5000));
            return e;
        }

        [Fact]
        public void JsonEvent_FramedBetweenStxAndEtx_ArrivesWholeFromSplitReads()
        {
            // Never started; it is used only to capture what SendEVT produces through OnSendData.
            var sender = new PRIDEREN(new Recorder(), null, BODY_TYPE.CoCon) { ProtocolID = 3 };
            var packets = new StringBuilder();
            sender.OnSendData += (p, e) => { packets.Append(((OnSendDataEventArgs)e).Data); return true; };
            // Two events are sent one after the other, so the captured text holds two packets.
            sender.SendEVT("mcbe", 0, "O", "C", 0, 7, new PRIDERENParamList("uid", 7, "evt", "down", "txt", "Grüße"));
            sender.SendEVT("lot", 0, new PRIDERENParamList("uid", "3"));

            string wire = packets.ToString();
            Assert.Equal('\u0002', wire[0]);
            // ProtocolID 3 appears as "03", followed by the packet type.
            Assert.Equal("03:evt", wire.Substring(1, 6));
            // The index just past the first ETX, which is the first packet's length in chars.
            int first = wire.IndexOf('\u0003') + 1;
            // The length field counts the packet's UTF-8 bytes, STX and ETX included.
            Assert.Equal(Encoding.UTF8.GetByteCount(wire.Substring(0, first)), Convert.ToInt32(wire.Substring(31, 4), 16));

            var recorder = new Recorder();
            // A JSON receiver here decodes what a CoCon sender produced.
            var receiver = Receiver(recorder, 3, BODY_TYPE.JSON);
            // Three reads: the first ends inside the first header, the second runs 5 chars into
            // the second packet, and the third holds the rest. With a 120-char first packet, the
            // second read covers chars 20 to 124.
            receiver.ReceiveData(wire.Substring(0, 20));
            receiver.ReceiveData(wire.Substring(20, first + 5 - 20));
            receiver.ReceiveData(wire.Substring(first + 5));

            var mcbe = Next(recorder);
            Assert.Equal("mcbe", mcbe.Item1);
            // Sent as the int 7, the value must still compare equal to the int 7 after decoding.
            Assert.Equal(7, mcbe.Item2["uid"].val);
            Assert.Equal("Grüße", mcbe.Item2.GetValue("txt", null));
            Assert.Equal("lot", Next(recorder).Item1);
            // No extra or duplicated event results from the split reads.
            Assert.Equal(0, recorder.Events.Count);
        }

        [Fact]
        public void LongJsonBody_TravelsInFragments_AndIsJoinedOnce()
        {
            var recorder = new Recorder();
            var receiver = Receiver(recorder, 3, BODY_TYPE.JSON);
            var sender = new PRIDEREN(new Recorder(), null, BODY_TYPE.JSON) { ProtocolID = 3 };
            int packets = 0;
            // Each packet goes straight into the receiver and is counted.
            sender.OnSendData += (p, e) => { packets++; receiver.ReceiveData(((OnSendDataEventArgs)e).Data); return true; };

            // 4000 chars in two distinct runs, so fragments joined in the wrong order would not
            // match.
            string agenda = new string('a', 2000) + new string('b', 2000);
            Assert.True(sender.SendEVT("agenda", 0, new PRIDERENParamList("items", agenda)));

            // More than two packets shows the body was split; the fragment size is not asserted.
            Assert.True(packets > 2);
            var e = Next(recorder);
            Assert.Equal("agenda", e.Item1);
            Assert.Equal(agenda, e.Item2.GetValue("items", null));
            Assert.Equal(0, recorder.Events.Count);
        }

        [Fact]
        public void XmlFunction_IsAnsweredWithTheReplyOfItsId()
        {
            var callee = new Recorder { FunctionReply = new PRIDERENParamList("gain", "-6") };
            var receiver = Receiver(callee, 1, BODY_TYPE.XML);
            // The caller is started too, because the function's reply arrives through its
            // ReceiveData.
            var caller = Receiver(new Recorder(), 1, BODY_TYPE.XML);
            // Each side hands its output straight to the other's ReceiveData.
            caller.OnSendData += (p, e) => { receiver.ReceiveData(((OnSendDataEventArgs)e).Data); return true; };
            receiver.OnSendData += (p, e) => { caller.ReceiveData(((OnSendDataEventArgs)e).Data); return true; };
            caller.SendMSG("hello", 0);

            // The reply, state and info come back through out parameters, taken from the callee's
            // FunctionReply and OnFunction.
            Assert.True(caller.SendFNC("ggn", 0, new PRIDERENParamList("uid", "4"), out var reply, out var state, out var info));

            var call = Next(callee);
            Assert.Equal("ggn", call.Item1);
            Assert.Equal("4", call.Item2.GetValue("uid", null));
            Assert.Equal("-6", reply.GetValue("gain", null));
            Assert.Equal("0", state);
            Assert.Equal("done", info);
        }

        [Fact]
        public void XmlConnect_WithoutAServerVersion_IsAnsweredAndConnects()
        {
            // The receiving side accepts the connect request.
            var accepting = new Recorder { AcceptConnect = true };
            var receiver = Receiver(accepting, 1, BODY_TYPE.XML);
            var recorder = new Recorder();
            var caller = Receiver(recorder, 1, BODY_TYPE.XML);
            caller.OnSendData += (p, e) => { receiver.ReceiveData(((OnSendDataEventArgs)e).Data); return true; };
            receiver.OnSendData += (p, e) => { caller.ReceiveData(((OnSendDataEventArgs)e).Data); return true; };
            try
            {
                caller.ConnectPRIDEREN();
                PRIDEREN_STATE state;
                // Earlier states are skipped until CONNECTED arrives, on the caller first and then
                // on the accepting side.
                do Assert.True(recorder.States.TryTake(out state, 5000)); while (state != PRIDEREN_STATE.CONNECTED);
                do Assert.True(accepting.States.TryTake(out state, 5000)); while (state != PRIDEREN_STATE.CONNECTED);
            }
            finally
            {
                // Disconnect runs even if an assert fails.
                caller.Disconnect();
            }
        }

        [Fact]
        public void TcpClient_ConnectsToTheCentralUnit_AndSwitchesASeatsMicrophone()
        {
            // One port for client connections and one for configuration, both found free just
            // before Start.
            int port = FreePort(), configPort = FreePort();
            var unit = new CentralUnit(4);
            Assert.True(unit.Start(port, configPort));
            var recorder = new Recorder();
            // The recorder serves as both the ITCCP and the ITCCP_TCP handler.
            var client = new PRIDEREN_TCP(recorder, recorder, new PRIDERENIdentification("O", "test", "", "", "", ""), BODY_TYPE.CoCon) { ProtocolID = 3 };
            try
            {
                client.OpenClient("127.0.0.1", port, Encoding.UTF8, true);
                PRIDEREN_STATE state;
                // A 10 s wait per state, as this connect goes over a real TCP socket.
                do Assert.True(recorder.States.TryTake(out state, 10000)); while (state != PRIDEREN_STATE.CONNECTED);

                // Switches seat 2's microphone on.
                Assert.True(client.SendSET("arsais", 0, new PRIDERENParamList("uid", 2, "exttype", 256, "status", true, "mute", false)));
                var update = Next(recorder);
                while (update.Item1 == "constat") update = Next(recorder);
                Assert.Equal("araisu", update.Item1);
                Assert.Equal(true, update.Item2["status"].val);
                Assert.True(unit.Seats[2].MicOn);
                // Only the seat addressed by uid 2 changes.
                Assert.False(unit.Seats[1].MicOn);
            }
            finally
            {
                client.Close();
                unit.Stop();
            }
        }

        /// <summary>
        /// Binds port 0 to get a free port from the OS, then releases it for the caller.
        /// </summary>
        static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }
    }
}
