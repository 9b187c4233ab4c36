/*
 * Creates one CoCoSServer for the whole test class through ServerFixture. The first test checks
 * that the processor and the system router reference each other, that the "Plixus Engine" mock is
 * selected and initialized, and that every client plug-in gets a host. The second test checks that
 * a server without a licence stops in LicenseHandler and raises the wizard event.
 */
using System.ComponentModel.Composition;
using System.Net;
using Moq;
using SolnoRia.ClientRouter;
using SolnoRia.CoCoSServiceInit;
using SolnoRia.Processor;
using SolnoRia.SystemRouter;
using Xunit;

namespace SolnoRia.Server.Tests
{
    /// <summary>
    /// Plug-ins in the server's folder (this assembly stands beside the server): a central-unit plug-in and a client
    /// plug-in.
    /// </summary>
    public class FolderPlugins
    {
        /// <summary>
        /// The mocks are static because MEF creates its own FolderPlugins instance; only static
        /// fields let the tests reach the objects it exported.
        /// </summary>
        public static readonly Mock<ICommPlugin> CentralUnit = new Mock<ICommPlugin>();
        public static readonly Mock<IClientManagerPlugin> Client = new Mock<IClientManagerPlugin>();

        static FolderPlugins()
        {
            // The name equals the SystemRouterPluginName written in ServerFixture, which is what
            // the first test expects to be selected.
            CentralUnit.SetupGet(p => p.PluginName).Returns("Plixus Engine");
            CentralUnit.SetupProperty(p => p.PluginHoster);
            Client.SetupProperty(p => p.PluginHost);
        }

        [Export("CentralUnitCommunicationPlugin", typeof(ICommPlugin))]
        public ICommPlugin CentralUnitPlugin => CentralUnit.Object;

        [Export("ClientManagerPlugin", typeof(IClientManagerPlugin))]
        public IClientManagerPlugin ClientPlugin => Client.Object;
    }

    public class ServerFixture
    {
        public readonly CoCoSServer Server;

        public ServerFixture()
        {
            // The setting is written before new CoCoSServer(), so it is already in place when the
            // server is created.
            SettingsHelper.GetInstance(SettingsHelper.CONFIGSERVER).ChangeSetting("SystemRouterPluginName", "Plixus Engine");
            Server = new CoCoSServer();
        }
    }

    /// <summary>
    /// The server as its start creates it: its parts composed by the plug-in manager from the server's folder.
    /// </summary>
    public class CoCoSServerTests : IClassFixture<ServerFixture>
    {
        private readonly CoCoSServer _server;

        public CoCoSServerTests(ServerFixture fixture)
        {
            _server = fixture.Server;
        }

        [Fact]
        public void TheServerComposesItsPartsAndEveryPluginGetsItsHost()
        {
            // Processor and system router must hold the same objects in both directions.
            Assert.Same(_server.Processor.GetSystemToProcessor(), _server.SystemRouter.SystemToProcessor);
            Assert.Same(_server.SystemRouter, _server.Processor.NotifyToSystem);

            Assert.Same(FolderPlugins.CentralUnit.Object, _server.SystemRouter.SelectedPlugin);
            FolderPlugins.CentralUnit.Verify(p => p.InitPlugin());
            Assert.NotNull(FolderPlugins.CentralUnit.Object.PluginHoster);

            Assert.Contains(FolderPlugins.Client.Object, _server.ClientRouter.ClientPlugins);
            // Assert.All covers every composed client plug-in, not only the mock.
            Assert.All(_server.ClientRouter.ClientPlugins, plugin => Assert.NotNull(plugin.PluginHost));
        }

        [Fact]
        public void AnUnlicensedServerRefusesToGoOn()
        {
            // The remote licence request on loopback must fail, and the central-unit licence must
            // remain invalid.
            Assert.False(_server.TryGetRemoteLicense("127.0.0.1", IPAddress.Loopback, LicenseMode.CentralUnit));
            Assert.False(License.GetInstance(LicenseMode.CentralUnit).IsValid());

            // Switches the configured engine. With no valid licence the handler raises
            // ShowWizardWithInvalidLicenseEvent and never passes the request to its successor.
            SettingsHelper.GetInstance(SettingsHelper.CONFIGSERVER).ChangeSetting("SystemRouterPluginName", "Other Engine");
            var handler = new LicenseHandler();
            var next = new Mock<Handler>();
            handler.SetSuccessor(next.Object);
            var wizard = false;
            handler.ShowWizardWithInvalidLicenseEvent += () => wizard = true;
            handler.HandleRequest(_server);
            Assert.True(wizard);
            next.Verify(h => h.HandleRequest(It.IsAny<CoCoSServer>()), Times.Never);
        }
    }
}
