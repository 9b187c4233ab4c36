/*
 * Drives the audio routing module through its REST API on a local port, and once through its
 * resolved service, then checks what reached the room's Unit and what the room publishes. xUnit
 * builds a new instance for each test, so each test starts from a fresh room whose unit holds only
 * the seeded configuration. Dispose closes the HTTP client and then the room.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using CoCon.AudioRouting.Events;
using CoCon.AudioRouting.Models;
using CoCon.Tests;
using static CoCon.Tests.TestRoomService;
using Newtonsoft.Json.Linq;
using Xunit;

namespace CoCon.AudioRouting.Tests
{
    /// <summary>
    /// The audio routing module in the room service, against the central unit's stand-in, which
    /// holds one predefined configuration.
    /// </summary>
    public class AudioRoutingTests : IDisposable
    {
        /// <summary>
        /// The room has only the audio routing module; Unit takes values the test pushes and keeps
        /// values the module sends, readable by section and key.
        /// </summary>
        private readonly TestRoomService _room = new TestRoomService(new AudioRoutingModule());
        /// <summary>
        /// The base address ends with a slash, so relative paths such as
        /// "audioroutingconfigurations/1" are appended after api/v2/ instead of replacing its last
        /// segment.
        /// </summary>
        private readonly HttpClient _http = new HttpClient { BaseAddress = new Uri("http://127.0.0.1:19029/api/v2/") };

        public AudioRoutingTests()
        {
            // The seeded configuration has id 1 and is predefined, which is why a created
            // configuration gets id "2" and deleting it leaves exactly id "1".
            _room.Unit.Push("audio_routing", "configs", new JArray(new JObject
            {
                ["id"] = 1, ["name"] = "Default", ["predefined"] = true,
                ["inp_grps"] = new JArray(), ["channels"] = new JArray(), ["out_grps"] = new JArray()
            }));
        }

        public void Dispose()
        {
            _http.Dispose();
            _room.Dispose();
        }

        [Fact]
        public async Task Configuration_CreatedReadAndDeletedOverRest()
        {
            // The body uses REST names (camelCase, "auxBalanced", inputNumber); the asserts below
            // check how each one is stored on the unit under different names.
            var data = JObject.Parse(@"{ name: 'Hall', description: 'Main hall', outputGroups: [],
                inputGroups: [ { name: 'floor', type: 'floor', inputs: [ { nodeId: 3, inputType: 'auxBalanced', inputNumber: 2, gain: 5 } ] } ],
                channels: [ { name: 'lang1', outputGroups: [ 'out' ], inputNodes: [ { audioInputGroupName: 'floor', state: 'backup', mixValue: 4 } ] } ] }");

            var created = JObject.Parse(await (await _http.PostAsync("audioroutingconfigurations/1", Json(data))).Content.ReadAsStringAsync());
            // Index 1 is the second configuration, the one just created, after the seeded one at
            // index 0.
            var stored = _room.Unit.GetValue("audio_routing", "configs")[1];

            Assert.Equal("2", (string)created["id"]);
            Assert.Equal("Main hall", (string)created["description"]);
            Assert.Equal(2, (int)created["inputGroups"][0]["inputs"][0]["inputNumber"]);
            Assert.Equal("backup", (string)created["channels"][0]["inputNodes"][0]["state"]);
            // The REST inputNumber 2 is stored as offset 1, the input type "auxBalanced" as
            // "aux_bal", and the channel named lang1 is stored with is_lang true.
            Assert.Equal(1, (int)stored["inp_grps"][0]["inputs"][0]["offset"]);
            Assert.Equal("aux_bal", (string)stored["inp_grps"][0]["inputs"][0]["type"]);
            Assert.True((bool)stored["channels"][0]["is_lang"]);

            (await _http.DeleteAsync("audioroutingconfigurations/1/2")).EnsureSuccessStatusCode();
            // After the delete, the list read back holds only the seeded configuration.
            var left = JArray.Parse(await _http.GetStringAsync("audioroutingconfigurations/1"));
            Assert.Equal("1", (string)Assert.Single(left)["id"]);
        }

        [Fact]
        public async Task ActiveConfiguration_ActivatedOverRest_ButAPredefinedOneIsNotOverwritten()
        {
            (await _http.PostAsync("audioroutingconfigurations/1/1/activate", null)).EnsureSuccessStatusCode();

            // The active configuration id comes back as a JSON string, so the raw body includes
            // the quotes.
            Assert.Equal("\"1\"", await _http.GetStringAsync("audiorouting/1/activeconfiguration"));
            // A bodiless PUT to the active configuration and a maxlanguagechannels PUT with max=65
            // are both expected to answer 500.
            Assert.Equal(HttpStatusCode.InternalServerError, (await _http.PutAsync("audiorouting/1/activeconfiguration", null)).StatusCode);
            Assert.Equal(HttpStatusCode.InternalServerError, (await _http.PutAsync("audiorouting/1/maxlanguagechannels?max=65", null)).StatusCode);
        }

        [Fact]
        public async Task NodeStateAndAuxLevel_SetOverRest()
        {
            // The group ("floor") and the channel ("lang2") come from the URL, not from this body.
            var node = new JObject { ["state"] = "off", ["mixValue"] = 3, ["isLocked"] = true };
            (await _http.PutAsync("audiorouting/1/nodes/floor/lang2", Json(node))).EnsureSuccessStatusCode();
            (await _http.PutAsync("audiorouting/1/aux/in/2/12", null)).EnsureSuccessStatusCode();

            // node_state holds the last message sent: the channel path segment becomes
            // system_channel and the group segment becomes node.grp.
            var sent = _room.Unit.GetValue("audio_routing", "node_state");
            Assert.Equal("lang2", (string)sent["system_channel"]);
            Assert.Equal("floor", (string)sent["node"]["grp"]);
            Assert.Equal("off", (string)sent["node"]["state"]);
            // Aux input 2 set to 12 over REST reaches the unit as an audio_entry_level message
            // with level 120.
            Assert.Equal(120, (int)_room.Unit.GetValue("audio_routing", "audio_entry_level")["level"]);
            Assert.Equal("12", await _http.GetStringAsync("audiorouting/1/aux/in/2"));
            // Aux output 2 was never set in this test and reads as 0.
            Assert.Equal("0", await _http.GetStringAsync("audiorouting/1/aux/out/2"));
        }

        [Fact]
        public async Task DisabledDynamics_SetAndReadThroughTheService()
        {
            // The service comes from the room's container, so these calls skip the REST layer.
            var service = _room.Resolve<IAudioRoutingService>();

            await service.SetDelegateSeatsWithDisabledDynamics(new DelegateSeatsWithDisabledDynamicsModel { Seats = new[] { 4, 7 } });
            // The set may not have reached the unit by the time the call returns, so the test
            // waits until the stored seat list has items before reading it back.
            Assert.True(WaitFor(() => _room.Unit.GetValue("audio_routing", "delegate_seats_with_disabled_dynamics").HasValues));

            Assert.Equal(new[] { 4, 7 }, (await service.GetDelegateSeatsWithDisabledDynamics()).Seats);
        }

        [Fact]
        public async Task EntryLevelFromTheUnit_IsPublishedAsAnOutputLevelOfTheRoom()
        {
            // The subscription is taken before the push so that an event raised while the push is
            // handled is still caught.
            var published = _room.Published<AudioOutputEntryLevelChanged>();

            // The entry "auxout2" yields AuxOutputNumber 2, level 125 yields 12, and the room id
            // is "1".
            _room.Unit.Push("audio_routing", "audio_entry_level", new { entry = "auxout2", level = 125 });

            var changed = await Within(published);
            Assert.Equal("1", changed.RoomId);
            Assert.Equal(2, changed.AuxOutputNumber);
            Assert.Equal(12, changed.Level);
        }
    }
}
