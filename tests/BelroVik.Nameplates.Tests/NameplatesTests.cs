/*
 * Drives the nameplates module over HTTP inside a TestRoomService that also hosts the resources
 * module and a TestLegacyServer module, and a WCF licence service answers the module's licence
 * question from one mutable LicenseServer. The constructor deletes any leftover test-*.db stores
 * before anything starts. Start is kept out of the constructor so that a test can first change the
 * licence or seed a database file. Send wraps every request, and checks for failure are made
 * through _http directly.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.ServiceModel;
using System.Threading.Tasks;
using BelroVik.Nameplates.Models;
using CoCon.Resources;
using CoCon.Tests;
using LiteDB;
using Newtonsoft.Json.Linq;
using SkiaSharp;
using Xunit;
using static CoCon.Tests.TestRoomService;

namespace BelroVik.Nameplates.Tests
{
    /// <summary>
    /// The licence operation is declared under the contract name ICoCoSService in
    /// TestLegacyServer's namespace, so the test host serves it as that contract.
    /// </summary>
    [ServiceContract(Namespace = TestLegacyServer.Namespace, Name = "ICoCoSService")]
    public interface ILicenseServer
    {
        [OperationContract]
        bool CommonLicenseModelState(string modelName);
    }

    /// <summary>
    /// A single instance serves every call, so setting Licensed on _licenses before Start changes
    /// what the service answers.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class LicenseServer : ILicenseServer
    {
        public string Licensed { get; set; } = "Nameplate";

        /// <summary>
        /// Only an exact, case-sensitive match is licensed: with the default "Nameplate", the name
        /// "Signage" gives false.
        /// </summary>
        public bool CommonLicenseModelState(string modelName) => modelName == Licensed;
    }

    /// <summary>
    /// The nameplates module in the room service, with the resources module's file storage and the legacy
    /// server's licence answers.
    /// </summary>
    public class NameplatesTests : IDisposable
    {
        private readonly LicenseServer _licenses = new LicenseServer();
        private readonly TestLegacyServer _legacy;
        private readonly HttpClient _http = new HttpClient { BaseAddress = new Uri("http://127.0.0.1:19057/api/v2/") };
        private TestRoomService _room;

        public NameplatesTests()
        {
            // xUnit builds a new instance for each test, so this clears every store left by an
            // earlier test (such as test-nameplates.db) before the next one starts.
            Array.ForEach(Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "test-*.db"), File.Delete);
            _legacy = new TestLegacyServer(typeof(ILicenseServer), _licenses);
        }

        /// <summary>
        /// The room service is built only here. Anything it must see at start-up, such as the
        /// licence or a seeded store, has to be set before this call.
        /// </summary>
        private void Start() => _room = new TestRoomService(new ResourcesModule(), new NameplatesModule(), _legacy.Module);

        /// <summary>
        /// _room stays null when a test never reached Start or Start threw.
        /// </summary>
        public void Dispose()
        {
            _http.Dispose();
            _room?.Dispose();
            _legacy.Dispose();
        }

        /// <summary>
        /// Fails the test with the response text as the message unless the status is a success. An
        /// empty body gives C# null, while a body of "null" parses to a JValue whose Type is Null.
        /// </summary>
        private async Task<JToken> Send(string method, string uri, JToken body = null)
        {
            var response = await _http.SendAsync(new HttpRequestMessage(new HttpMethod(method), uri) { Content = body == null ? null : Json(body) });
            var text = await response.Content.ReadAsStringAsync();
            Assert.True(response.IsSuccessStatusCode, text);
            return text == "" ? null : JToken.Parse(text);
        }

        [Fact]
        public async Task Layouts_CreatedReadPatchedAndRemovedOverRest()
        {
            Start();
            // A fresh store lists 10 layouts.
            Assert.Equal(10, (await Send("GET", "nameplates/layouts")).Count());
            var side = JObject.FromObject(DefaultNameplateLayouts.SplitFrameLayout.FrontSide);

            var created = await Send("POST", "nameplates/layouts", new JObject { ["name"] = "Hall", ["type"] = "room", ["frontSide"] = side });
            var id = (string)created["id"];
            // The body is a JSON Patch array: one replace operation on /name.
            await Send("PATCH", "nameplates/layouts/" + id, new JArray(new JObject { ["op"] = "replace", ["path"] = "/name", ["value"] = "Hall B" }));

            // Only the layout created above has type room, so the filter returns exactly one.
            var room = Assert.Single(await Send("GET", "nameplates/layouts?type=room"));
            Assert.Equal("Hall B", (string)room["name"]);
            // The SplitFrame front side was sent as-is and comes back with both of its content
            // blocks.
            Assert.Equal(2, room["frontSide"]["contentBlocks"].Count());
            await Send("DELETE", "nameplates/layouts/" + id);
            // Reading a removed id still succeeds, with a null body, so Send returns a Null-typed
            // token.
            Assert.Equal(JTokenType.Null, (await Send("GET", "nameplates/layouts/" + id)).Type);
            // A second delete of the same id answers 500. _http is used directly because Send
            // would fail the test on that status.
            Assert.Equal(HttpStatusCode.InternalServerError, (await _http.DeleteAsync("nameplates/layouts/" + id)).StatusCode);
        }

        [Fact]
        public async Task FrontBitmap_IsTheDelegatesNameOnABitmapInTheFileStorage_AndTellsWhetherItFits()
        {
            Start();
            await Send("GET", "nameplates/layouts");
            var data = JArray.FromObject(new[] { new { key = "firstName", value = "Ann" }, new { key = "lastName", value = "Lee" } });

            // Both renders use the same name data and differ only in width. At 400 px the name
            // fits, and at 60 px it does not, which isContentFit reports.
            var fit = await Send("POST", "nameplates/layouts/FullFrame/front", new JObject { ["width"] = 400, ["height"] = 100, ["data"] = data });
            var tooNarrow = await Send("POST", "nameplates/layouts/FullFrame/front", new JObject { ["width"] = 60, ["height"] = 100, ["data"] = data });

            Assert.True((bool)fit["isContentFit"]);
            Assert.False((bool)tooNarrow["isContentFit"]);
            // bitmapResourceId names a file in the resources module's storage; its bytes are
            // decoded with System.Drawing.
            using (var bitmap = new Bitmap(new MemoryStream(await _http.GetByteArrayAsync("resources/" + (string)fit["bitmapResourceId"]))))
            {
                Assert.Equal(new Size(400, 100), bitmap.Size);
                // Brightness along the middle row y = 50: a 0 shows that dark text was drawn, and
                // a 1 at x = 0 shows a white margin at the left edge.
                var row = Enumerable.Range(0, 400).Select(x => bitmap.GetPixel(x, 50).GetBrightness()).ToList();
                Assert.Contains(0f, row);
                Assert.Equal(1f, row[0]);
            }
            // The layout id None has no back side to render, and the request answers 500.
            Assert.Equal(HttpStatusCode.InternalServerError,
                (await _http.PostAsync("nameplates/layouts/None/back", Json(new JObject { ["width"] = 400, ["height"] = 100, ["data"] = data }))).StatusCode);
        }

        [Fact]
        public async Task Layouts_AreRefusedWithoutTheNameplateLicence()
        {
            // The licence must change before Start. The module then asks about "Nameplate", gets
            // false, and refuses layout requests with 405.
            _licenses.Licensed = "Signage";
            Start();

            Assert.Equal(HttpStatusCode.MethodNotAllowed, (await _http.GetAsync("nameplates/layouts")).StatusCode);
        }

        [Fact]
        public async Task Upgrade103_AddsTheThreeLineTemplatesToAStoreThatHasTemplates()
        {
            // The name matches the test-*.db pattern, so the next test's constructor deletes this
            // file.
            var file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "test-nameplates.db");
            // The store holds only the FullFrame template and is closed by the using before Start
            // opens it.
            using (var database = new LiteDatabase(new ConnectionString(file) { Connection = ConnectionType.Shared }))
                database.GetCollection<NameplateLayoutDetails>("nameplatelayouts").Insert(DefaultNameplateLayouts.FullFrameLayout);
            Start();

            var templates = (await Send("GET", "nameplates/layouts")).Select(l => (string)l["id"]);

            // The upgrade adds exactly the four ThreeLines templates to the one stored template,
            // and none of the other default layouts.
            Assert.Equal(new[] { "FullFrame", "ThreeLinesGraphicLeft", "ThreeLinesGraphicRight", "ThreeLinesSplitFrame", "ThreeLinesWings" }, templates.OrderBy(i => i));
        }

        [Fact]
        public void FontStyle_IsTheFamilyWithWeightAndWidthTakenFromTheName()
        {
            Start();
            var styles = _room.Resolve<NameplateFontStyleManager>();

            // "Narrow" stays in the family name while "Bold" sets the weight and width stays
            // Normal. "Ext Condensed" is removed from the family and becomes ExtraCondensed, while
            // "Light" becomes the weight.
            var narrow = styles.GetFontStyle("Arial Narrow Bold Italic");
            var condensed = styles.GetFontStyle("Roboto Ext Condensed Light");

            Assert.Equal(("Arial Narrow", SKFontStyleWeight.Bold, SKFontStyleWidth.Normal), (narrow.FontFamily, narrow.FontWeight, narrow.FontWidth));
            Assert.Equal(("Roboto", SKFontStyleWeight.Light, SKFontStyleWidth.ExtraCondensed), (condensed.FontFamily, condensed.FontWeight, condensed.FontWidth));
        }

        [Fact]
        public void FontStyle_KeepsBothWidthAndWeightPhrasesOfOneName()
        {
            Start();

            // Both two-word phrases are read from one name: "Ext Condensed" gives ExtraCondensed
            // and "Extra Bold" gives ExtraBold, leaving "Roboto" as the family.
            var style = _room.Resolve<NameplateFontStyleManager>().GetFontStyle("Roboto Ext Condensed Extra Bold");

            Assert.Equal(("Roboto", SKFontStyleWeight.ExtraBold, SKFontStyleWidth.ExtraCondensed), (style.FontFamily, style.FontWeight, style.FontWidth));
        }
    }
}
