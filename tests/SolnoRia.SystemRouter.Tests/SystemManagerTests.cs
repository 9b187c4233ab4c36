/*
 * Composes SystemManager alone from a TypeCatalog with two mocked central-unit plug-ins. The first
 * test checks that only "Plixus Engine" is listed, selected and given a host. It also checks that
 * selecting an unknown Id fails, while reselecting the current plug-in succeeds without a second
 * InitPlugin. The second test sends four plug-in events through the host and expects the processor
 * to get them in order on one thread other than the test's, with processing going on after a
 * handler throws.
 */
using System;
using System.Collections.Concurrent;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Threading;
using Moq;
using ServerShared.MicStateSharedNs;
using SolnoRia;
using SolnoRia.Processor;
using SolnoRia.Processor.SystemToProcessor;
using SolnoRia.SystemRouter;
using Xunit;

namespace SolnoRia.SystemRouter.Tests
{
    /// <summary>
    /// The system router as the server composes it (MEF, "SystemRouter"), with central-unit plug-ins exported under
    /// "CentralUnitCommunicationPlugin".
    /// </summary>
    public class SystemManagerTests
    {
        private readonly Mock<ICommPlugin> _plixus = Plugin("Plixus Engine");
        private readonly Mock<ICommPlugin> _other = Plugin("Other Engine");
        private readonly SystemManager _router;

        public SystemManagerTests()
        {
            var container = new CompositionContainer(new TypeCatalog(typeof(SystemManager)));
            // The other engine is exported first, so simply taking the first export would fail the
            // test.
            container.ComposeExportedValue("CentralUnitCommunicationPlugin", _other.Object);
            container.ComposeExportedValue("CentralUnitCommunicationPlugin", _plixus.Object);
            _router = container.GetExportedValue<SystemManager>("SystemRouter");
        }

        private static Mock<ICommPlugin> Plugin(string name)
        {
            var plugin = new Mock<ICommPlugin>();
            plugin.SetupGet(p => p.PluginName).Returns(name);
            plugin.SetupProperty(p => p.PluginHoster);
            return plugin;
        }

        [Fact]
        public void Composition_HostsAndSelectsOnlyThePlixusPlugin()
        {
            // Assert.Single: only one of the two exported engines is listed.
            var plugin = Assert.Single(_router.GetSystemPlugins());
            Assert.Equal("Plixus Engine", plugin.Name);
            Assert.True(plugin.IsSelected);
            Assert.Same(_plixus.Object, _router.SelectedPlugin);
            Assert.NotNull(_plixus.Object.PluginHoster);
            // The unselected plug-in never gets a host.
            Assert.Null(_other.Object.PluginHoster);

            // With a single listed plug-in, Id + 1 matches nothing and yields ExecutionError.
            Assert.Equal(PluginResult.ExecutionError, _router.SelectSystemPlugin(new Plugin { Id = plugin.Id + 1 }));
            Assert.Equal(PluginResult.Ok, _router.SelectSystemPlugin(plugin));
            _plixus.Verify(p => p.InitPlugin(), Times.Once);
        }

        [Fact]
        public void PluginEvents_ReachTheProcessorInOrderOnOneThread_PastAFailingOne()
        {
            var processor = new Mock<ISystemToProcessor>();
            // As adds IMicrophoneControlChanged to the same mock, so processor.Object implements
            // both interfaces.
            var microphones = processor.As<IMicrophoneControlChanged>();
            var calls = new BlockingCollection<Tuple<string, int>>();
            // A Down button event from the microphone throws, standing for a failing processor;
            // the router must still deliver the events after it.
            microphones.Setup(m => m.MicEventButtonEvent(It.IsAny<int>(), ButtonEvent.Down, ButtonSource.Mic))
                .Callback(() => throw new InvalidOperationException("processor busy"));
            microphones.Setup(m => m.MicStateChanged(It.IsAny<int>(), It.IsAny<AudioInputState>()))
                .Callback((int seat, AudioInputState state) => calls.Add(Tuple.Create(state.ToString(), Thread.CurrentThread.ManagedThreadId)));
            processor.Setup(p => p.SystemPluginState(It.IsAny<PluginState>()))
                .Callback((PluginState state) => calls.Add(Tuple.Create(state.ToString(), Thread.CurrentThread.ManagedThreadId)));
            _router.RegisterSystemToProcessorObject(processor.Object);

            var host = _plixus.Object.PluginHoster;
            // Four events go in, and the first records nothing because it throws, so exactly three
            // calls are expected: On, Connected, Off.
            host.MicEventButtonEvent(3, ButtonEvent.Down, ButtonSource.Mic);
            host.MicStateChanged(3, AudioInputState.On);
            host.NotifyPluginState(PluginState.Connected);
            host.MicStateChanged(3, AudioInputState.Off);

            var seen = new Tuple<string, int>[3];
            for (int i = 0; i < seen.Length; i++)
                Assert.True(calls.TryTake(out seen[i], 5000));
            Assert.Equal(new[] { "On", "Connected", "Off" }, Array.ConvertAll(seen, c => c.Item1));
            // All three calls share one thread id, and that thread is not the test's own.
            Assert.All(seen, c => Assert.Equal(seen[0].Item2, c.Item2));
            Assert.NotEqual(Thread.CurrentThread.ManagedThreadId, seen[0].Item2);
        }
    }
}
