/*
 * Runs the room management module in a room service together with the modules it depends on. A WCF
 * legacy room answers the current meeting and the tab settings, and a mocked communication plug-in
 * answers the MAC address. The constructor deletes leftover test-*.db files so each test starts
 * empty, and Start is kept separate so a test can restart the service on the same files. Tests
 * feed seats and booths through host.Unit. They call the rooms routes under RoomGuid and check
 * what reached the unit, what was published, or what LegacyRoom stored.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.ServiceModel;
using System.Threading.Tasks;
using BelroVik.Nameplates;
using BelroVik.Nameplates.Models;
using CoCon.AudioRouting;
using CoCon.Framework.Database;
using CoCon.Interpretation;
using CoCon.Resources;
using CoCon.RoomManagement.Events;
using CoCon.RoomManagement.Models;
using CoCon.Tests;
using Newtonsoft.Json.Linq;
using SolnoRia;
using Xunit;
using static CoCon.Tests.TestRoomService;

namespace CoCon.RoomManagement.Tests
{
    /// <summary>
    /// Shares the legacy contract's name and namespace, so the room service's proxy reaches these
    /// three operations.
    /// </summary>
    [ServiceContract(Namespace = TestLegacyServer.Namespace, Name = "ICoCoSService")]
    public interface ILegacyRoom
    {
        [OperationContract] string GetCurrentMeetingId();
        [OperationContract] ObservableCollection<CoConTabConfiguration> GetTabConfigurations();
        [OperationContract] void SetTabConfiguration(CoConTabConfiguration config);
    }

    /// <summary>
    /// A single instance lets the test read the very Tabs that the service's calls changed.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class LegacyRoom : ILegacyRoom
    {
        /// <summary>
        /// Starts with one tab, Voting shown, which the tab test expects as the only entry read
        /// back.
        /// </summary>
        public ObservableCollection<CoConTabConfiguration> Tabs { get; } =
            new ObservableCollection<CoConTabConfiguration> { new CoConTabConfiguration(CoConScreen.Voting, true) };

        /// <summary>
        /// Always "7", the currentMeetingId that both room tests expect.
        /// </summary>
        public string GetCurrentMeetingId() => "7";
        public ObservableCollection<CoConTabConfiguration> GetTabConfigurations() => Tabs;
        /// <summary>
        /// Appends instead of replacing, so a change lands at index 1, after the Voting tab.
        /// </summary>
        public void SetTabConfiguration(CoConTabConfiguration config) => Tabs.Add(config);
    }

    /// <summary>
    /// The room management module in the room service: its REST routes through MediatR, its WCF service, its events,
    /// against the central unit's stand-in and the test's legacy server.
    /// </summary>
    public class RoomManagementTests : IDisposable
    {
        private readonly LegacyRoom _legacy = new LegacyRoom();
        private readonly TestLegacyServer _server;
        /// <summary>
        /// With this base, "" lists all rooms and RoomGuid addresses the one room.
        /// </summary>
        private readonly HttpClient _http = new HttpClient { BaseAddress = new Uri("http://127.0.0.1:19004/api/v2/rooms/") };
        /// <summary>
        /// Not readonly, because the restart test replaces it.
        /// </summary>
        private TestRoomService _room;

        public RoomManagementTests()
        {
            // Runs before anything opens the databases, so no state survives from an earlier test.
            Array.ForEach(Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "test-*.db"), File.Delete);
            _server = new TestLegacyServer(typeof(ILegacyRoom), _legacy);
            _room = Start();
        }

        private TestRoomService Start() => new TestRoomService(new DomainModule(), new ResourcesModule(), new NameplatesModule(), new InterpretationModule(),
            new AudioRoutingModule(), new RoomManagementModule(), _server.Module, new CentralUnitPluginModule());

        /// <summary>
        /// The central unit's plug-in that 031 loads into the room service, answering its MAC address.
        /// </summary>
        private class CentralUnitPluginModule : CoCon.Framework.ModuleBase
        {
            protected override void Load(Autofac.ContainerBuilder builder)
            {
                // The mock implements both plug-in interfaces. Only GetMACAddress is set up, and
                // its fixed text is what the details test expects back as macAddress.
                var plugin = new Moq.Mock<SolnoRia.SystemRouter.ICommPlugin>();
                plugin.As<SolnoRia.SystemRouter.ICommPluginConfigurationControl>().Setup(p => p.GetMACAddress()).Returns("00-1A-2B-3C-4D-5E");
                Autofac.RegistrationExtensions.RegisterInstance(builder, plugin.Object);
            }
        }

        public void Dispose()
        {
            _http.Dispose();
            _room.Dispose();
            _server.Dispose();
        }

        private async Task<string> Send(string method, string uri)
        {
            var response = await _http.SendAsync(new HttpRequestMessage(new HttpMethod(method), uri));
            var text = await response.Content.ReadAsStringAsync();
            // The body is the failure message, so a refused command shows the server's error.
            Assert.True(response.IsSuccessStatusCode, text);
            // Returns raw text, because some routes answer plain values such as "4".
            return text;
        }

        [Fact]
        public async Task Rooms_CountTheUnitsSeatsNodesAndBooths_WithTheCurrentMeeting()
        {
            // Seat 1 is a chairman with discussion and one unit. Seat 2 is a delegate with
            // intercom only and sits at the one booth's desk. Together they count as one seat and
            // one node.
            _room.Unit.Push("seat", "seats", JArray.Parse(@"[
                { seat_id: 1, props: { role: 'chairman' }, caps: [ { name: 'discussion', enabled: true } ], units: [ { unit_id: 11, serial: 'A' } ] },
                { seat_id: 2, props: { role: 'delegate' }, caps: [ { name: 'intercom', enabled: true } ], units: [] } ]"));
            _room.Unit.Push("interpretation", "booths", JArray.Parse("[ { booth_id: 1, desks: [ { desk_id: 1, seat_id: 2 } ] } ]"));

            var room = (JObject)Assert.Single(JArray.Parse(await Send("GET", "")));

            Assert.Equal(RoomGuid, (string)room["id"]);
            // The details test splits the same two seats the same way with no booths, so the
            // seat/node split does not come from the booth desk.
            Assert.Equal((1, 1, 1, "7"), ((int)room["numberOfSeats"], (int)room["numberOfNodes"], (int)room["numberOfBooths"], (string)room["currentMeetingId"]));
        }

        [Fact]
        public async Task RoomDetails_SplitTheSeatsFromTheNodes_WithTheCentralUnitsAddresses()
        {
            _room.Unit.Push("seat", "seats", JArray.Parse(@"[
                { seat_id: 1, props: { role: 'chairman' }, caps: [ { name: 'discussion', enabled: true } ], units: [] },
                { seat_id: 2, props: { role: 'delegate' }, caps: [ { name: 'intercom', enabled: true } ], units: [] } ]"));
            _room.Unit.Push("interpretation", "booths", JArray.Parse("[]"));

            var room = JObject.Parse(await Send("GET", RoomGuid));

            Assert.Equal(("00-1A-2B-3C-4D-5E", "7", 1, 1), ((string)room["macAddress"], (string)room["currentMeetingId"], ((JArray)room["seats"]).Count, ((JArray)room["nodes"]).Count));
            // Only the address part is fixed. A port follows the colon.
            Assert.StartsWith("127.0.0.1:", (string)room["ipAddress"]);
        }

        [Fact]
        public async Task SeatAndBoothCommands_ReachTheUnit_ForTheRoomsIdOnly()
        {
            await Send("PUT", RoomGuid + "/seats/3/priority/chairman");
            await Send("PUT", RoomGuid + "/seats/3/capability/discussion/false");
            await Send("PUT", RoomGuid + "/desksperbooth/4");
            await Send("PUT", RoomGuid + "/booths/2/desks/1/nodes/3");

            Assert.Equal("4", await Send("GET", RoomGuid + "/desksperbooth"));
            // The chairman priority sets the chairman flag as well as the role.
            Assert.True(JToken.DeepEquals(JObject.Parse("{ seat_id: 3, props: { chairman: true, role: 'chairman' } }"), _room.Unit.GetValue("seat", "seat_props")));
            // The capability and booth-move commands reach the unit later, so their values are
            // polled until they are no longer null.
            Assert.True(WaitFor(() => _room.Unit.GetValue("seat", "seat_cap").Type != JTokenType.Null));
            Assert.Equal(("discussion", false), ((string)_room.Unit.GetValue("seat", "seat_cap")["cap"]["name"], (bool)_room.Unit.GetValue("seat", "seat_cap")["cap"]["enabled"]));
            Assert.True(WaitFor(() => _room.Unit.GetValue("interpretation", "move_seat_to_booth").Type != JTokenType.Null));
            // A room id other than RoomGuid is refused with 500.
            Assert.Equal(HttpStatusCode.InternalServerError, (await _http.PutAsync("1/desksperbooth/5", null)).StatusCode);
        }

        [Fact]
        public async Task SeatRoleOfTheUnit_IsPublishedAsTheSeatsPriority()
        {
            var published = _room.Published<SeatPriorityChanged>();

            _room.Unit.Push("seat", "seat_props", JObject.Parse("{ seat_id: 4, props: { role: 'vip' } }"));

            var changed = await Within(published);
            // The unit's role 'vip' for seat 4 comes out as SeatPriority.Vip. The event's RoomId
            // is "1", not RoomGuid.
            Assert.Equal((4, SeatPriority.Vip, "1"), (changed.SeatId, changed.Priority, changed.RoomId));
        }

        [Fact]
        public async Task UnicosTabs_AreTheLegacyServersScreensUnderTheirNames()
        {
            var service = _room.Resolve<IRoomConfigurationService>();

            // The legacy Voting screen is read back as UnicosTab.Voting. The Agenda change is
            // stored as CoConScreen.Agenda and appended to Tabs.
            var tab = Assert.Single(await service.GetUnicosTabConfigurations());
            service.ChangeUnicosTabConfiguration(new UnicosTabConfiguration { Tab = UnicosTab.Agenda, Show = false });

            Assert.Equal((UnicosTab.Voting, true), (tab.Tab, tab.Show));
            Assert.Equal((CoConScreen.Agenda, false), (_legacy.Tabs[1].Screen, _legacy.Tabs[1].Show));
        }

        [Fact]
        public void Start_MakesOneDefaultRoomAndMeetingNameplate_KeptOverARestart()
        {
            // Disposes and starts the service again on the same database files. The single room
            // and meeting nameplate found afterwards show that a restart adds no duplicates.
            _room.Dispose();
            _room = Start();

            var nameplates = _room.Resolve<NameplatesController>();
            var room = Assert.Single(nameplates.GetNameplateLayouts(NameplateLayoutType.RoomNameplate));
            var meeting = Assert.Single(nameplates.GetNameplateLayouts(NameplateLayoutType.OnWordNameplate));
            // The room layout carries the default name and the default layout id from the
            // nameplate settings.
            Assert.Equal((RoomManagementModule.DefaultRoomNameplateName, BelroVik.Nameplates.Properties.Settings.Default.DefaultNameplateLayoutId.ToString()), (room.Name, room.Id));
            Assert.Equal("{firstName} {lastName}", meeting.FrontSide.ContentBlocks.Single().Text.Format);
        }
    }
}
