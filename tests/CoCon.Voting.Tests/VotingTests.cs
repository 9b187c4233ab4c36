/*
 * Tests the voting module's REST routes against an in-memory legacy server. A WCF contract names
 * the legacy operations the module calls, LegacyVoting implements them over settable properties,
 * and TestLegacyServer hosts it. The hosted instance is the test's own object, so a test can
 * change Status, ActiveItem or Licensed between requests. Calls records which operations the
 * module ran, in order. xUnit creates a new test class per test, so every test starts from the
 * defaults below.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.ServiceModel;
using System.Text;
using System.Threading.Tasks;
using BelroVik.Nameplates;
using CoCon.AudioRouting;
using CoCon.Delegates;
using CoCon.Discussion;
using CoCon.Framework.Database;
using CoCon.Meeting;
using CoCon.Resources;
using CoCon.Tests;
using Newtonsoft.Json.Linq;
using SolnoRia.ClientFramework.Service;
using Xunit;

namespace CoCon.Voting.Tests
{
    /// <summary>
    /// The legacy server's licence and voting operations that the module calls, as the proxy names them.
    /// </summary>
    [ServiceContract(Namespace = TestLegacyServer.Namespace, Name = "ICoCoSService")]
    public interface ILegacyVoting
    {
        [OperationContract] bool CommonLicenseModelState(string modelName);
        [OperationContract] AgendaItem GetAgendaItemById(int id);
        [OperationContract] AgendaItem GetAgendaItem(int meetingId, int agendaItemId);
        [OperationContract] void UpdateAgendaItem(int itemId, AgendaItem item);
        [OperationContract] VotingStatus GetVotingStatus();
        [OperationContract] int GetActiveAgendaItem();
        [OperationContract] void StartVoting();
        [OperationContract] void ClearVotingResult();
    }

    /// <summary>
    /// Voting agenda item 4 of meeting 7, the voting status and the calls that change it.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class LegacyVoting : ILegacyVoting
    {
        /// <summary>
        /// Because of InstanceContextMode.Single, the one object handed to the host serves every
        /// call, so changes to these properties are seen by the module at once. When Licensed is
        /// false, no model is licensed; otherwise only "Voting" is.
        /// </summary>
        public bool Licensed { get; set; } = true;
        public VotingStatus Status { get; set; } = VotingStatus.VotingIdle;
        public int ActiveItem { get; set; } = 4;
        /// <summary>
        /// Each start or clear call appends its word followed by a space, so two clears read "clear
        /// clear ".
        /// </summary>
        public string Calls { get; private set; } = "";

        /// <summary>
        /// Item 4 has the quorum on, with value 12 and QuorumDeterminedBy 3. Its options are listed
        /// with choice 2 (No) first, yet the REST answer lists Yes first, matching ascending
        /// OptionChoice.
        /// </summary>
        public VotingAgendaItem Item { get; private set; } = new VotingAgendaItem
        {
            Id = 4, Title = "Budget", State = "active", VoteState = "New", VotingStartTime = new DateTime(2026, 5, 4, 10, 0, 0),
            IsQuorumEnable = true, QuorumValue = 12, QuorumDeterminedBy = 3,
            VotingOptions = new ObservableCollection<VotingOption>
            {
                new VotingOption { OptionChoice = 2, Name = "Red", Description = "No", LedColor = "Red" },
                new VotingOption { OptionChoice = 1, Name = "Green", Description = "Yes", LedColor = "Green" }
            }
        };

        public bool CommonLicenseModelState(string modelName) => Licensed && modelName == "Voting";
        /// <summary>
        /// Only id 4 is known; any other id gives null.
        /// </summary>
        public AgendaItem GetAgendaItemById(int id) => id == Item.Id ? Item : null;
        /// <summary>
        /// Only meeting 7 is known. The module's keys take the form "{meeting}_{item}", so "7_9"
        /// finds nothing and answers 404.
        /// </summary>
        public AgendaItem GetAgendaItem(int meetingId, int agendaItemId) => meetingId == 7 ? GetAgendaItemById(agendaItemId) : null;
        /// <summary>
        /// The cast requires the module to send back a VotingAgendaItem; the PUT test then reads
        /// IsQuorumEnable from the stored item.
        /// </summary>
        public void UpdateAgendaItem(int itemId, AgendaItem item) => Item = (VotingAgendaItem)item;
        public VotingStatus GetVotingStatus() => Status;
        public int GetActiveAgendaItem() => ActiveItem;
        public void StartVoting() => Calls += "start ";
        public void ClearVotingResult() => Calls += "clear ";
    }

    /// <summary>
    /// The voting module in the room service, over REST, behind the voting licence of the test's legacy server.
    /// </summary>
    public class VotingTests : IDisposable
    {
        private readonly LegacyVoting _legacy = new LegacyVoting();
        private readonly TestLegacyServer _server;
        private readonly TestRoomService _room;
        private readonly HttpClient _http = new HttpClient { BaseAddress = new Uri("http://127.0.0.1:19033/api/v2/voting/") };

        public VotingTests()
        {
            // The server hosts _legacy under the ILegacyVoting contract, and its Module is given
            // to the room service so that the voting module reaches it.
            _server = new TestLegacyServer(typeof(ILegacyVoting), _legacy);
            _room = new TestRoomService(new DomainModule(), new DiscussionModule(), new AudioRoutingModule(), new ResourcesModule(),
                new NameplatesModule(), new DelegatesModule(), new MeetingModule(), new VotingModule(), _server.Module);
        }

        public void Dispose()
        {
            _http.Dispose();
            _room.Dispose();
            _server.Dispose();
        }

        /// <summary>
        /// The body is read before the assert, so a failure shows the server's message.
        /// </summary>
        private async Task<JToken> Get(string uri)
        {
            var response = await _http.GetAsync(uri);
            var text = await response.Content.ReadAsStringAsync();
            Assert.True(response.IsSuccessStatusCode, text);
            return JToken.Parse(text);
        }

        /// <summary>
        /// Only the status is returned; a successful PUT answers 204 NoContent.
        /// </summary>
        private async Task<HttpStatusCode> Put(string uri) => (await _http.PutAsync(uri, null)).StatusCode;

        [Fact]
        public async Task VotingSession_StartsOnlyWhileItsAgendaItemIsTheActiveOne()
        {
            // While item 9 is active, starting item 4 fails with 500. Once 4 is active, the start
            // succeeds.
            _legacy.ActiveItem = 9;
            Assert.Equal(HttpStatusCode.InternalServerError, await Put("sessions/7_4/start"));
            _legacy.ActiveItem = 4;
            Assert.Equal(HttpStatusCode.NoContent, await Put("sessions/7_4/start"));
            // The status is changed after the start, and the state route reads it live:
            // VotingPresentChecking maps to "checkingPresence".
            _legacy.Status = VotingStatus.VotingPresentChecking;

            var state = await Get("sessions/7_4/state");

            // A single "start " shows the refused attempt never reached StartVoting.
            Assert.Equal("start ", _legacy.Calls);
            // The start time is the item's VotingStartTime.
            Assert.Equal(("checkingPresence", new DateTime(2026, 5, 4, 10, 0, 0)), ((string)state["state"], (DateTime)state["startTime"]));
        }

        [Fact]
        public async Task VotingSession_IsClearedOnlyAfterAStoppedOrRetrievedVote()
        {
            _legacy.Status = VotingStatus.VotingStarted;
            // Clearing while a vote runs answers 500. After a stop, or once results are retrieved,
            // it succeeds, and each success calls ClearVotingResult once.
            Assert.Equal(HttpStatusCode.InternalServerError, await Put("sessions/7_4/clear"));
            _legacy.Status = VotingStatus.VotingStopped;
            Assert.Equal(HttpStatusCode.NoContent, await Put("sessions/7_4/clear"));
            _legacy.Status = VotingStatus.VotingRetrieved;
            Assert.Equal(HttpStatusCode.NoContent, await Put("sessions/7_4/clear"));

            Assert.Equal("clear clear ", _legacy.Calls);
        }

        [Fact]
        public async Task VotingSession_OfAnUnknownAgendaItem_IsNotFound()
        {
            Assert.Equal(HttpStatusCode.NotFound, (await _http.GetAsync("sessions/7_9")).StatusCode);
        }

        [Fact]
        public async Task VotingAgendaItem_ReadWithItsQuorumAndOrderedOptions()
        {
            var item = await Get("agendaitems/7_4");

            // QuorumDeterminedBy 3 is reported as "delegatesOnSeat", with quorum 12.
            Assert.Equal(("delegatesOnSeat", 12m), ((string)item["quorumSettings"]["type"], (decimal)item["quorumSettings"]["quorum"]));
            Assert.Equal(new[] { "Yes", "No" }, item["votingOptions"].Select(o => (string)o["description"]));
            // The stored LED colour "Green" is answered in lower case.
            Assert.Equal("green", (string)item["votingOptions"][0]["ledColor"]);
        }

        [Fact]
        public async Task VotingAgendaItem_PutWithoutQuorumSettings_TurnsTheQuorumOff()
        {
            // Round trip: the item is read, its quorumSettings is set to null, and it is sent back
            // unchanged otherwise.
            var item = (JObject)await Get("agendaitems/7_4");
            item["quorumSettings"] = null;

            var response = await _http.PutAsync("agendaitems/7_4", new StringContent(item.ToString(), Encoding.UTF8, "application/json"));
            var text = await response.Content.ReadAsStringAsync();

            Assert.True(response.IsSuccessStatusCode, text);
            Assert.False(_legacy.Item.IsQuorumEnable);
            // The answer may omit quorumSettings or give it as null; the null-conditional treats a
            // missing property as null.
            Assert.Equal(JTokenType.Null, JObject.Parse(text)["quorumSettings"]?.Type ?? JTokenType.Null);
        }

        [Fact]
        public async Task WithoutTheVotingLicence_NoActionRuns()
        {
            _legacy.Licensed = false;

            // Without the licence every route answers 405, and the empty Calls shows the legacy
            // server was never asked to act.
            Assert.Equal(HttpStatusCode.MethodNotAllowed, (await _http.GetAsync("sessions/7_4/state")).StatusCode);
            Assert.Equal(HttpStatusCode.MethodNotAllowed, (await _http.GetAsync("agendaitems/7_4")).StatusCode);
            Assert.Equal(HttpStatusCode.MethodNotAllowed, await Put("sessions/7_4/start"));
            Assert.Equal("", _legacy.Calls);
        }
    }
}
