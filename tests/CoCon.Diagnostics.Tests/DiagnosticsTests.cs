using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using BelroVik.Nameplates;
using BelroVik.Synoptic;
using CoCon.AudioRouting;
using CoCon.Diagnostics.Events;
using CoCon.Diagnostics.Models;
using CoCon.Framework;
using CoCon.Framework.Database;
using CoCon.Interpretation;
using CoCon.Legacy;
using CoCon.Resources;
using CoCon.RoomManagement;
using CoCon.Tests;
using ErsCentralUnit;
using Moq;
using SolnoRia;
using SolnoRia.SystemRouter;
using Xunit;
using static CoCon.Tests.TestRoomService;

namespace CoCon.Diagnostics.Tests
{
    /// <summary>
    /// The diagnostics services as the room service resolves them, with 031's legacy module reading its settings (the
    /// legacy server's CoCoSServerConfig.xml, see the runsettings) and hosting the central-unit plug-in, whose place a
    /// mock takes (the plug-in cannot load under Mono).
    /// </summary>
    public class DiagnosticsTests : IDisposable
    {
        private readonly ErsServer _unit = new ErsServer(0);
        private readonly Mock<ICommPlugin> _plugin = new Mock<ICommPlugin>();
        private readonly LegacyLicenseServer _server = new LegacyLicenseServer();
        private readonly TestRoomService _room;

        public DiagnosticsTests()
        {
            _unit.Start();
            var settings = SettingsHelper.GetInstance(SettingsHelper.CONFIGSERVER);
            // A settings file left by another run may name a program that is gone: the legacy module loads its FileLocation.
            File.Delete(settings.ConfigFile);
            settings.ChangeSetting("UniCos_IP", $"127.0.0.1:{_unit.Port}/?");
            settings.ChangeSetting("RoomId(DB)", 1);
            _plugin.SetupProperty(p => p.PluginHoster);
            _room = new TestRoomService(new LegacyModule(), new DomainModule(), new ResourcesModule(), new NameplatesModule(),
                new InterpretationModule(), new AudioRoutingModule(), new RoomManagementModule(), new SynopticModule(),
                _server, new PluginModule(_plugin.Object), new DiagnosticsModule());
        }

        public void Dispose()
        {
            _room.Dispose();
            _server.Close();
            _unit.Stop();
        }

        private void Report(UnitState state) =>
            _plugin.Object.PluginHoster.UnitUpdated(new UnitDetail { SystemUnitId = 4, Status = state, Properties = new UnitProperties() });

        [Fact]
        public async Task HealthIssues_FollowTheUnitsAndTheCentralUnit()
        {
            var status = _room.Resolve<IConnectionService>().GetSystemStatus();
            Assert.True(status.IsCentralUnitConnected);
            Assert.False(status.IsSystemReady);
            var health = _room.Resolve<ISystemHealthService>();

            Report(UnitState.OFFLINE);
            Report(UnitState.OFFLINE);
            var offline = Assert.IsType<UnitWentOffline>(Assert.Single(health.GetHealthIssues()));
            Assert.False(offline.IsResolved);
            Report(UnitState.ONLINE);
            Assert.True(offline.IsResolved);

            // The service was made at the diagnostics module's start, after the test's first connection: a loss counts
            // once it has seen a connection.
            var port = _unit.Port;
            _unit.Stop();
            using (var unit = new ErsServer(port))
            {
                var connected = _room.Published<CentralUnitConnectionChanged>();
                unit.Start();
                Assert.True((await Within(connected)).IsConnected);
                var occurred = _room.Published<HealthIssueOccurred>();
                unit.Stop();
                Assert.IsType<CentralUnitConnectionLost>((await Within(occurred)).HealthIssue);
                Assert.False(_room.Resolve<IConnectionService>().GetSystemStatus().IsCentralUnitConnected);
            }

            health.Clear(resolvedOnly: true);
            Assert.IsType<CentralUnitConnectionLost>(Assert.Single(health.GetHealthIssues()));
        }

        private class PluginModule : ModuleBase
        {
            private readonly ICommPlugin _plugin;

            public PluginModule(ICommPlugin plugin) => _plugin = plugin;

            protected override void Load(ContainerBuilder builder) => builder.RegisterInstance(_plugin).As<ICommPlugin>();
        }
    }
}
