using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using ErsCentralUnit;
using SolnoRia;
using Xunit;

namespace BelroVik.RoomService.Tests
{
    /// <summary>
    /// The room service as its start makes it, with the settings it shares with the legacy server (CoCoSServerConfig.xml
    /// in these tests' own folder, see the runsettings) naming the central unit's ERS stand-in. No legacy server and no
    /// SQL Server are here: what needs them fails, as under Mono a WCF channel connects as it is made.
    /// </summary>
    public class RoomServiceTests
    {
        [Fact]
        public async Task RoomService_StartsItsModules_AndEachModulePartAnswers()
        {
            using (var unit = new ErsServer(0))
            using (var http = new HttpClient { BaseAddress = new Uri("http://127.0.0.1:19022/api/v2/") })
            {
                unit.Start();
                var settings = SettingsHelper.GetInstance(SettingsHelper.CONFIGSERVER);
                // A settings file left by another run may name a program that is gone: the legacy module loads its FileLocation.
                File.Delete(settings.ConfigFile);
                settings.ChangeSetting("UniCos_IP", $"127.0.0.1:{unit.Port}/?");
                var service = new RoomService();
                service.Start();
                try
                {
                    // Dropped: the WCF hosts (Mono), and what needs the legacy server to start (the HTTP facade, signage).
                    var started = service.Modules.Select(m => m.GetType().Name).ToList();
                    Assert.Equal(23, started.Count);
                    Assert.Empty(started.Intersect(new[] { "LegacyModule", "LegacyApiModule", "DiagnosticsModule", "SignageModule" }));

                    // The central unit's and the program's own data answer.
                    foreach (var route in new[] { "interpretationconfigurations/1", "discussion/1/seats/priorities", "audioroutingconfigurations/1",
                        "videoconfigurations/1/5", "Recording", "resources" })
                        Assert.Equal((route, HttpStatusCode.OK), (route, (await http.GetAsync(route)).StatusCode));
                    Assert.Equal(HttpStatusCode.NotFound, (await http.GetAsync("notification/events/meeting/meetingstatechanged")).StatusCode);
                    // The legacy server's (and the licence checks it decides) and SQL Server's fail.
                    foreach (var route in new[] { "authorities", "rooms", "meetings/state/Running", "signage/layouts", "delegates",
                        "license/modules", "voting/sessions/1", "synoptics/1", "nameplates/layouts" })
                        Assert.Equal((route, HttpStatusCode.InternalServerError), (route, (await http.GetAsync(route)).StatusCode));
                }
                finally
                {
                    service.Stop();
                }
            }
        }
    }
}
