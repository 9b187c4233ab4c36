/*
 * Drives the discussion module hosted in a TestRoomService through its REST routes on port 19018,
 * through IDiscussionService and through the education ERS module. Each test then checks the REST
 * answers and also what the module wrote to, or published from, the central unit that _room.Unit
 * exposes. Commands flow from the client or service into the module and on to the unit, where
 * GetValue reads back the last value for a module and name. Values pushed by the unit flow the
 * other way and come out as published room events. xUnit builds a new instance per test, so each
 * test gets its own room service and HTTP client, released in Dispose.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using CoCon.Discussion.Data;
using CoCon.Discussion.Events;
using CoCon.Discussion.Models;
using CoCon.Tests;
using static CoCon.Tests.TestRoomService;
using Newtonsoft.Json.Linq;
using Xunit;

namespace CoCon.Discussion.Tests
{
    /// <summary>
    /// The discussion module in the room service, against the central unit's stand-in.
    /// </summary>
    public class DiscussionTests : IDisposable
    {
        private readonly TestRoomService _room = new TestRoomService(new DiscussionModule());
        /// <summary>
        /// Every relative URI in the tests resolves under discussion room 1. The trailing slash is
        /// needed so that "settings" is appended to the path rather than replacing its last
        /// segment.
        /// </summary>
        private readonly HttpClient _http = new HttpClient { BaseAddress = new Uri("http://127.0.0.1:19018/api/v2/discussion/1/") };

        public void Dispose()
        {
            _http.Dispose();
            _room.Dispose();
        }

        /// <summary>
        /// Reads a value that the module sends to the unit asynchronously. It polls until the unit
        /// holds a non-null value for that module and name, fails the test if none arrives, and
        /// then reads the value again to return it.
        /// </summary>
        private JToken UnitValue(string module, string name)
        {
            Assert.True(WaitFor(() => _room.Unit.GetValue(module, name).Type != JTokenType.Null));
            return _room.Unit.GetValue(module, name);
        }

        [Fact]
        public async Task Settings_PutAndPatchedOverRest_AreTheUnitsSettingsReadBack()
        {
            var settings = new JObject { ["maximumNumberOfSpeakers"] = 4, ["microphoneMode"] = "request", ["ledInactive"] = "off", ["ledStateNextInLine"] = "off" };
            (await _http.PutAsync("settings", Json(settings))).EnsureSuccessStatusCode();
            // The PATCH body is a JSON Patch document. Replacing /maximumNumberOfSpeakers turns
            // the 4 just PUT into 6 and leaves the other three settings as they were, which the
            // reads below check.
            var patch = new JArray(new JObject { ["op"] = "replace", ["path"] = "/maximumNumberOfSpeakers", ["value"] = 6 });
            (await _http.SendAsync(new HttpRequestMessage(new HttpMethod("PATCH"), "settings") { Content = Json(patch) })).EnsureSuccessStatusCode();

            var read = JObject.Parse(await _http.GetStringAsync("settings"));

            Assert.Equal(6, (int)read["maximumNumberOfSpeakers"]);
            Assert.Equal("request", (string)read["microphoneMode"]);
            Assert.Equal("off", (string)read["ledInactive"]);
            Assert.Equal("off", (string)read["ledStateNextInLine"]);
            // The unit keeps the microphone mode nested under disc_settings.mic_mode_sett.micm, in
            // the same "request" text that the REST settings use.
            Assert.Equal("request", (string)_room.Unit.GetValue("discussion", "disc_settings")["mic_mode_sett"]["micm"]);
        }

        [Fact]
        public async Task SeatMicrophone_SetThroughTheServiceAndToggledOverRest()
        {
            // The seat starts off but requesting to speak. The PUT below toggles it on, so the
            // unit sees "requeston" and the REST view keeps isRequestingToSpeak true.
            await _room.Resolve<IDiscussionService>().ChangeSeatMicrophoneState(
                new SeatMicrophoneState { SeatNumber = 3, MicrophoneState = MicrophoneState.Off, IsRequestingToSpeak = true });

            (await _http.PutAsync("seats/3/microphone", null)).EnsureSuccessStatusCode();
            var seat = JObject.Parse(await _http.GetStringAsync("seats/3"));

            Assert.Equal("requeston", (string)_room.Unit.GetValue("discussion", "audio_input_state")["state"]);
            Assert.Equal("on", (string)seat["microphoneState"]);
            Assert.True((bool)seat["isRequestingToSpeak"]);
        }

        [Fact]
        public async Task SeatPriority_ChangedThroughTheService_IsPublishedAndReadBack()
        {
            var published = _room.Published<SeatPriorityTemporaryChanged>();
            var service = _room.Resolve<IDiscussionService>();

            // ChangeSeatPriority is not awaited. The published event is awaited instead, and only
            // then is the stored list read, which must hold just seat 4 as Vip.
            service.ChangeSeatPriority(new SeatPriorityState { SeatId = 4, Role = SeatRoleType.Vip });

            Assert.Equal(SeatRoleType.Vip, (await Within(published)).Role);
            var priority = Assert.Single(await service.GetSeatPriorities());
            Assert.Equal(4, priority.SeatId);
            Assert.Equal(SeatRoleType.Vip, priority.Role);
        }

        [Fact]
        public async Task MicrophoneStateFromTheUnit_IsPublishedForTheRoom()
        {
            var published = _room.Published<SeatMicrophoneStateChanged>();

            // The unit's "ReplyRequest" state maps to a microphone that is off with both the speak
            // and reply request flags set. The event carries room number 1, the room the module
            // serves.
            _room.Unit.Push("discussion", "audio_input_state", new { seat_id = 5, state = "ReplyRequest" });

            var changed = await Within(published);
            Assert.Equal("1", changed.RoomId);
            Assert.Equal(5, changed.MicrophoneState.SeatNumber);
            Assert.Equal(MicrophoneState.Off, changed.MicrophoneState.MicrophoneState);
            Assert.True(changed.MicrophoneState.IsRequestingToSpeak && changed.MicrophoneState.IsRequestingToReply);
        }

        [Fact]
        public async Task ChannelSelectorVolume_SetReadAndAppliedOverRest()
        {
            (await _http.PutAsync("channelselectors/volume/default/7", null)).EnsureSuccessStatusCode();
            // The GET answers with the bare number as text, so the 7 set by the PUT reads back as
            // "7".
            Assert.Equal("7", await _http.GetStringAsync("channelselectors/volume/default"));

            (await _http.PostAsync("channelselectors/volume/default/apply", null)).EnsureSuccessStatusCode();
            // Applying sends the unit an apply_def_cs_volume value of "def_cs_volume", which is
            // polled for through UnitValue.
            Assert.Equal("def_cs_volume", (string)UnitValue("discussion", "apply_def_cs_volume"));
        }

        [Fact]
        public async Task SpeakerCommandsOverRest_ReachTheUnit()
        {
            (await _http.PutAsync("speakers/next", null)).EnsureSuccessStatusCode();
            (await _http.DeleteAsync("speakers")).EnsureSuccessStatusCode();

            // The PUT on speakers/next is expected to reach the unit as next_mic, and the DELETE
            // on speakers as clear_all. Only their arrival is checked, not their content.
            Assert.NotNull(UnitValue("discussion", "next_mic"));
            Assert.NotNull(UnitValue("discussion", "clear_all"));
        }

        [Fact]
        public void EducationLed_IsSentToTheUnit()
        {
            // EducationErsModule is resolved and called directly rather than over REST. The LED
            // list goes to the unit under education/led, and the colour of its first entry is read
            // back.
            _room.Resolve<EducationErsModule>().SetLed(new LedInfo { Uid = 9, Leds = new List<Led> { new Led { Name = "mic", Color = "red", Blink = "fast" } } });

            Assert.Equal("red", (string)UnitValue("education", "led")["leds"][0]["color"]);
        }
    }
}
