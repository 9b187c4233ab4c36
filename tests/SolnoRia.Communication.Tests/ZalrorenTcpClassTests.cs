/*
 * Exercises ZalrorenTcpClass as a TCP client against a TcpListener on loopback. The first test
 * covers connecting, a synchronous send, arriving text handed to OnDataArrival, going idle when
 * the peer closes, and the log lines written for each direction. The second test has the first
 * connect refused with retry on, then starts a listener on that port and waits for the connection.
 * FindLogs finds log files by name pattern; the UDP tests reuse it for cleanup.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using SolnoRia;
using SolnoRia.Communication;
using Xunit;

namespace SolnoRia.Communication.Tests
{
    public class ZalrorenTcpClassTests
    {
        [Fact]
        public void ConnectsSendsAndHandsEachArrivalsTextToTheHandler()
        {
            // A unique name per run keeps this run's log file apart from any other, so Single and
            // the deletes below find only it.
            var name = "Test" + Guid.NewGuid().ToString("N");
            var peer = new TcpListener(IPAddress.Loopback, 0);
            peer.Start();
            var port = ((IPEndPoint)peer.LocalEndpoint).Port;
            var client = new ZalrorenTcpClass("127.0.0.1", port) { LogFileName = name };
            var connected = new ManualResetEvent(false);
            var idle = new ManualResetEvent(false);
            var texts = new BlockingCollection<string>();
            client.OnConnected += () => connected.Set();
            client.OnIdle += () => idle.Set();
            // As the camera simulation does: read the text, then clear it for the next arrival.
            client.OnDataArrival += ar =>
            {
                // AsyncState carries the ClientState whose EchoResponse holds the text received so
                // far.
                var cs = (ClientState)ar.AsyncState;
                texts.Add(cs.EchoResponse);
                cs.ClearResponse();
            };
            try
            {
                // Init is called before MakeConnection, in the same order in both tests.
                client.Init();
                client.MakeConnection();
                // AcceptTcpClient blocks until the client connects; disposing the accepted socket
                // at the end of the using block is what closes the peer side.
                using (var socket = peer.AcceptTcpClient())
                {
                    Assert.True(connected.WaitOne(5000));
                    Assert.True(client.IsConnected());
                    var stream = socket.GetStream();

                    // All five bytes are sent, and the peer reads them back unchanged.
                    client.SendSync(Encoding.ASCII.GetBytes("PAN1\r"), 5);
                    var buf = new byte[5];
                    stream.ReadTimeout = 5000;
                    Assert.Equal(5, stream.Read(buf, 0, 5));
                    Assert.Equal("PAN1\r", Encoding.ASCII.GetString(buf));

                    // Each write is awaited through TryTake before the next is sent, so "ab" and
                    // "cde" arrive as separate texts.
                    stream.Write(Encoding.ASCII.GetBytes("ab"), 0, 2);
                    Assert.True(texts.TryTake(out var text, 5000));
                    Assert.Equal("ab", text);
                    stream.Write(Encoding.ASCII.GetBytes("cde"), 0, 3);
                    Assert.True(texts.TryTake(out text, 5000));
                    Assert.Equal("cde", text);
                }
                // The peer closing ends the connection; without retry the client goes idle.
                Assert.True(idle.WaitOne(5000));
                Assert.False(client.IsConnected());

                // Single requires exactly one log file for this name. Sent text is logged after ">
                // " and received text after "< ", each prefixed by the address and port.
                var log = File.ReadAllText(FindLogs(name).Single());
                Assert.Contains("> [127.0.0.1/" + port + "]PAN1", log);
                Assert.Contains("< [127.0.0.1/" + port + "]cde", log);
            }
            finally
            {
                client.ShutDown();
                peer.Stop();
                foreach (var f in FindLogs(name)) File.Delete(f);
            }
        }

        [Fact]
        public void RetriesARefusedConnectUntilThePeerListens()
        {
            // Starting and stopping a listener leaves a port with nothing listening, so the
            // client's first connect is refused.
            var peer = new TcpListener(IPAddress.Loopback, 0);
            peer.Start();
            var port = ((IPEndPoint)peer.LocalEndpoint).Port;
            peer.Stop();
            var client = new ZalrorenTcpClass("127.0.0.1", port) { LogFileName = "Test" + Guid.NewGuid().ToString("N"), SwConnectionRetry = true };
            string error = null;
            var retried = new ManualResetEvent(false);
            var connected = new ManualResetEvent(false);
            client.OnError += e => error = e;
            client.OnRetry += () => retried.Set();
            client.OnConnected += () => connected.Set();
            try
            {
                client.Init();
                client.SendSync(new byte[] { 1 }, 1); // no connection yet: only logged
                client.MakeConnection();
                // With SwConnectionRetry on, the refused connect raises OnError and OnRetry while
                // the client stays disconnected.
                Assert.True(retried.WaitOne(5000));
                Assert.NotNull(error);
                Assert.False(client.IsConnected());

                // Reassigning peer lets finally stop the new listener; the retrying client must
                // connect within ten seconds.
                peer = new TcpListener(IPAddress.Loopback, port);
                peer.Start();
                Assert.True(connected.WaitOne(10000));
            }
            finally
            {
                client.ShutDown();
                peer.Stop();
                foreach (var f in FindLogs(client.LogFileName)) File.Delete(f);
            }
        }

        /// <summary>
        /// The log file is CONFIGFILEFOLDER\Log\...; under MONO_IOMAP=all that is the Log folder, else
        /// a file with backslashes in its name beside CONFIGFILEFOLDER.
        /// </summary>
        internal static string[] FindLogs(string name)
        {
            // Searches every subdirectory below the parent of CONFIGFILEFOLDER, so both layouts
            // described above match; a missing folder yields an empty array.
            var root = Path.GetDirectoryName(SettingsHelper.CONFIGFILEFOLDER);
            return Directory.Exists(root)
                ? Directory.GetFiles(root, "*_Communication_" + name + "_log_*", SearchOption.AllDirectories)
                : new string[0];
        }
    }
}
