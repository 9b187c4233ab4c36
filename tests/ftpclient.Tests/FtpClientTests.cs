/*
 * Tests FtpClient in two modes. In raw TCP mode, text goes out and comes back unchanged, a failed
 * Open leaves the client disconnected, and Close ends the peer's stream. In FTP mode, reply lines
 * split across reads are joined, and a scripted in-process server takes the client through login
 * and an active-mode NLST. Sink keeps the text of RECEIVE events and notes a CONNECTED control
 * state, and tests read it with timeouts so a missing event fails the test instead of hanging it.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using ftp;
using ftpclient;
using Xunit;

namespace ftpclient.Tests
{
    public class FtpClientTests
    {
        /// <summary>Records what the client reports, as PRIDEREN_TCP (007) receives it.</summary>
        class Sink : IFtpEvent
        {
            /// <summary>
            /// Blocking so a test can wait with TryTake and a timeout for text that has not arrived
            /// yet.
            /// </summary>
            public readonly BlockingCollection<string> Received = new BlockingCollection<string>();
            /// <summary>
            /// Set once the control state reaches CONNECTED and never cleared.
            /// </summary>
            public bool Connected;
            public void FtpEvent(Ftp ftp, FtpConnection connection, FTP_EVENT_TYPE type, string info, bool b_concat)
            {
                // Only RECEIVE events are kept; every other event type and the b_concat flag are
                // ignored.
                if (type == FTP_EVENT_TYPE.RECEIVE) Received.Add(info);
            }
            public void FtpCtrlStateChange(Ftp ftp, FtpConnection connection)
            {
                if (connection != null && connection.StateCtrl == FTP_STATE_CTRL.CONNECTED) Connected = true;
            }
            public void FtpDataStateChange(Ftp ftp, FtpConnection connection) { }
            public bool FtpReceivedDataHook(Ftp ftp, FtpConnection connection, byte[] data, int size) => false;
        }

        [Fact]
        public void TcpOnlyLinkSendsAndReceivesTextAsIs()
        {
            // Port 0 lets the OS choose a free port, which is read back from LocalEndpoint.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var client = new FtpClient { Encoding = Encoding.UTF8, UseAsTcpIpOnly = true };
            var sink = new Sink();
            client.CatchEvent(sink);
            try
            {
                // Open runs before AcceptTcpClient: the connect completes against the listener's
                // backlog, so the accept that follows finds it waiting.
                Assert.Equal(FTP_ERR.OK, client.Open("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port));
                Assert.True(client.IsConnected());
                // Checked right after Open returns, so the state change must already have been
                // reported by then.
                Assert.True(sink.Connected);
                using (var peer = listener.AcceptTcpClient())
                {
                    var stream = peer.GetStream();
                    // A read that gets no data throws after 5 s instead of blocking the test.
                    stream.ReadTimeout = 5000;

                    Assert.Equal(FTP_ERR.OK, client.Command("<Req>Grüße</Req>", null));
                    // "Grüße" is 5 chars but 7 UTF-8 bytes, so the 16-char command is 18 bytes and
                    // the comparison checks the encoding, not just the text.
                    var expected = Encoding.UTF8.GetBytes("<Req>Grüße</Req>");
                    var got = new byte[expected.Length];
                    // Read may return fewer bytes than asked, so the loop goes on until the buffer
                    // is full.
                    for (int n = 0; n < got.Length;) n += stream.Read(got, n, got.Length - n);
                    Assert.Equal(expected, got);

                    // The reply has no line ending, yet the next assert expects it as one RECEIVE
                    // event, so TCP-only mode does not wait for CRLF.
                    var reply = Encoding.UTF8.GetBytes("<Rsp>Ä</Rsp>");
                    stream.Write(reply, 0, reply.Length);
                    Assert.True(sink.Received.TryTake(out var text, 5000));
                    Assert.Equal("<Rsp>Ä</Rsp>", text);

                    Assert.Equal(FTP_ERR.OK, client.Close());
                    Assert.False(client.IsConnected());
                    // A read returning 0 shows the peer saw an orderly close after Close.
                    Assert.Equal(0, stream.Read(got, 0, got.Length));
                }
            }
            finally
            {
                client.Dispose();
                listener.Stop();
            }
        }

        [Fact]
        public void OpenWithoutPeerFailsAndStaysDisconnected()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            // Stopping the listener leaves the port with nothing listening, so the connect is
            // refused.
            listener.Stop();
            var client = new FtpClient { UseAsTcpIpOnly = true };

            Assert.NotEqual(FTP_ERR.OK, client.Open("127.0.0.1", port));
            Assert.False(client.IsConnected());
            client.Dispose();
        }

        [Fact]
        public void FtpModeJoinsALineSplitAcrossTwoReads()
        {
            var client = new FtpClient();
            var sink = new Sink();
            client.CatchEvent(sink);
            // The socket is never connected; the test feeds text to HandleReceivedString directly,
            // with no network.
            var connection = new FtpConnection(client, new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp), 1024);
            try
            {
                // "220 re" has no CRLF and must be held; the next chunk completes it and carries a
                // whole second line, giving two events with CRLF removed.
                connection.HandleReceivedString("220 re");
                connection.HandleReceivedString("ady\r\n331 need password\r\n");
                Assert.Equal(new[] { "220 ready", "331 need password" }, sink.Received.ToArray());
            }
            finally
            {
                connection.Dispose();
                connection.Socket.Close();
                client.Dispose();
            }
        }

        [Fact]
        public async Task FtpModeLogsInAndListsOverActiveDataConnection()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var commands = new BlockingCollection<string>();
            // A single-connection scripted server that answers each control command by its prefix
            // and records it.
            var server = Task.Run(() =>
            {
                using (var ctrl = listener.AcceptTcpClient())
                {
                    var reader = new StreamReader(ctrl.GetStream(), Encoding.ASCII);
                    // FTP lines end in CRLF, so NewLine is set to match.
                    var writer = new StreamWriter(ctrl.GetStream(), Encoding.ASCII) { AutoFlush = true, NewLine = "\r\n" };
                    writer.WriteLine("220 ready");
                    int dataPort = 0;
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        commands.Add(line);
                        if (line.StartsWith("USER")) writer.WriteLine("331 need password");
                        else if (line.StartsWith("PASS")) writer.WriteLine("230 logged in");
                        else if (line.StartsWith("PORT"))
                        {
                            // Drops "PORT " and splits h1,h2,h3,h4,p1,p2; the port is p1*256+p2,
                            // e.g. 195,80 gives 50000.
                            var p = line.Substring(5).Split(',');
                            dataPort = int.Parse(p[4]) * 256 + int.Parse(p[5]);
                            writer.WriteLine("200 ok");
                        }
                        else if (line == "NLST")
                        {
                            writer.WriteLine("150 opening");
                            // Active mode: the server dials the port the client advertised in
                            // PORT.
                            using (var data = new TcpClient("127.0.0.1", dataPort))
                            {
                                var bytes = Encoding.ASCII.GetBytes("a.txt\r\nb.txt\r\n");
                                data.GetStream().Write(bytes, 0, bytes.Length);
                            }
                            writer.WriteLine("226 done");
                        }
                        else if (line == "QUIT") break;
                    }
                }
            });
            var client = new FtpClient();
            try
            {
                // "220" is the code the scripted server greets with.
                Assert.Equal(FTP_ERR.OK, client.Open("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port, 0, "220"));
                Assert.Equal(FTP_ERR.OK, client.Login("user", "secret"));
                string list = null;
                Assert.Equal(FTP_ERR.OK, client.List(false, ref list));
                Assert.Equal("a.txt\r\nb.txt\r\n", list);
                client.Close();
                // The server loop ends on QUIT or when the control connection closes, and either
                // must happen within 5 s of Close.
                Assert.Same(server, await Task.WhenAny(server, Task.Delay(5000)));
                Assert.Equal(new[] { "USER user", "PASS secret" }, new[] { commands.Take(), commands.Take() });
                // Only the host part is fixed; the data port is chosen at run time.
                Assert.StartsWith("PORT 127,0,0,1,", commands.Take());
                Assert.Equal("NLST", commands.Take());
            }
            finally
            {
                client.Dispose();
                listener.Stop();
            }
        }
    }
}
