/*
 * Drives the plug-in's ERS client and its configuration channel against servers on loopback, and
 * checks what reaches the processor through the Moq processor object. The constructor builds the
 * reporting path for each test. A MEF container composes the system router around a Moq plug-in,
 * and the processor is registered with the router. The host assigned to the plug-in is then kept
 * for the channels. Most tests register a processor callback that feeds a BlockingCollection,
 * start a server, open a channel, wait for it to connect and push events, then take the reported
 * values with a timeout and close the channel in finally.
 */
using System;
using System.Collections.Concurrent;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using ErsCentralUnit;
using Moq;
using prideren;
using PriderenCentralUnit;
using ServerShared.MicStateSharedNs;
using SolnoRia;
using SolnoRia.Processor;
using SolnoRia.Processor.SystemToProcessor;
using SolnoRia.SystemRouter;
using UniCosPlugin;
using UniCosPlugin.Ers;
using Xunit;

namespace UniCosPlugin.Tests
{
    /// <summary>
    /// The plug-in's links to the central unit (its ERS client, its PRIDEREN configuration channel on :5012) against
    /// the stand-ins on loopback, reporting to the processor through the system router's host as the server wires
    /// them. UniCosCommunicationProtocol itself cannot load under Mono: its debug window needs WPF.
    /// </summary>
    public class CentralUnitTests
    {
        /// <summary>
        /// Through IMicrophoneControlChanged, added in the constructor, microphone and unit events
        /// routed to the registered processor land on callbacks that each test sets up on
        /// _microphones.
        /// </summary>
        private readonly Mock<ISystemToProcessor> _processor = new Mock<ISystemToProcessor>();
        private readonly Mock<IMicrophoneControlChanged> _microphones;
        private readonly ICommPluginHost _host;

        public CentralUnitTests()
        {
            // As<> has to run before _processor.Object is first read at registration, because Moq
            // cannot add interfaces once the object exists.
            _microphones = _processor.As<IMicrophoneControlChanged>();
            var plugin = new Mock<ICommPlugin>();
            plugin.SetupGet(p => p.PluginName).Returns("Plixus Engine");
            // SetupProperty lets PluginHoster keep whatever is assigned to it, so the host handed
            // to the plug-in during composition can be read back at the end.
            plugin.SetupProperty(p => p.PluginHoster);
            var container = new CompositionContainer(new TypeCatalog(typeof(SystemManager)));
            container.ComposeExportedValue("CentralUnitCommunicationPlugin", plugin.Object);
            // Asking for the "SystemRouter" export creates and composes SystemManager; registering
            // the processor there makes it the object the router reports to.
            container.GetExportedValue<SystemManager>("SystemRouter").RegisterSystemToProcessorObject(_processor.Object);
            _host = plugin.Object.PluginHoster;
        }

        [Fact]
        public void ErsMicrophoneOnAndOff_ReachTheProcessor()
        {
            // MicStateChanged runs on the channel's thread. The BlockingCollection hands each
            // (seat, state) pair to the test thread in call order. TryTake with a timeout turns a
            // missing event into a failed assert instead of a hang.
            var states = new BlockingCollection<Tuple<int, AudioInputState>>();
            _microphones.Setup(m => m.MicStateChanged(It.IsAny<int>(), It.IsAny<AudioInputState>()))
                .Callback((int seat, AudioInputState state) => states.Add(Tuple.Create(seat, state)));
            // The server is created with 0 and the client connects to unit.Port, so the test needs
            // no fixed port.
            using (var unit = new ErsServer(0))
            {
                unit.Start();
                var ers = new ErsCommunication(_host, "127.0.0.1", unit.Port);
                var connected = new ManualResetEventSlim();
                // The handler is subscribed before OpenClient so a quick connection is not missed;
                // only Connected releases the wait.
                ers.ConnectionStateChanged += state => { if (state == CommunicationState.Connected) connected.Set(); };
                ers.OpenClient();
                try
                {
                    Assert.True(connected.Wait(10000));
                    // The two pushes for seat 3 must arrive as On and then Off, in that order.
                    unit.Push("discussion", "audio_input_state", new { seat_id = 3, state = "on" });
                    unit.Push("discussion", "audio_input_state", new { seat_id = 3, state = "off" });

                    Assert.True(states.TryTake(out var on, 5000));
                    Assert.True(states.TryTake(out var off, 5000));
                    Assert.Equal(Tuple.Create(3, AudioInputState.On), on);
                    Assert.Equal(Tuple.Create(3, AudioInputState.Off), off);
                }
                finally
                {
                    ers.CloseClient();
                }
            }
        }

        [Fact]
        public void ErsMicrophoneModes_ReachTheProcessorUnderTheToolsNames()
        {
            var modes = new BlockingCollection<OperationMode>();
            _microphones.Setup(m => m.DiscussionSettingsChanged(It.IsAny<OperationMode>())).Callback((OperationMode mode) => modes.Add(mode));
            using (var unit = new ErsServer(0))
            {
                unit.Start();
                var ers = new ErsCommunication(_host, "127.0.0.1", unit.Port);
                var connected = new ManualResetEventSlim();
                ers.ConnectionStateChanged += state => { if (state == CommunicationState.Connected) connected.Set(); };
                ers.OpenClient();
                try
                {
                    Assert.True(connected.Wait(10000));
                    foreach (var micm in new[] { "direct_access", "request", "group", "other" })
                        unit.Push("discussion", "disc_settings", new { mic_mode_sett = new { micm, maxm = 4, actt = "vox" } });

                    // The modes the clients and the tools compare (036's MicrophoneVm, 044, 058).
                    foreach (var expected in new[] { MicMode.DirectSpeak, MicMode.OnlyRequest, MicMode.Request, MicMode.Operator })
                    {
                        Assert.True(modes.TryTake(out var mode, 5000));
                        // The mapping does not follow the names: "request" becomes OnlyRequest and
                        // "group" becomes Request.
                        Assert.Equal(expected, mode.Mode);
                        // For every mode, actt "vox" reaches the processor as ActivatedType.Voice.
                        Assert.Equal(ActivatedType.Voice, mode.ActivatedType);
                    }
                }
                finally
                {
                    ers.CloseClient();
                }
            }
        }

        [Fact]
        public void ToolsMicrophoneModes_TranslateBackToTheUnitsModes()
        {
            // This is a round trip: each unit mode string is parsed to a MicMode and translated
            // back into fresh ERS settings, which must carry the same string. "vox" is included as
            // a mode string too.
            foreach (var micm in new[] { "direct_access", "request", "group", "other", "vox" })
            {
                var mode = new OperationMode { Mode = UniCosPlugin.Helper.UnicosConverter.ConvertStringToMicMode(micm), MaximumAllowedActive = 4 };
                var settings = UniCosPlugin.Helper.ErsDataTranslator.TranslateOperationMode(mode, new UniCosPlugin.Ers.Data.ErsDiscussionSettings());
                Assert.Equal(micm, settings.Mic_mode_sett.Micm);
            }
        }

        [Fact]
        public void ConfigurationChannel_ReadsTheMacAddress_AndReportsTheRoomsUnits()
        {
            var units = new BlockingCollection<UnitDetail>();
            _microphones.Setup(m => m.UnitUpdated(It.IsAny<UnitDetail>())).Callback((UnitDetail u) => units.Add(u));
            // Binding to port 0 lets the OS pick a free loopback port; the listener is stopped
            // again at once so CentralUnit can listen there.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            // This MAC address is what the channel must read back below.
            var unit = new CentralUnit(3) { MacAddress = "00:15:5d:01:02:03" };
            Assert.True(unit.Start(port, 5012));
            var channel = new UnicosConfigurationCommunication(_host);
            try
            {
                channel.InitPriderenConfig(new PRIDERENIdentification("O", "test", "", "", "", ""));
                channel.OpenPriderenConfig("127.0.0.1");
                var wait = Stopwatch.StartNew();
                string mac;
                // GetMACAddressFromCU gives "" until the address has been read, so it is polled
                // every 200 ms for up to 10 s.
                while ((mac = channel.GetMACAddressFromCU()) == "" && wait.ElapsedMilliseconds < 10000)
                    Thread.Sleep(200);
                Assert.Equal("00:15:5d:01:02:03", mac);

                // The units do not come back from this call; they arrive as UnitUpdated calls on
                // the processor.
                channel.GetAllShortRoomsUnits();
                // A TryTake that times out yields null, which fails IsType, so fewer than three
                // reports fail the test. Order is kept, so the ids must come as 1, 2, 3.
                var reported = Enumerable.Range(0, 3).Select(i => Assert.IsType<UnitDetail>(units.TryTake(out var u, 5000) ? u : null)).ToList();
                Assert.Equal(new[] { 1, 2, 3 }, reported.Select(u => u.SystemUnitId));
                Assert.All(reported, u => Assert.Equal(UnitState.ONLINE, u.Status));
                Assert.All(reported, u => Assert.True(u.Properties.capabilities.HasFlag(UnitCapabilities.microphoneCapability)));
            }
            finally
            {
                channel.Close();
                unit.Stop();
            }
        }
    }
}
