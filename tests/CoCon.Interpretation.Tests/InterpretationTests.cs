/*
 * Tests the interpretation module hosted in a TestRoomService, over its REST routes on port 19009
 * and through IInterpretationService. Before each test, the first class pushes one configuration
 * to the central unit: id 1, named Default. Values pushed on the unit become what it reports to
 * the module, and GetValue reads back what the module sent. The tests cover creating, listing,
 * deleting and activating configurations, languages and the floor name, messages to booth seats,
 * desk states, and unit events republished for room 1. The second class leaves the unit unprimed
 * in order to check the empty configuration list.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using CoCon.Interpretation.Events;
using CoCon.Interpretation.Models;
using CoCon.Tests;
using static CoCon.Tests.TestRoomService;
using Newtonsoft.Json.Linq;
using Xunit;

namespace CoCon.Interpretation.Tests
{
    /// <summary>
    /// The interpretation module in the room service, against the central unit's stand-in, which
    /// holds one configuration.
    /// </summary>
    public class InterpretationTests : IDisposable
    {
        private readonly TestRoomService _room = new TestRoomService(new InterpretationModule());
        private readonly HttpClient _http = new HttpClient { BaseAddress = new Uri("http://127.0.0.1:19009/api/v2/") };

        public InterpretationTests()
        {
            // Because of this single entry, a newly created configuration gets id 2 and ends up at
            // index 1 of the unit's list.
            _room.Unit.Push("interpretation", "configs", JArray.Parse(@"[ { id: 1, name: 'Default', inter_booth_mode: 'mixed',
                in_booth_mode: 'mixed', channels: [], unit_config: [] } ]"));
        }

        public void Dispose()
        {
            _http.Dispose();
            _room.Dispose();
        }

        [Fact]
        public async Task Configuration_CreatedReadAndDeletedOverRest()
        {
            // Channels are posted out of order: fr with order 2 and booth 1, then en with order 1
            // and no booths, both routed to booths.
            var data = JObject.Parse(@"{ name: 'Plenary', interBoothInterpretationMode: 'lock_A_Override_B',
                intraBoothConfiguration: { interpretationMode: 'override', isMultipleChannelActivationAllowed: false },
                channels: [ { order: 2, language: 'fr', routingMode: 'booths', booths: [ 1 ], autoFloor: false, isRecorded: false },
                            { order: 1, language: 'en', routingMode: 'booths', booths: [], autoFloor: false, isRecorded: true } ],
                deskConfigurations: [ { booth: 1, desk: 1, allowedOutputChannels: null, relayChannelPresets: [ 1 ], outputChannelPresets: [ 2 ] } ] }");

            var created = JObject.Parse(await (await _http.PostAsync("interpretationconfigurations/1", Json(data))).Content.ReadAsStringAsync());
            var stored = _room.Unit.GetValue("interpretation", "configs")[1];

            // The REST answer lists channels by order, en before fr, and en keeps routingMode
            // "booths" even though it has no booths.
            Assert.Equal("2", (string)created["id"]);
            Assert.Equal("lock_A_Override_B", (string)created["interBoothInterpretationMode"]);
            Assert.Equal(new[] { "en", "fr" }, created["channels"].Select(c => (string)c["language"]));
            Assert.Equal("booths", (string)created["channels"][0]["routingMode"]);
            // The unit's copy keeps the posted order. fr, with booth 1, is stored as "booth" and
            // en, with an empty booth list, as "empty". The inter-booth mode is stored in lower
            // case.
            Assert.Equal(new[] { "booth", "empty" }, stored["channels"].Select(c => (string)c["routing"]));
            Assert.Equal("lock_a_override_b", (string)stored["inter_booth_mode"]);

            (await _http.DeleteAsync("interpretationconfigurations/1/2")).EnsureSuccessStatusCode();
            var left = JArray.Parse(await _http.GetStringAsync("interpretationconfigurations/1"));
            // Deleting configuration 2 leaves only the Default configuration pushed in the
            // constructor.
            Assert.Equal("1", (string)Assert.Single(left)["id"]);
        }

        [Fact]
        public async Task ActiveConfiguration_ActivatedAndReadOverRest()
        {
            (await _http.PostAsync("interpretationconfigurations/1/1/activate", null)).EnsureSuccessStatusCode();

            // The active configuration id is answered as a JSON string, hence the quotes.
            Assert.Equal("\"1\"", await _http.GetStringAsync("interpretation/1/activeconfiguration"));
        }

        [Fact]
        public async Task LanguagesAndFloorName_SavedAndReadOverRest()
        {
            (await _http.PutAsync("interpretation/1/languages", Json(JArray.Parse("[ { name: 'English', iso: 'en' } ]")))).EnsureSuccessStatusCode();
            (await _http.PutAsync("interpretation/1/floor/name?name=Floor", null)).EnsureSuccessStatusCode();

            // The language list and the floor name, which was given as a query parameter, read
            // back as stored. The name also comes back as a quoted JSON string.
            Assert.Equal("en", (string)Assert.Single(JArray.Parse(await _http.GetStringAsync("interpretation/1/languages")))["iso"]);
            Assert.Equal("\"Floor\"", await _http.GetStringAsync("interpretation/1/floor/name"));
        }

        [Fact]
        public async Task Message_IsSentToTheSeatsOfTheChosenBooths()
        {
            // Booth 1 holds seats 11 and 12 and booth 2 holds seat 21, so a message for booth 1
            // must reach seats 11 and 12 only.
            _room.Unit.Push("interpretation", "booths", JArray.Parse(@"[ { booth_id: 1, desks: [ { desk_id: 1, seat_id: 11 }, { desk_id: 2, seat_id: 12 } ] },
                { booth_id: 2, desks: [ { desk_id: 1, seat_id: 21 } ] } ]"));

            (await _http.PostAsync("interpretation/1/messages", Json(JObject.Parse("{ message: 'Slower', beep: true, booths: [ 1 ] }")))).EnsureSuccessStatusCode();

            // The message reaches the unit asynchronously, so the test waits until send_message
            // has values before reading it.
            Assert.True(WaitFor(() => _room.Unit.GetValue("messaging", "send_message").HasValues));
            var sent = _room.Unit.GetValue("messaging", "send_message");
            Assert.Equal("Slower", (string)sent["text"]);
            Assert.Equal(new[] { 11, 12 }, sent["seats"].Select(s => (int)s));
        }

        [Fact]
        public async Task DeskStates_ReadThroughTheService()
        {
            // The unit's snake_case state maps onto the service model: desk.desk to Desk,
            // active_out to ActiveOutput, out_presets to CurrentOutputChannelPresets, and "mute"
            // to DeskMicrophoneState.Mute.
            _room.Unit.Push("interpretation", "states", JArray.Parse(@"[ { desk: { booth: 1, desk: 2 }, active_out: 3, out_presets: [ 3, 4 ],
                active_relay: 1, relay_presets: [ 1 ], mic: 'mute' } ]"));

            var desk = Assert.Single(await _room.Resolve<IInterpretationService>().GetDeskStates());

            Assert.Equal(2, desk.Desk);
            Assert.Equal(3, desk.ActiveOutput);
            Assert.Equal(new[] { 3, 4 }, desk.CurrentOutputChannelPresets);
            Assert.Equal(DeskMicrophoneState.Mute, desk.MicrophoneState);
        }

        [Fact]
        public async Task DeskAndInteractioEventsFromTheUnit_ArePublished()
        {
            // Both listeners are set up before the pushes so that neither event can be missed.
            var microphone = _room.Published<DeskMicrophoneStateChanged>();
            var interactio = _room.Published<InteractioConnectionStatusChanged>();

            _room.Unit.Push("interpretation", "mic_state", JObject.Parse("{ desk: { booth: 2, desk: 1 }, state: 'on' }"));
            _room.Unit.Push("interactio", "connection_status", JObject.Parse("{ status: true }"));

            var changed = await Within(microphone);
            // RoomId is the room the module serves, 1, while Booth comes from the pushed desk.
            Assert.Equal("1", changed.RoomId);
            Assert.Equal(2, changed.Booth);
            Assert.Equal(DeskMicrophoneState.On, changed.NewMicrophoneState);
            Assert.True((await Within(interactio)).Status);
        }
    }
}

namespace CoCon.Interpretation.Tests
{
    /// <summary>
    /// The interpretation module against a fresh stand-in: the unit as it starts.
    /// </summary>
    public class FreshUnitInterpretationTests : IDisposable
    {
        private readonly TestRoomService _room = new TestRoomService(new InterpretationModule());
        private readonly HttpClient _http = new HttpClient { BaseAddress = new Uri("http://127.0.0.1:19009/api/v2/") };

        public void Dispose()
        {
            _http.Dispose();
            _room.Dispose();
        }

        [Fact]
        public async Task Configurations_ListedEmpty_ThenTheFirstCreatedOne()
        {
            // With nothing pushed, the list is an empty array rather than an error.
            Assert.Empty(JArray.Parse(await _http.GetStringAsync("interpretationconfigurations/1")));

            // Only the name, the intra-booth settings and empty channel and desk lists are posted.
            // The new configuration must then be the single listed entry, under that name.
            var data = JObject.Parse(@"{ name: 'Plenary', intraBoothConfiguration: { interpretationMode: 'override', isMultipleChannelActivationAllowed: false },
                channels: [], deskConfigurations: [] }");
            (await _http.PostAsync("interpretationconfigurations/1", Json(data))).EnsureSuccessStatusCode();

            Assert.Equal("Plenary", (string)Assert.Single(JArray.Parse(await _http.GetStringAsync("interpretationconfigurations/1")))["name"]);
        }
    }
}
