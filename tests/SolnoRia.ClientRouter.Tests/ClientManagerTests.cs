/*
 * Builds ClientManager through MEF from its own assembly's catalog, with two mocked plug-ins
 * exported under "ClientManagerPlugin", and registers a mocked IClientsToProcessor afterwards. The
 * tests check four things. Router events fan out to both plug-ins, and a plug-in's calls through
 * its host reach the processor. API plug-ins are initialized only while the APIActive setting is
 * on. CommonLicenseModelState combines the processor's licence answer with server settings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using Moq;
using SolnoRia.Processor;
using Xunit;

namespace SolnoRia.ClientRouter.Tests
{
    /// <summary>
    /// The client router as the server composes it (MEF, contract "ClientRouter"), with two client plug-ins
    /// exported under "ClientManagerPlugin" and the processor's end mocked.
    /// </summary>
    public class ClientManagerTests
    {
        /// <summary>
        /// The two plug-in names differ so the manager can tell the WCF plug-in from the API
        /// plug-in.
        /// </summary>
        private readonly Mock<IClientManagerPlugin> _wcf = Plugin("WCF CoCoS Plugin");
        private readonly Mock<IClientManagerPlugin> _api = Plugin("CoCon API Plugin");
        private readonly Mock<IClientsToProcessor> _processor = new Mock<IClientsToProcessor>();
        private readonly ClientManager _manager;

        private static Mock<IClientManagerPlugin> Plugin(string name)
        {
            var plugin = new Mock<IClientManagerPlugin>();
            // SetupProperty makes PluginHost keep whatever the manager assigns during composition;
            // without it the loose mock would always return null.
            plugin.SetupProperty(p => p.PluginHost);
            plugin.Setup(p => p.ThisName).Returns(name);
            return plugin;
        }

        public ClientManagerTests()
        {
            var container = new CompositionContainer(new AssemblyCatalog(typeof(ClientManager).Assembly));
            var batch = new CompositionBatch();
            batch.AddExportedValue("ClientManagerPlugin", _wcf.Object);
            batch.AddExportedValue("ClientManagerPlugin", _api.Object);
            container.Compose(batch);
            // The contract name must match ClientManager's export; MEF throws when none or more
            // than one export matches.
            _manager = container.GetExportedValue<ClientManager>("ClientRouter");
            _manager.RegisterClientsToProcessorObject(_processor.Object);
        }

        /// <summary>
        /// Both plug-ins get the same host, as the first test asserts, so reading it from _wcf is
        /// enough.
        /// </summary>
        private IClientMangerPluginHost Host => _wcf.Object.PluginHost;

        /// <summary>
        /// Moq hands back the out value given at setup, so valid is what getLicenseParameters
        /// reports for that module.
        /// </summary>
        private static void License(Mock<IClientsToProcessor> processor, string module, bool valid, Dictionary<string, string> parameters) =>
            processor.Setup(p => p.getLicenseParameters(module, out valid)).Returns(parameters);

        [Fact]
        public void EventsReachEveryPluginAndThePluginsCallsReachTheProcessor()
        {
            // Assert.Same proves the WCF and API plug-ins share one host instance.
            Assert.Same(Host, _api.Object.PluginHost);
            var lists = new[] { new[] { Guid.NewGuid() } };
            // One seat list with one Guid; each plug-in must receive the same lists reference.
            _manager.MicEvent(lists, new[] { new[] { 1 } });
            _wcf.Verify(p => p.MicEvent(lists, It.IsAny<int[][]>()));
            _api.Verify(p => p.MicEvent(lists, It.IsAny<int[][]>()));

            _processor.Setup(p => p.MoveAgendaItemDown(7)).Returns(true);
            // The host forwards the call to the processor and returns its answer, true here.
            Assert.True(Host.MoveAgendaItemDown(7));
        }

        [Fact]
        public void TheApiPluginsStartOnlyWithTheApiSetting()
        {
            _manager.Initialize("Server");
            _wcf.Verify(p => p.Initialize("Server"));
            // Initialize starts only the WCF plug-in; the API plug-in must not be touched.
            _api.Verify(p => p.Initialize(It.IsAny<string>()), Times.Never);

            // With APIActive false, ApiClientInitialize leaves the API plug-in alone. Once the
            // setting is true it initializes that plug-in with the same name, while the WCF
            // plug-in stays at exactly one Initialize call.
            SettingsHelper.GetInstance(SettingsHelper.CONFIGSERVER).ChangeSetting("APIActive", false);
            _manager.ApiClientInitialize("Server");
            _api.Verify(p => p.Initialize(It.IsAny<string>()), Times.Never);
            SettingsHelper.GetInstance(SettingsHelper.CONFIGSERVER).ChangeSetting("APIActive", true);
            _manager.ApiClientInitialize("Server");
            _api.Verify(p => p.Initialize("Server"));
            _wcf.Verify(p => p.Initialize(It.IsAny<string>()), Times.Once);
        }

        [Fact]
        public void ReplyIsASettingMessagesNeedTheirLicenceAndTheirSettingAndOtherModelsTheLicenceAlone()
        {
            var settings = SettingsHelper.GetInstance(SettingsHelper.CONFIGSERVER);
            // Reply depends on ReplyEnabled alone: true passes, and the string "no" fails.
            settings.ChangeSetting("ReplyEnabled", true);
            Assert.True(Host.CommonLicenseModelState("Reply"));
            settings.ChangeSetting("ReplyEnabled", "no");
            Assert.False(Host.CommonLicenseModelState("Reply"));

            // One licence named "Messages_Services" covers both models; Messages also needs
            // IsMessageEnabled, while Services needs only the licence.
            License(_processor, "Messages_Services", true, new Dictionary<string, string>());
            settings.ChangeSetting("IsMessageEnabled", "False");
            Assert.False(Host.CommonLicenseModelState("Messages"));
            Assert.True(Host.CommonLicenseModelState("Services"));
            settings.ChangeSetting("IsMessageEnabled", "True");
            Assert.True(Host.CommonLicenseModelState("Messages"));

            // An invalid licence flag with null parameters gives false.
            License(_processor, "Voting", false, null);
            Assert.False(Host.CommonLicenseModelState("Voting"));
        }
    }
}
