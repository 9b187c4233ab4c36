/*
 * Drives the signage module end to end through its HTTP API on a local port, backed by a licence
 * server that the constructor sets to grant the signage licence for one screen. The room service
 * is built lazily by the Room property. A test can therefore change the licence, or write the
 * LiteDB file, before the service starts and seeds its data. Tests either touch Room or discard
 * its value to start the service before sending requests. Dispose releases the HTTP client, then
 * the room, then the licence server. The checks cover seeding, layout and screen handling, session
 * limits and expiry, room language and state, licence gating and database upgrade steps.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using CoCon.Framework.Events.Application;
using CoCon.Meeting.Agenda;
using CoCon.Resources;
using CoCon.Signage.Events;
using CoCon.Signage.Models;
using CoCon.Tests;
using LiteDB;
using Newtonsoft.Json.Linq;
using Quartz;
using ServerShared;
using Xunit;
using static CoCon.Tests.TestRoomService;

namespace CoCon.Signage.Tests
{
    /// <summary>
    /// The signage module in the room service, its LiteDB file and the resources' file storage, behind the
    /// licence the legacy server (a ServiceHost in the test) grants.
    /// </summary>
    public class SignageTests : IDisposable
    {
        /// <summary>
        /// Tests change this server's modules, licence and sync option, and one test closes it
        /// early to see how the module reacts.
        /// </summary>
        private readonly LegacyLicenseServer _server = new LegacyLicenseServer();
        /// <summary>
        /// The base address ends with a slash, so relative paths such as "signage/components"
        /// resolve under api/v2/ instead of replacing its last segment.
        /// </summary>
        private readonly HttpClient _http = new HttpClient { BaseAddress = new Uri("http://127.0.0.1:19024/api/v2/") };
        /// <summary>
        /// Screens are registered in this room, and the room routes answer for it; the room id
        /// "other" is rejected with 500.
        /// </summary>
        private const string RoomId = "3f2504e0-4f89-11d3-9a0c-0305e82c3301";
        private TestRoomService _room;

        /// <summary>
        /// NumberAllowed "1" is what ScreenSessions_StayWithinTheLicencedNumber relies on: a second
        /// session is refused while the first is open.
        /// </summary>
        public SignageTests() => _server.License("SignageApplication", true, "NumberAllowed", "1");

        /// <summary>
        /// The service is created on first access only, so whatever the server or database holds at
        /// that moment is what the modules start with.
        /// </summary>
        private TestRoomService Room => _room ?? (_room = new TestRoomService(_server, new ResourcesModule(), new SignageModule()));

        public void Dispose()
        {
            _http.Dispose();
            // The null-conditional call covers a test that ends before Room was ever read.
            _room?.Dispose();
            _server.Close();
        }

        /// <summary>
        /// Posts the body through Json only when one is given, asserts a success status (with the
        /// status and body as the failure message), and returns the parsed answer.
        /// </summary>
        private async Task<JToken> Send(HttpMethod method, string uri, JToken body = null)
        {
            var response = await _http.SendAsync(new HttpRequestMessage(method, uri) { Content = body == null ? null : Json(body) });
            Assert.True(response.IsSuccessStatusCode, response.StatusCode + " " + await response.Content.ReadAsStringAsync());
            var text = await response.Content.ReadAsStringAsync();
            // An empty body gives null, as for PUT and DELETE. A body of JSON null parses to a
            // token of type Null, which the synchronizeDocument check depends on.
            return text.Length == 0 ? null : JToken.Parse(text);
        }

        [Fact]
        public async Task Components_AreSeededOnceWithTheirIconsStored()
        {
            // Reading Room starts the service, and the service seeds the components before the
            // first request.
            var _ = Room;
            var components = await Send(HttpMethod.Get, "signage/components");

            // Exactly 25 components are seeded.
            Assert.Equal(25, components.Count());
            var icon = (string)components.First(c => (string)c["name"] == "Clock")["iconResourceId"];
            // The Clock icon's resource id must be downloadable from the resources module's
            // storage.
            Assert.Equal(HttpStatusCode.OK, (await _http.GetAsync("resources/" + icon)).StatusCode);
            // A second read gives the same icon id, so the component seed did not run again with
            // new resources.
            Assert.Equal(icon, (string)(await Send(HttpMethod.Get, "signage/components")).First(c => (string)c["name"] == "Clock")["iconResourceId"]);
        }

        [Fact]
        public async Task Templates_AreSeededWithThePredefinedLayoutsImages()
        {
            var _ = Room;
            var templates = await Send(HttpMethod.Get, "signage/layouts");

            // 29 templates are seeded. Single in the next line also requires exactly one of them
            // to be predefined.
            Assert.Equal(29, templates.Count());
            var predefined = await Send(HttpMethod.Get, "signage/layouts/" + (string)templates.Single(t => (bool)t["isPredefined"])["id"]);
            // Walks the predefined layout to the page built from MeetingData5Landscape, then to
            // its only Image component and that component's imageResourceId property.
            var image = predefined["pages"].Single(p => (string)p["templateLayoutId"] == "MeetingData5Landscape")["components"]
                .Single(c => (string)c["componentName"] == "Image")["propertyValues"].Single(v => (string)v["propertyName"] == "imageResourceId");
            Assert.Equal(HttpStatusCode.OK, (await _http.GetAsync("resources/" + (string)image["value"])).StatusCode);
        }

        [Fact]
        public async Task CustomLayout_IsCreatedPatchedAndRemoved()
        {
            var _ = Room;
            // Json.NET accepts the single quotes and unquoted keys. The layout has one page, p1,
            // which is also its default page.
            var created = await Send(HttpMethod.Post, "signage/layouts", JObject.Parse("{ name: 'Hall', type: 'custom', targetScreenOrientation: 'portrait', pages: [ { id: 'p1' } ], defaultPageId: 'p1' }"));
            var id = (string)created["id"];

            // The JSON Patch document replaces only /name. The next asserts show that
            // defaultPageId survives the patch.
            await Send(new HttpMethod("PATCH"), "signage/layouts/" + id, JArray.Parse("[ { op: 'replace', path: '/name', value: 'Lobby' } ]"));
            var patched = await Send(HttpMethod.Get, "signage/layouts/" + id);
            Assert.Equal("Lobby", (string)patched["name"]);
            Assert.Equal("p1", (string)patched["defaultPageId"]);
            // Filtering by type=custom returns only this layout, so none of the seeded templates
            // counts as custom.
            Assert.Equal(id, (string)Assert.Single(await Send(HttpMethod.Get, "signage/layouts?type=custom"))["id"]);

            await Send(HttpMethod.Delete, "signage/layouts/" + id);
            Assert.Empty(await Send(HttpMethod.Get, "signage/layouts?type=custom"));
            // Deleting the same id a second time answers 500, not 404.
            Assert.Equal(HttpStatusCode.InternalServerError, (await _http.DeleteAsync("signage/layouts/" + id)).StatusCode);
        }

        [Fact]
        public async Task Screens_AreRegisteredRenamedGivenALayoutAndRemoved()
        {
            var _ = Room;
            var id = (string)(await Send(HttpMethod.Post, "signage/screens", new JObject { ["roomId"] = RoomId, ["name"] = "Entrance", ["orientation"] = "portrait" }))["id"];
            // This is taken before the PUT that should publish the event, and is awaited
            // afterwards through Within.
            var layoutChanged = Room.Published<SignageScreenLayoutChanged>();

            await Send(HttpMethod.Put, $"signage/screens/{id}/name/Foyer");
            // No test creates l7; the module still accepts it and publishes its id.
            await Send(HttpMethod.Put, $"signage/screens/{id}/layout/l7");
            Assert.Equal("l7", (await Within(layoutChanged)).LayoutId);
            var screen = Assert.Single(await Send(HttpMethod.Get, "signage/screens?room=" + RoomId));
            Assert.Equal("Foyer", (string)screen["name"]);
            Assert.Equal("portrait", (string)screen["orientation"]);
            // For this loopback client the ip route answers 127.0.0.1.
            Assert.Equal("127.0.0.1", (string)await Send(HttpMethod.Get, "signage/screens/ip"));

            await Send(HttpMethod.Delete, "signage/screens/" + id);
            Assert.Empty(await Send(HttpMethod.Get, "signage/screens?room=" + RoomId));
        }

        [Fact]
        public async Task ScreenSessions_StayWithinTheLicencedNumber()
        {
            var _ = Room;
            var first = await Send(HttpMethod.Post, "signage/screens", new JObject { ["roomId"] = RoomId, ["name"] = "Entrance" });
            var second = await Send(HttpMethod.Post, "signage/screens", new JObject { ["roomId"] = RoomId, ["name"] = "Stage" });
            // Registration in a room other than RoomId fails with 500.
            Assert.Equal(HttpStatusCode.InternalServerError, (await _http.PostAsync("signage/screens", Json(JObject.Parse("{ roomId: 'other', name: 'X' }")))).StatusCode);

            // The language comes back in the session; advancedTimerLiscence is false because the
            // constructor grants no such licence.
            var session = await Send(HttpMethod.Post, $"signage/screens/{first["id"]}/session?ip=10.0.0.7&language=fr-FR");
            Assert.Equal("fr-FR", (string)session["language"]);
            Assert.False((bool)session["advancedTimerLiscence"]);
            // The second screen's session is refused while the first one is open, because only one
            // is licensed.
            Assert.Equal(HttpStatusCode.InternalServerError, (await _http.PostAsync($"signage/screens/{second["id"]}/session?ip=10.0.0.8&language=de-DE", null)).StatusCode);

            await Send(HttpMethod.Put, $"signage/screens/{first["id"]}/session/{session["id"]}");
            // After the PUT on the session, the DELETE with endedByManager=true ends it. This
            // frees the only licensed slot, so the same request for the second screen now
            // succeeds.
            await Send(HttpMethod.Delete, $"signage/screens/{first["id"]}/session/{session["id"]}?endedByManager=true");
            Assert.Equal("de-DE", (string)(await Send(HttpMethod.Post, $"signage/screens/{second["id"]}/session?ip=10.0.0.8&language=de-DE"))["language"]);
        }

        [Fact]
        public async Task ExpireSessionsJob_EndsASessionWithoutKeepAlive()
        {
            // The LiteDB collection is read from the container so the stored session can be
            // backdated without waiting.
            var screens = Room.Resolve<ILiteCollection<SignageScreen>>();
            var screen = await Send(HttpMethod.Post, "signage/screens", new JObject { ["roomId"] = RoomId, ["name"] = "Entrance" });
            var session = await Send(HttpMethod.Post, $"signage/screens/{screen["id"]}/session?ip=10.0.0.7&language=en-GB");
            var stored = screens.FindById((string)screen["id"]);
            // With the last check 21 seconds back, the expiry job is expected to end the session.
            stored.Session.LastCheckTime = DateTime.Now.AddSeconds(-21);
            screens.Update(stored);

            var ended = Room.Published<SignageScreenSessionEnded>();
            // The Quartz job is fired now through its key (expire-sessions in group signage)
            // instead of waiting for its schedule.
            await Room.Resolve<IScheduler>().TriggerJob(new JobKey("expire-sessions", "signage"));

            Assert.Equal((string)session["id"], (await Within(ended)).SessionId);
            // The ended state is read back from the database, not from the event.
            Assert.Equal(ScreenSessionState.Ended, screens.FindById((string)screen["id"]).Session.State);
        }

        [Fact]
        public async Task Room_KeepsItsLanguageAndShowsTheSynchronizedDocument()
        {
            var _ = Room;
            // With no meeting the room state is noMeeting, and synchronizeDocument answers JSON
            // null.
            Assert.Equal("noMeeting", (string)await Send(HttpMethod.Get, "signage/" + RoomId + "/state"));
            Assert.Equal(JTokenType.Null, (await Send(HttpMethod.Get, "signage/" + RoomId + "/synchronizeDocument")).Type);

            await Send(HttpMethod.Put, "signage/" + RoomId + "/language/de-DE");
            Assert.Equal("de-DE", (string)await Send(HttpMethod.Get, "signage/" + RoomId + "/language"));
            // An unknown culture name and an unknown room id both answer 500.
            Assert.Equal(HttpStatusCode.InternalServerError, (await _http.PutAsync("signage/" + RoomId + "/language/xx-nowhere", null)).StatusCode);
            Assert.Equal(HttpStatusCode.InternalServerError, (await _http.GetAsync("signage/other/state")).StatusCode);

            // The server's sync option is set after startup and is read per request: the answer
            // then has status true and page 3.
            _server.SyncOption = new DocumentSyncOption { DocId = "agenda", Page = 3, Scale = "fit" };
            var synchronized = await Send(HttpMethod.Get, "signage/" + RoomId + "/synchronizeDocument");
            Assert.True((bool)synchronized["status"]);
            Assert.Equal(3, (int)synchronized["page"]);
        }

        [Fact]
        public async Task RoomState_FollowsTheMeetingsAgendaItem()
        {
            // Events are published straight into the container's publisher, standing for the
            // meeting module.
            var events = Room.Resolve<IApplicationEventPublisher>();
            var active = Room.Published<SignageStateChanged>();
            // An active agenda item moves the state to MeetingRunningActiveAgendaItem; a completed
            // one moves it back to MeetingRunning, which the state route answers as
            // "meetingRunning".
            await events.Publish(new MeetingAgendaItemStateChanged { MeetingId = "7", State = AgendaItemState.Active });
            Assert.Equal(SignageState.MeetingRunningActiveAgendaItem, (await Within(active)).NewState);

            var completed = Room.Published<SignageStateChanged>();
            await events.Publish(new MeetingAgendaItemStateChanged { MeetingId = "7", State = AgendaItemState.Completed });
            Assert.Equal(SignageState.MeetingRunning, (await Within(completed)).NewState);
            Assert.Equal("meetingRunning", (string)await Send(HttpMethod.Get, "signage/" + RoomId + "/state"));
        }

        [Fact]
        public async Task WithoutTheLicence_NoActionRuns()
        {
            // The licence is withdrawn before Room is first read, so the service starts
            // unlicensed.
            _server.Modules.Clear();
            _server.License("SignageApplication", false);
            var _ = Room;
            // Actions answer 405 while the licence is denied.
            Assert.Equal(HttpStatusCode.MethodNotAllowed, (await _http.GetAsync("signage/components")).StatusCode);

            _server.Close();
            // Once the licence server is closed, a request may answer either 406 or 500; both are
            // accepted.
            var status = (await _http.GetAsync("signage/layouts")).StatusCode;
            Assert.Contains(status, new[] { HttpStatusCode.NotAcceptable, HttpStatusCode.InternalServerError });
            // Without the licence no components and no layouts are seeded.
            Assert.Equal(0, Room.Resolve<ILiteCollection<SignageComponent>>().Count());
            Assert.Equal(0, Room.Resolve<ILiteCollection<SignageLayoutDetails>>().Count());
        }

        [Fact]
        public void UpgradeSteps_CompleteTheLayoutsOfAnExistingDatabase()
        {
            // The file is written and released before Room starts, and the service then opens this
            // same file, since it finds the layout "old".
            var file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "test-signage.db");
            using (var database = new LiteDatabase(new ConnectionString(file) { Connection = ConnectionType.Shared }))
                database.GetCollection<SignageLayoutDetails>("signagelayouts").Insert(new SignageLayoutDetails
                {
                    Id = "old", Type = SignageLayoutType.Custom,
                    Pages = new List<SignagePage> { new SignagePage { Components = new List<SignagePageComponent> { new SignagePageComponent { ComponentName = "SpeakerList",
                        PropertyValues = new List<SignagePropertyValue> { new SignagePropertyValue { PropertyName = "textStyle", SubValues = new List<SignagePropertyValue>() } } } } } }
                });

            // The stored SpeakerList component had only textStyle with empty sub-values. The
            // upgrade steps add three properties after it and three sub-values under it.
            var upgraded = Room.Resolve<ILiteCollection<SignageLayoutDetails>>().FindById("old").Pages[0].Components[0].PropertyValues;
            Assert.Equal(new[] { "textStyle", "showSpeechTimerColor", "showDelegateType", "speakerColumn" }, upgraded.Select(v => v.PropertyName));
            Assert.Equal(new[] { "showTitle", "title", "titleBackground" }, upgraded[0].SubValues.Select(v => v.PropertyName));
            // The upgrade also leaves a DefaultPdf entry in the LiteDB file storage.
            Assert.NotNull(Room.Resolve<ILiteStorage<string>>().FindById("DefaultPdf"));
        }
    }
}
