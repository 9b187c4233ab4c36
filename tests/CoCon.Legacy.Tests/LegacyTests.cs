using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.ServiceModel;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using BelroVik.Nameplates;
using BelroVik.Synoptic;
using CoCon.AudioRouting;
using CoCon.Delegates;
using CoCon.Discussion;
using CoCon.Framework;
using CoCon.Framework.Database;
using CoCon.Interpretation;
using CoCon.Legacy.RoomInitialization;
using CoCon.Meeting;
using CoCon.Meeting.Events;
using CoCon.Meeting.Models;
using CoCon.Meeting.Timing;
using CoCon.Resources;
using CoCon.RoomManagement;
using CoCon.RoomManagement.Events;
using CoCon.RoomManagement.Models;
using CoCon.Tests;
using CoCon.Video;
using ErsCentralUnit;
using Moq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SolnoRia;
using SolnoRia.SystemRouter;
using Xunit;
using static CoCon.Tests.TestRoomService;
using Service = SolnoRia.ClientFramework.Service;

namespace CoCon.Legacy.Tests
{
    /// <summary>
    /// The legacy module in the room service, whose settings (the legacy server's CoCoSServerConfig.xml, see the
    /// runsettings) name the central unit: the ERS stand-in here. The central-unit plug-in cannot load under Mono
    /// (its debug window needs WPF): a mock takes its place.
    /// </summary>
    public class LegacyTests : IDisposable
    {
        /// <summary>
        /// Built with 0 and read back through Port once started, so the settings name whatever port
        /// it actually listens on.
        /// </summary>
        private readonly ErsServer _unit = new ErsServer(0);
        private readonly Mock<ICommPlugin> _plugin = new Mock<ICommPlugin>();
        /// <summary>
        /// Hosts the LegacyServer object under the ILegacyServer contract; its Module joins the
        /// room service's modules below.
        /// </summary>
        private readonly TestLegacyServer _server = new TestLegacyServer(typeof(ILegacyServer), new LegacyServer());
        private readonly TestRoomService _room;

        public LegacyTests()
        {
            _unit.Start();
            var settings = SettingsHelper.GetInstance(SettingsHelper.CONFIGSERVER);
            // A settings file left by another run may name a program that is gone: the legacy module loads its FileLocation.
            File.Delete(settings.ConfigFile);
            // Set before the room service is built, so the modules it creates see the unit's
            // actual port and room 1.
            settings.ChangeSetting("UniCos_IP", $"127.0.0.1:{_unit.Port}/?");
            settings.ChangeSetting("RoomId(DB)", 1);
            // SetupProperty makes the mock keep whatever PluginHoster is assigned to it, so tests
            // can later reach that hoster through the mock instead of reading null.
            _plugin.SetupProperty(p => p.PluginHoster);
            _room = new TestRoomService(new LegacyModule(), _server.Module, new DomainModule(), new ResourcesModule(), new NameplatesModule(),
                new InterpretationModule(), new AudioRoutingModule(), new DiscussionModule(), new DelegatesModule(),
                new RoomManagementModule(), new SynopticModule(), new MeetingModule(), new VideoModule(), new PluginModule(_plugin.Object), new LegacyApiModule());
        }

        public void Dispose()
        {
            // Disposed in the reverse order of creation: the room service goes first, while the
            // servers it talks to are still up.
            _room.Dispose();
            _server.Dispose();
            _unit.Stop();
        }

        [Fact]
        public async Task LegacyServerNotifications_ArePublishedAsApplicationEvents()
        {
            // The listener's queue begins with an extra null, so the first notification poll gets
            // a 408 and only the second poll returns this MeetingStatus.
            using (var api = new LegacyApi("{\"MeetingStatus\":{\"MeetingId\":7,\"State\":\"Running\"}}"))
            {
                // Requested before Subscribe starts the polling, so the event cannot arrive before
                // the test listens for it.
                var published = _room.Published<MeetingStateChanged>();
                var notifications = _room.Resolve<LegacyNotificationModule>();
                notifications.Subscribe();

                var changed = await Within(published);
                notifications.Unsubscribe();
                // The id is the number 7 in the notification JSON and is compared as the string
                // "7" on the event.
                Assert.Equal(("7", MeetingState.Running), (changed.MeetingId, changed.State));
                // The poll that timed out first (408) was repeated in the same session.
                Assert.Equal(1, api.Connects);
            }
        }

        [Fact]
        public async Task LegacyDelegateTimerUpdate_IsPublishedWithItsIncludeChairmenSetting()
        {
            using (new LegacyApi("{\"DelegateTimerUpdate\":{\"IncludeChairmen\":true}}"))
            {
                var published = _room.Published<DelegateTimerSettingUpdate>();
                var notifications = _room.Resolve<LegacyNotificationModule>();
                notifications.Subscribe();

                var update = await Within(published);
                notifications.Unsubscribe();
                // The true in the DelegateTimerUpdate notification must reach the published event
                // unchanged.
                Assert.True(update.IncludeChairmen);
            }
        }

        [Fact]
        public async Task Facade_AnswersItsOwnModels_AndRefusesClientsPastTheLimit()
        {
            using (var http = new HttpClient { BaseAddress = new Uri("http://127.0.0.1:8890/CoCon/") })
            {
                // Seeds the unit with one configuration, id 3, so the list below shows both the
                // pushed configuration and the added one.
                _unit.Push("video", "configs", new[] { new { id = 3, name = "Old" } });
                // The facade answers with a JSON string, so the body is the quoted "0" rather than
                // a bare 0.
                Assert.Equal("\"0\"", await http.GetStringAsync("Video/AddVideoConfiguration?Name=Hall&Description=main"));
                // The answers are JSON strings whose text is itself JSON, so the string is
                // deserialized first and then parsed as an object.
                var listed = JObject.Parse(JsonConvert.DeserializeObject<string>(await http.GetStringAsync("Video/GetVideoConfigurations")));
                // The added Hall configuration appears with Id 4, next to the pushed 3.
                Assert.Equal(new[] { "3 Old", "4 Hall" },
                    listed["GetVideoConfigurationsResponse"]["VideoConfigurations"].Select(c => c.Value<string>("Id") + " " + c.Value<string>("Name")));

                // APIClientsLimitation is 0 here: refused before either core is asked.
                var connect = await http.GetAsync("Connect");
                Assert.Equal((HttpStatusCode.Forbidden, "\"-1\""), (connect.StatusCode, await connect.Content.ReadAsStringAsync()));
            }
        }

        [Fact]
        public async Task Facade_AnswersAnOutputGroupsPartAddedOrRemovedUnderTheSameKey()
        {
            using (var http = new HttpClient { BaseAddress = new Uri("http://127.0.0.1:8890/CoCon/") })
            {
                // Selector 5 exists on the unit, and output group 2 starts empty in the current
                // configuration, so both adding part 5 and removing it again show in the answer.
                _unit.Push("video", "selectors", new[] { new { id = 5, type = "mmu" } });
                _unit.Push("video", "curr_config", new { id = 1, name = "Hall", description = "", inputGroups = new object[0], videoStreams = new object[0],
                    selectorGroups = new[] { new { id = 2, name = "Out", selectors = new int[0] } } });

                // Add, then remove, under the same ids: group 2's OutputParts must read [5] after
                // the first call and be empty after the second, each answer keyed by the method
                // name.
                foreach (var (method, parts) in new[] { ("AddVideoPartToOutputGroup", new[] { 5 }), ("RemoveVideoPartFromOutputGroup", new int[0]) })
                {
                    var answer = JObject.Parse(JsonConvert.DeserializeObject<string>(await http.GetStringAsync($"Video/{method}?VOutputGroupId=2&VOutputPartId=5")));
                    // Single also requires the configuration to hold exactly one output group, the
                    // group 2 seeded above.
                    Assert.Equal(parts, answer[method]["VideoConfiguration"]?["OutputGroups"].Single()["OutputParts"].Select(p => (int)p));
                }
            }
        }

        [Fact]
        public async Task Units_AsThePluginReportsThem()
        {
            // Each flag on the unit maps to one entry in the capability list checked below, and
            // OFFLINE maps to Offline.
            _plugin.Setup(p => p.GetUnits()).Returns(new List<UnitDetail>
            {
                new UnitDetail { SystemUnitId = 4, Status = UnitState.OFFLINE,
                    Properties = new UnitProperties { serialNumber = "S4", capabilities = UnitCapabilities.Discussion | UnitCapabilities.intercommCapability } }
            });
            var service = _room.Resolve<IRoomInitializationService>();

            var unit = service.GetUnits().Single();
            Assert.Equal((4, "S4", ConnectionStatus.Offline), (unit.Id, unit.Serial, unit.ConnectionStatus));
            Assert.Equal(new[] { UnitCapability.AllowDiscussion, UnitCapability.AllowIntercom }, unit.Capabilities);

            var published = _room.Published<UnitStateChanged>();
            // Pushed through the hoster that the room service assigned to the mock, the same way
            // the plug-in reports a unit change.
            _plugin.Object.PluginHoster.UnitUpdated(new UnitDetail { SystemUnitId = 4, Status = UnitState.ONLINE, Properties = new UnitProperties() });
            var changed = (await Within(published)).Unit;
            Assert.Equal((4, ConnectionStatus.Online), (changed.Id, changed.ConnectionStatus));
        }

        /// <summary>
        /// The legacy server, without meetings.
        /// </summary>
        [ServiceContract(Namespace = TestLegacyServer.Namespace, Name = "ICoCoSService")]
        public interface ILegacyServer
        {
            [OperationContract] ObservableCollection<Service.Meeting> GetMeetingPickList(int roomId, Service.MeetingFilter filter, DateTime fromDate, DateTime tillDate);
        }

        /// <summary>
        /// WCF hosts a single given service object only in Single instance mode, which is how
        /// TestLegacyServer receives its LegacyServer.
        /// </summary>
        [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
        public class LegacyServer : ILegacyServer
        {
            public ObservableCollection<Service.Meeting> GetMeetingPickList(int roomId, Service.MeetingFilter filter, DateTime fromDate, DateTime tillDate) =>
                new ObservableCollection<Service.Meeting>();
        }

        /// <summary>
        /// Registers the mock as the ICommPlugin the room service resolves in place of the real
        /// plug-in.
        /// </summary>
        private class PluginModule : ModuleBase
        {
            private readonly ICommPlugin _plugin;

            public PluginModule(ICommPlugin plugin) => _plugin = plugin;

            protected override void Load(ContainerBuilder builder) => builder.RegisterInstance(_plugin).As<ICommPlugin>();
        }

        /// <summary>
        /// The legacy server's HTTP API (049) on this machine, as the room service polls it: Connect, then
        /// Notification/id=..., which times out (408) once and then answers the given notifications in turn.
        /// </summary>
        private sealed class LegacyApi : IDisposable
        {
            /// <summary>
            /// Listens on 8891, apart from the facade's 8890 used by the other tests.
            /// </summary>
            private readonly HttpListener _listener = new HttpListener();
            private readonly Queue<string> _notifications;
            /// <summary>
            /// Incremented with Interlocked on the serving task and read by the test after the
            /// notification has arrived.
            /// </summary>
            public int Connects;

            public LegacyApi(params string[] notifications)
            {
                // The leading null makes the first notification poll time out; once the queue runs
                // dry, every later poll times out as well.
                _notifications = new Queue<string>(new string[] { null }.Concat(notifications));
                _listener.Prefixes.Add("http://localhost:8891/CoCon/");
                _listener.Start();
                Task.Run(Serve);
            }

            /// <summary>
            /// Handles one request at a time until Dispose closes the listener, which makes
            /// GetContextAsync throw and ends the loop.
            /// </summary>
            private async Task Serve()
            {
                while (true)
                {
                    HttpListenerContext context;
                    try
                    {
                        context = await _listener.GetContextAsync();
                    }
                    catch (Exception)
                    {
                        return;
                    }
                    string body = null;
                    // Any path ending in /Connect counts as a session start; every other path is
                    // treated as a notification poll.
                    if (context.Request.Url.AbsolutePath.EndsWith("/Connect"))
                    {
                        Interlocked.Increment(ref Connects);
                        // Serialized twice: the body is a JSON string whose text is the Connect
                        // object with a fresh id.
                        body = JsonConvert.SerializeObject(JsonConvert.SerializeObject(new { Connect = true, id = Guid.NewGuid() }));
                    }
                    else
                        lock (_notifications)
                            body = _notifications.Count > 0 ? _notifications.Dequeue() : null;
                    // A null body is the timeout case; waiting 100 ms before answering 408 slows a
                    // client that polls again right away.
                    if (body == null)
                    {
                        await Task.Delay(100);
                        context.Response.StatusCode = 408;
                    }
                    // A 408 answer gets an empty body; notifications are written as given, with no
                    // further encoding.
                    var bytes = Encoding.UTF8.GetBytes(body ?? "");
                    context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    context.Response.Close();
                }
            }

            public void Dispose() => _listener.Close();
        }
    }
}
