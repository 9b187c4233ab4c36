/*
 * Drives TCPIPListeningClass against real loopback TcpClients. One test broadcasts a command to
 * two clients and watches closed clients drop off Clients and ServiceConnected turn false. The
 * other rebuilds the listener on the same port and checks that the new one accepts every
 * connection. Connect retries refused connects for up to five seconds, so it does not matter
 * whether the listener is already bound when it is called.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using SolnoRia.Communication;
using Xunit;

namespace SolnoRia.Communication.Tests
{
    public class TCPIPListeningClassTests
    {
        [Fact]
        public void BroadcastsEachCommandToEveryClientAndDropsClosedOnes()
        {
            var listening = new TCPIPListeningClass { IPPort = FreePort() };
            var connected = new ManualResetEvent(false);
            // The handler only sets the event, so it can be waited on from the test thread.
            listening.OnConnected += () => connected.Set();
            listening.startTCPService();
            var first = Connect(listening.IPPort);
            var second = Connect(listening.IPPort);
            try
            {
                Assert.True(connected.WaitOne(5000));
                // This wait's result is not asserted; the Receive calls below fail if a client is
                // missing.
                SpinWait.SpinUntil(() => listening.Clients.Count == 2, 5000);

                var command = new byte[] { 0x81, 0x01, 0x06, 0x01, 0xFF };
                // A count of 3 with a five-byte array: each client must receive exactly the first
                // three bytes.
                listening.SendSyncCommand(command, 3);
                Assert.Equal(new byte[] { 0x81, 0x01, 0x06 }, Receive(first, 3));
                Assert.Equal(new byte[] { 0x81, 0x01, 0x06 }, Receive(second, 3));

                // A client gone away is dropped once a send to it fails; the other keeps receiving.
                first.Close();
                // A send to a peer that has closed can succeed once before TCP reports the reset,
                // so sends repeat with a short pause until the count drops.
                Assert.True(SpinWait.SpinUntil(() =>
                {
                    listening.SendSyncCommand(command, 1);
                    Thread.Sleep(20);
                    return listening.Clients.Count == 1;
                }, 5000));
                // ServiceConnected stays true while one client remains; after the second closes,
                // the same loop must see it turn false.
                Assert.True(listening.ServiceConnected);
                second.Close();
                Assert.True(SpinWait.SpinUntil(() =>
                {
                    listening.SendSyncCommand(command, 1);
                    Thread.Sleep(20);
                    return !listening.ServiceConnected;
                }, 5000));
            }
            finally
            {
                // ShutDown runs on every path, and closing clients already closed in the try is
                // harmless for TcpClient.
                listening.ShutDown();
                first.Close();
                second.Close();
            }
        }

        [Fact]
        public void ARestartOnThePortTakesEveryNewClientEvenIfNoneCameBefore()
        {
            // The camera management rebuilds the listener on a settings change, often before any
            // camera connected; the old listening socket must not keep taking connections.
            var port = FreePort();
            var old = new TCPIPListeningClass { IPPort = port };
            old.startTCPService();
            // Waits until the old listener's socket is bound before shutting it down, so the new
            // listener must take over a port that really was in use.
            SpinWait.SpinUntil(() => old.newsock != null && old.newsock.IsBound, 5000);
            old.ShutDown();
            var listening = new TCPIPListeningClass { IPPort = port };
            listening.startTCPService();
            var clients = new TcpClient[8];
            try
            {
                // Eight connections in a row; every one must show up in the new listener's Clients
                // within five seconds.
                for (var i = 0; i < clients.Length; i++) clients[i] = Connect(port);
                Assert.True(SpinWait.SpinUntil(() => listening.Clients.Count == clients.Length, 5000));
            }
            finally
            {
                listening.ShutDown();
                foreach (var c in clients) c?.Close();
            }
        }

        /// <summary>
        /// Port 0 makes the operating system choose a free port, and the probe is stopped so the
        /// class under test can bind it.
        /// </summary>
        internal static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        private static TcpClient Connect(int port)
        {
            var client = new TcpClient();
            Assert.True(SpinWait.SpinUntil(() =>
            {
                try { client.Connect(IPAddress.Loopback, port); return true; }
                catch (SocketException) { Thread.Sleep(20); return false; }
            }, 5000));
            return client;
        }

        private static byte[] Receive(TcpClient client, int count)
        {
            var buf = new byte[count];
            var stream = client.GetStream();
            stream.ReadTimeout = 5000;
            // Read may return fewer bytes than asked, so the loop adds them up until count;
            // ReadTimeout makes missing data throw instead of hanging.
            for (var n = 0; n < count;) n += stream.Read(buf, n, count - n);
            return buf;
        }
    }
}
