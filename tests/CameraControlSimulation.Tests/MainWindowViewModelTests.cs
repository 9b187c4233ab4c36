/*
 * Starts the view model's listeners through ApplySettings on a port free at that moment, then
 * talks to them with real TCP or UDP sockets. Results are polled with SpinWait on CommInfo and the
 * connection properties, since messages arrive on other threads. In passive mode the view model
 * listens; with IsActive it connects out to a listener the test runs. Each test sets CameraOnOrOff
 * to 1 and applies the settings again, so the listeners stop before the next test.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using CameraControlSimulation.ViewModel;
using SolnoRia.Communication;
using Xunit;

namespace CameraControlSimulation.Tests
{
    /// <summary>
    /// The listeners as the window's Apply starts them, fed by 023's senders on this machine.
    /// </summary>
    public class MainWindowViewModelTests
    {
        [Fact]
        public void PassiveTcpLogsEachMessageWithItsTimeAndShowsTheCaller()
        {
            var vm = new MainWindowViewModel();
            // The port must be set before ApplySettings, which binds the listener to it.
            vm.CameraSimulationSettings.IPPort = FreePort();
            vm.ApplySettings();
            var sender = new ZalrorenTcpClass("127.0.0.1", vm.CameraSimulationSettings.IPPort) { LogFileName = "CameraTest", SwConnectionRetry = true };
            try
            {
                sender.Init();
                sender.MakeConnection();
                // Connecting is asynchronous, so the test polls for up to 10 s.
                Assert.True(SpinWait.SpinUntil(sender.IsConnected, 10000));
                sender.SendSync(new byte[] { 0x81, 0x01, 0xFF });
                Assert.True(SpinWait.SpinUntil(() => vm.CommInfo.Count == 1, 5000));
                Assert.Matches(@"^\d\d:\d\d:\d\d:\d\d\d--->\u0081\u0001\u00FF$", vm.CommInfo[0]);
                Assert.Equal("TCP", vm.ConnectionType);
                Assert.Equal("127.0.0.1", vm.ConnectionIP);

                // Off: Apply stops listening, and the sender finds no one on the port.
                vm.CameraOnOrOff = 1;
                vm.ApplySettings();
                Assert.Equal("", vm.ConnectionType);
                sender.SendSync(new byte[] { 0x01 });
                // There is nothing to wait for, so the test waits a fixed time; one entry then
                // shows that the byte sent after Off was not logged.
                Thread.Sleep(300);
                Assert.Single(vm.CommInfo);
            }
            finally
            {
                sender.ShutDown();
            }
        }

        [Fact]
        public void PassiveTcpLogsNothingMoreWhenTheCallerHangsUp()
        {
            var vm = new MainWindowViewModel();
            vm.CameraSimulationSettings.IPPort = FreePort();
            vm.ApplySettings();
            try
            {
                TcpClient caller = null;
                // The listener may not accept connections yet, so the test keeps trying while a
                // SocketException (connection refused) is thrown.
                Assert.True(SpinWait.SpinUntil(() =>
                {
                    try { caller = new TcpClient("127.0.0.1", vm.CameraSimulationSettings.IPPort); return true; }
                    catch (SocketException) { return false; }
                }, 10000));
                using (caller)
                {
                    caller.GetStream().Write(new byte[] { 0x81, 0x01, 0xFF }, 0, 3);
                    Assert.True(SpinWait.SpinUntil(() => vm.CommInfo.Count == 1, 5000));
                }
                // Disposing the client hangs up. After the wait, a single entry shows that the
                // close itself was not logged as a message.
                Thread.Sleep(300);
                Assert.Single(vm.CommInfo);
            }
            finally
            {
                vm.CameraOnOrOff = 1;
                vm.ApplySettings();
            }
        }

        [Fact]
        public void ActiveTcpConnectsOutAndAcknowledgesEachMessage()
        {
            // The roles are reversed here: the test listens, and the view model with IsActive
            // connects out to it.
            var listening = new TCPIPListeningClass { IPPort = FreePort() };
            listening.startTCPService();
            var vm = new MainWindowViewModel { IsActive = true };
            vm.CameraSimulationSettings.IPAddress = "127.0.0.1";
            vm.CameraSimulationSettings.IPPort = listening.IPPort;
            try
            {
                vm.ApplySettings();
                Assert.True(SpinWait.SpinUntil(() => listening.ServiceConnected, 10000));
                listening.SendSyncCommand(Encoding.ASCII.GetBytes("PAN+"), 4);
                Assert.True(SpinWait.SpinUntil(() => vm.CommInfo.Count == 1, 5000));
                // Active mode logs the raw text with no time prefix, unlike the passive entries.
                Assert.Equal("PAN+", vm.CommInfo[0]);
                var ack = new byte[1];
                // The timeout makes a missing acknowledgement fail after 5 s instead of blocking;
                // 0x06 is the ASCII ACK byte.
                listening.Clients[0].ReceiveTimeout = 5000;
                Assert.Equal(1, listening.Clients[0].Receive(ack));
                Assert.Equal(0x06, ack[0]);

                // The text was cleared after logging, so the next message is logged alone.
                listening.SendSyncCommand(Encoding.ASCII.GetBytes("TILT"), 4);
                Assert.True(SpinWait.SpinUntil(() => vm.CommInfo.Count == 2, 5000));
                Assert.Equal("TILT", vm.CommInfo[1]);
            }
            finally
            {
                vm.CameraOnOrOff = 1;
                vm.ApplySettings();
                listening.ShutDown();
            }
        }

        [Fact]
        public void UdpLogsEachDatagramAndShowsItsSender()
        {
            var vm = new MainWindowViewModel();
            vm.CameraSimulationSettings.ProtocolType = "UDP";
            vm.CameraSimulationSettings.IPPort = FreePort();
            // The listener binds to the first IPv4 address of this machine's name.
            var address = Dns.GetHostAddresses(Dns.GetHostName()).First(a => a.AddressFamily == AddressFamily.InterNetwork);
            var sender = new ZalrorenUdpClass(address.ToString(), vm.CameraSimulationSettings.IPPort) { LogFileName = "CameraTest" };
            try
            {
                vm.ApplySettings();
                sender.Init();
                // UDP has no connection, so a datagram sent before the listener is bound is lost.
                // The test resends every 200 ms, for up to 5 s, until one is logged.
                Assert.True(SpinWait.SpinUntil(() =>
                {
                    sender.SendSync(Encoding.ASCII.GetBytes("ZOOM"));
                    return SpinWait.SpinUntil(() => vm.CommInfo.Count > 0, 200);
                }, 5000));
                // Only the end is checked, since the entry starts with the time.
                Assert.EndsWith("--->ZOOM", vm.CommInfo[0]);
                Assert.Equal("UDP", vm.ConnectionType);
                Assert.Equal(address.ToString(), vm.ConnectionIP);
            }
            finally
            {
                vm.CameraOnOrOff = 1;
                vm.ApplySettings();
                sender.ShutDown();
            }
        }

        /// <summary>
        /// Binding to port 0 lets the system pick an unused port. The port is read and released so
        /// that the code under test can bind to it.
        /// </summary>
        private static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }
    }
}
