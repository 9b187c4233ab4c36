using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using BelroVik.Nameplates;
using CoCon.AudioRouting;
using CoCon.Delegates;
using CoCon.Discussion;
using CoCon.Framework.Database;
using CoCon.Meeting.Catering;
using CoCon.Resources;
using CoCon.Tests;
using Newtonsoft.Json.Linq;
using ServerShared;
using SolnoRia.ClientFramework.Service;
using Xunit;
using static CoCon.Tests.TestRoomService;

namespace CoCon.Meeting.Tests
{
    /// <summary>
    /// The meeting module in the room service, over REST and through its service, with meeting 7 in the test's legacy server.
    /// </summary>
    public class MeetingTests : IDisposable
    {
        private readonly LegacyMeetings _legacy = new LegacyMeetings();
        private readonly TestLegacyServer _server;
        private readonly TestRoomService _room;
        /// <summary>
        /// The trailing slash makes relative routes such as "meetings/7/start" resolve under
        /// api/v2/.
        /// </summary>
        private readonly HttpClient _http = new HttpClient { BaseAddress = new Uri("http://127.0.0.1:19016/api/v2/") };

        public MeetingTests()
        {
            // The server is built from the contract type and the single service instance. Its
            // Module goes into the room service next, so the module's legacy calls land on
            // _legacy.
            _server = new TestLegacyServer(typeof(ILegacyMeetings), _legacy);
            _room = new TestRoomService(new DomainModule(), new DiscussionModule(), new AudioRoutingModule(), new ResourcesModule(),
                new NameplatesModule(), new DelegatesModule(), new MeetingModule(), _server.Module);
        }

        public void Dispose()
        {
            // The room service is disposed before the legacy server it calls.
            _http.Dispose();
            _room.Dispose();
            _server.Dispose();
        }

        private async Task<JToken> Send(string method, string uri, JToken body = null)
        {
            // A null body sends the request with no content. Otherwise Json, from the statically
            // imported TestRoomService, builds the content.
            var response = await _http.SendAsync(new HttpRequestMessage(new HttpMethod(method), uri) { Content = body == null ? null : Json(body) });
            var text = await response.Content.ReadAsStringAsync();
            // The response body is the assertion message, so a failing request shows the server's
            // error text.
            Assert.True(response.IsSuccessStatusCode, text);
            // Routes that answer with an empty body give null instead of a parse error.
            return text == "" ? null : JToken.Parse(text);
        }

        private async Task<HttpStatusCode> Status(string method, string uri, JToken body = null) =>
            (await _http.SendAsync(new HttpRequestMessage(new HttpMethod(method), uri) { Content = body == null ? null : Json(body) })).StatusCode;

        [Fact]
        public async Task MeetingState_ChangedAsTheOperatorsToolAsks_OnlyAlongTheAllowedTransitions()
        {
            await Send("PUT", "meetings/7/state/Prepared");
            await Send("PUT", "meetings/7/start");
            Assert.Equal(HttpStatusCode.InternalServerError, await Status("PUT", "meetings/7/state/Prepared"));
            await Send("PUT", "meetings/7/pause");

            Assert.Equal("Prepared Running Paused", string.Join(" ", _legacy.StateChanges));
            Assert.Equal("paused", (string)(await Send("GET", "meetings/7"))["state"]["state"]);
        }

        [Fact]
        public async Task EndingAPreparedMeeting_StartsItFirst()
        {
            // Setting State directly leaves StateChanges empty, so the two entries checked below
            // both come from the end request.
            _legacy.Meeting.State = "Prepared";

            await Send("PUT", "meetings/7/end");

            Assert.Equal("Running Ended", string.Join(" ", _legacy.StateChanges));
        }

        [Fact]
        public async Task CateringOrder_OneOpenOrderPerSeatedDelegate_ConfirmedAndKept()
        {
            var lines = new JArray(new JObject { ["cateringItemId"] = "1", ["amount"] = 2 });
            // The wait for the event is set up before the request, so an event raised while the
            // POST runs can still be awaited.
            var requested = _room.Published<CateringRequested>();
            await Send("POST", "catering/7/orders/5", lines);
            Assert.Equal("5", (await Within(requested)).DelegateId);
            Assert.Equal(HttpStatusCode.InternalServerError, await Status("POST", "catering/7/orders/5", lines));
            Assert.Equal(HttpStatusCode.InternalServerError, await Status("POST", "catering/7/orders/6", lines));

            var confirmed = _room.Published<CateringConfirmed>();
            await Send("PUT", "catering/7/orders/5/confirm");
            await Within(confirmed);

            var order = Assert.Single(await Send("GET", "catering/7/orders"));
            Assert.Equal(("confirmed", 3, 2), ((string)order["state"], (int)order["seatNumber"], (int)order["orderLines"][0]["amount"]));
            // Once confirmed, the order can no longer be deleted.
            Assert.Equal(HttpStatusCode.InternalServerError, await Status("DELETE", "catering/7/orders/5"));
        }

        [Fact]
        public async Task CateringItem_AddedWhenTheServerStoresIt()
        {
            var coffee = await Send("POST", "catering/items", new JObject { ["name"] = "Coffee" });
            Assert.Equal(HttpStatusCode.InternalServerError, await Status("POST", "catering/items", new JObject { ["name"] = "" }));

            Assert.Equal("1", (string)coffee["id"]);
            Assert.Equal("Coffee", (string)Assert.Single(await Send("GET", "catering/items"))["name"]);
        }

        [Fact]
        public async Task SpeechTimers_OfASeatAndOfAGroup_EachHaveTheirRoute()
        {
            _legacy.SeatTimers[3] = new CoConTimer { IsEnable = true, IsPaused = true, SpeechTimeUsed = TimeSpan.FromSeconds(90) };
            _legacy.GroupTimers.Add(new AgendaGroupSpeechTimer { MeetingGroupId = 12, SpeechTime = TimeSpan.FromMinutes(5) });

            var seat = await Send("GET", "timers/7/speech/seat?targetId=3");
            var group = await Send("GET", "timers/7/speech/12");

            // The seat timer is paused with 90 s used, so it reports 90 elapsed and not running.
            // The group timer's 5 minutes come out as 300 seconds.
            Assert.Equal((90, false), ((int)seat["elapsedTimeInSeconds"], (bool)seat["isRunning"]));
            Assert.Equal(300, (int)group["speechTime"]);
            // Without targetId the seat route answers 404.
            Assert.Equal(HttpStatusCode.NotFound, await Status("GET", "timers/7/speech/seat"));
        }

        [Fact]
        public async Task SpeechTimer_PausedByTarget_WhichAllButTheMeetingsNeed()
        {
            // The delegate pause becomes (Individual, "5", true). The meeting resume needs no
            // target and uses the meeting id: (Meeting, "7", false). A seat pause without a target
            // is refused.
            await Send("PUT", "timers/7/delegate/pause?targetId=5");
            await Send("PUT", "timers/7/meeting/resume");
            Assert.Equal(HttpStatusCode.InternalServerError, await Status("PUT", "timers/7/seat/pause"));

            // The pause calls are one-way, so the test waits until both have arrived.
            Assert.True(WaitFor(() => _legacy.Pauses.Count == 2));
            Assert.Equal(new[] { (SpeechTimeType.Individual, "5", true), (SpeechTimeType.Meeting, "7", false) }, _legacy.Pauses);
        }

        [Fact]
        public async Task DiscussionAgendaItem_ChangedByItsMeetingAndItemId()
        {
            // The id "7_3" joins meeting 7 and agenda item 3.
            var item = await Send("PUT", "agendaitems/discussion/7_3", new JObject { ["title"] = "Budget 2025", ["description"] = "Draft" });

            Assert.Equal(("7_3", "Budget 2025", "Draft"), ((string)item["id"], (string)item["title"], (string)item["description"]));
            Assert.Equal("Draft", _legacy.Items[3].Description);
        }

        [Fact]
        public async Task SeatSensitivity_IsNotChangedOutsideARunningMeeting()
        {
            // In state Paused, the sensitivity change is rejected with ApplicationException.
            _legacy.Meeting.State = "Paused";

            await Assert.ThrowsAsync<ApplicationException>(() => _room.Resolve<IMeetingManagementService>().ChangeSeatSensitivity("7", 3, 2));
        }
    }
}
