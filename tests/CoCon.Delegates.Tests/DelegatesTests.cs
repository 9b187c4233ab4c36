/*
 * Drives the delegates module over REST, with the resources and nameplates modules alongside,
 * while LegacyDelegates serves the legacy calls through TestLegacyServer. Assertions check both
 * REST answers and the in-memory legacy store, reached through Stored and the store's collections.
 * The constructor deletes test-*.db files before building the server and the room; Dispose shuts
 * down the client, then the room, then the server.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using BelroVik.Nameplates;
using CoCon.Resources;
using CoCon.Tests;
using Newtonsoft.Json.Linq;
using SolnoRia.ClientFramework.Service;
using Xunit;
using static CoCon.Tests.TestRoomService;

namespace CoCon.Delegates.Tests
{
    /// <summary>
    /// The delegates module in the room service, over REST, with the legacy server's delegates in the test's server.
    /// </summary>
    public class DelegatesTests : IDisposable
    {
        /// <summary>
        /// The same instance is hosted by the server and read directly by the asserts.
        /// </summary>
        private readonly LegacyDelegates _legacy = new LegacyDelegates();
        private readonly TestLegacyServer _server;
        private readonly TestRoomService _room;
        private readonly HttpClient _http = new HttpClient { BaseAddress = new Uri("http://127.0.0.1:19027/api/") };

        public DelegatesTests()
        {
            // Files matching test-*.db in the output directory are deleted before any module
            // starts.
            Array.ForEach(Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "test-*.db"), File.Delete);
            _server = new TestLegacyServer(typeof(ILegacyDelegates), _legacy);
            // _server.Module is what connects the room to the hosted legacy service.
            _room = new TestRoomService(new ResourcesModule(), new NameplatesModule(), new DelegatesModule(), _server.Module);
        }

        public void Dispose()
        {
            _http.Dispose();
            _room.Dispose();
            _server.Dispose();
        }

        /// <summary>
        /// A failed status fails the test with the response text as its message; an empty body
        /// returns null, since JToken.Parse would fail on it.
        /// </summary>
        private async Task<JToken> Send(string method, string uri, JToken body = null)
        {
            var response = await _http.SendAsync(new HttpRequestMessage(new HttpMethod(method), uri) { Content = body == null ? null : Json(body) });
            var text = await response.Content.ReadAsStringAsync();
            Assert.True(response.IsSuccessStatusCode, text);
            return text == "" ? null : JToken.Parse(text);
        }

        /// <summary>
        /// Finds the user whose id, as a string, equals the REST id; Single throws if there is
        /// none.
        /// </summary>
        private User Stored(string id) => _legacy.Users.Single(u => u.Id.ToString() == id);

        [Fact]
        public async Task Delegate_RegisteredChangedPatchedAndUnregistered()
        {
            var ann = new JObject { ["firstName"] = "Ann", ["lastName"] = "Lee", ["votingWeight"] = 2, ["groups"] = new JArray("Board") };
            var id = (string)(await Send("POST", "v2/delegates", ann))["id"];
            // Posting the same delegate a second time is expected to answer 500.
            Assert.Equal(HttpStatusCode.InternalServerError, (await _http.PostAsync("v2/delegates", Json(ann))).StatusCode);

            var registered = await Send("GET", "v2/delegates/" + id);
            // Voting right comes back true with the weight 2 kept, and the group "Board" is
            // returned with the color #FFFFFF.
            Assert.Equal(("Lee", true, 2.0, "Board", "#FFFFFF"), ((string)registered["lastName"], (bool)registered["votingRight"], (double)registered["votingWeight"],
                (string)registered["groups"][0]["name"], (string)registered["groups"][0]["color"]));

            // The PUT sends no groups; LegacyDelegates.EditDelegate keeps only the groups it is
            // sent with, so Board is dropped, as the check on groups shows.
            await Send("PUT", "v2/delegates/" + id, new JObject { ["firstName"] = "Ann", ["lastName"] = "Li", ["address"] = new JObject { ["country"] = "NO" } });
            // The PATCH replaces only the title; the last name and country from the PUT remain.
            await Send("PATCH", "v2/delegates/" + id, new JArray(new JObject { ["op"] = "replace", ["path"] = "/title", ["value"] = "Dr" }));
            var changed = Assert.Single(await Send("GET", "v2/delegates"));
            Assert.Equal(("Li", "Dr", "NO"), ((string)changed["lastName"], Stored(id).Title, Stored(id).Country));
            Assert.Empty(changed["groups"]);

            await Send("DELETE", "v2/delegates/" + id);
            Assert.Empty(_legacy.Users);
        }

        [Fact]
        public async Task Delegate_WithALetterInItsStreetNumberIsRegistered()
        {
            var address = new JObject { ["street"] = "Main Street", ["streetNumber"] = "12a", ["city"] = "Oslo" };
            var id = (string)(await Send("POST", "v2/delegates", new JObject { ["firstName"] = "Cy", ["lastName"] = "Ng", ["address"] = address }))["id"];

            Assert.Equal(("Main Street", "Oslo"), (Stored(id).Street, Stored(id).City));
        }

        [Fact]
        public async Task V1Delegate_IsRegisteredWithVotingRightAndWeightOne()
        {
            // The v1 answer uses the lowercase key "firstname", and the stored delegate gets
            // voting right and weight 1.
            var details = await Send("POST", "v1/delegates", new JObject { ["firstName"] = "Bo", ["lastName"] = "Ek" });

            Assert.Equal("Bo", (string)details["firstname"]);
            var stored = Stored((string)details["id"]);
            Assert.Equal((true, 1.0), (stored.HaveVotingRight, stored.VotingWeight));
        }

        [Fact]
        public async Task Import_AddsOnlyNewDelegates_AndUpdatesTheOthersCountryAndGroups()
        {
            var id = (string)(await Send("POST", "v2/delegates", new JObject { ["firstName"] = "Ann", ["lastName"] = "Lee" }))["id"];

            // "ann LEE" matches the existing Ann Lee despite the different case, so only Bo is
            // new.
            var imported = await Send("POST", "v2/delegates/import", new JArray(
                new JObject { ["firstName"] = "ann", ["lastName"] = "LEE", ["address"] = new JObject { ["country"] = "SE" }, ["groups"] = new JArray("Press") },
                new JObject { ["firstName"] = "Bo", ["lastName"] = "Ek" }));

            Assert.Equal(2, imported.Count());
            // One AddDelegates batch call, two users in all, and the existing delegate's country
            // changed to SE.
            Assert.Equal((1, 2, "SE"), (_legacy.AddDelegatesCount, _legacy.Users.Count, Stored(id).Country));
            // The Press group is created by the import, and its only member is the existing
            // delegate.
            Assert.Equal(id, _legacy.Groups.Single(g => g.Name == "Press").Users.Single().Id.ToString());
        }

        [Fact]
        public async Task Group_CreatedRenamedGivenDelegatesAndRemoved()
        {
            var delegateId = (string)(await Send("POST", "v2/delegates", new JObject { ["firstName"] = "Ann", ["lastName"] = "Lee" }))["id"];
            var id = (string)(await Send("POST", "v2/groups", new JObject { ["name"] = "Board", ["color"] = "#FF0000" }))["id"];

            await Send("PUT", "v2/groups/" + id, new JObject { ["name"] = "Press", ["color"] = "#00FF00" });
            // "99" is not a registered delegate; the group ends up holding only Lee.
            await Send("POST", $"v2/groups/{id}/delegates", new JObject { ["delegates"] = new JArray(delegateId, "99") });
            var group = await Send("GET", "v2/groups/" + id);
            Assert.Equal(("Press", "Lee"), ((string)group["name"], (string)Assert.Single(group["delegates"])["lastName"]));
            Assert.Equal(1, (int)Assert.Single(await Send("GET", "v1/groups"))["numberOfDelegates"]);

            // This DELETE carries a body that lists the delegates to remove.
            await Send("DELETE", $"v2/groups/{id}/delegates", new JObject { ["delegates"] = new JArray(delegateId) });
            Assert.Empty((await Send("GET", "v2/groups/" + id))["delegates"]);
            await Send("DELETE", "v2/groups/" + id);
            Assert.Empty(_legacy.Groups);
        }

        [Fact]
        public async Task NameplateIssues_ListTheDelegatesWhoseNameDoesNotFitTheirLayout()
        {
            // The layouts are read through the controller before any delegate is given the
            // FullFrame layout.
            _room.Resolve<NameplatesController>().GetNameplateLayouts();
            var fits = (string)(await Send("POST", "v2/delegates", new JObject { ["firstName"] = "Ann", ["lastName"] = "Lee" }))["id"];
            var tooLong = (string)(await Send("POST", "v2/delegates", new JObject { ["firstName"] = "Maximiliane", ["lastName"] = "Oberstaufenbergerhausen-Wittelsbach" }))["id"];
            await Send("PUT", $"v2/delegates/{fits}/nameplate/FullFrame");
            await Send("PUT", $"v2/delegates/{tooLong}/nameplate/FullFrame");

            Assert.True((bool)(await Send("GET", $"v2/delegates/{fits}/nameplateissue"))["isFrontSideContentFit"]);
            // Only the delegate whose long name does not fit is listed, with both sides marked as
            // not fitting.
            var issue = Assert.Single(await Send("GET", "v2/delegates/nameplateissues"));
            Assert.Equal((tooLong, false, false), ((string)issue["delegateId"], (bool)issue["isFrontSideContentFit"], (bool)issue["isBackSideContentFit"]));

            await Send("DELETE", $"v2/delegates/{tooLong}/nameplate");
            // After the nameplate is removed, the stored layout is the empty string, not null.
            Assert.Equal("", Stored(tooLong).DefaultNameplateLayout);
        }
    }
}
