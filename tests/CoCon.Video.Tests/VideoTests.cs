using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using CoCon.Tests;
using Newtonsoft.Json.Linq;
using Xunit;

namespace CoCon.Video.Tests
{
    /// <summary>
    /// The video configurations REST API over HTTP, kept by the ERS stand-in's video module.
    /// </summary>
    public class VideoTests
    {
        /// <summary>
        /// The last segment becomes the stored configuration id, as the first test shows with id 5.
        /// </summary>
        private const string Configuration = "api/v2/videoconfigurations/1/5";

        /// <summary>
        /// Fails the test unless the server answers 204 No Content; the JSON is sent as given, in
        /// the relaxed form with unquoted names and single quotes.
        /// </summary>
        private static async Task Send(TestRoomService host, string method, string json)
        {
            var request = new HttpRequestMessage(new HttpMethod(method), Configuration)
            {
                Content = new StringContent(json, Encoding.UTF8, "application/json")
            };
            Assert.Equal(HttpStatusCode.NoContent, (await host.Http.SendAsync(request)).StatusCode);
        }

        private static Task Put(TestRoomService host) => Send(host, "PUT",
            "{ name: 'Hall', description: 'main', inputGroups: [ { id: 1, name: 'Cameras', inputs: [ { seatNumber: 3 }, { seatNumber: 4 } ] } ]," +
            " videoStreams: [ { id: 2, name: 'Stream', inputGroup: 1, selectorGroups: [ 7 ], isEnabled: true } ] }");

        [Fact]
        public async Task PutConfiguration_IsStoredByTheUnitAndReadBack()
        {
            using (var host = new TestRoomService(new VideoModule()))
            {
                await Put(host);

                // On the unit, an input group keeps only the seat numbers as plain ints, while the
                // route reads them back as objects carrying seatNumber.
                var stored = (JObject)Assert.Single(host.Unit.GetValue("video", "configs"));
                Assert.Equal(5, stored.Value<int>("id"));
                Assert.Equal(new[] { 3, 4 }, stored["inputGroups"][0]["inputs"].ToObject<int[]>());
                var read = JObject.Parse(await host.Http.GetStringAsync(Configuration));
                // The id reads back as the string "5", not the number.
                Assert.Equal("5", read.Value<string>("id"));
                Assert.Equal(4, read["inputGroups"][0]["inputs"][1].Value<int>("seatNumber"));
                Assert.Equal(7, read["videoStreams"][0]["selectorGroups"][0].Value<int>());
            }
        }

        [Fact]
        public async Task PatchConfiguration_ChangesOnlyTheNamedPath()
        {
            using (var host = new TestRoomService(new VideoModule()))
            {
                await Put(host);

                // A JSON Patch replace of /name only; the description and inputs must stay as Put
                // left them.
                await Send(host, "PATCH", "[ { op: 'replace', path: '/name', value: 'Hall B' } ]");

                var read = JObject.Parse(await host.Http.GetStringAsync(Configuration));
                Assert.Equal("Hall B", read.Value<string>("name"));
                Assert.Equal("main", read.Value<string>("description"));
                Assert.Equal(3, read["inputGroups"][0]["inputs"][0].Value<int>("seatNumber"));
            }
        }

        [Fact]
        public async Task Configuration_ReadsItsInputsAndSelectorsWithTheirTypesOnTheUnit()
        {
            using (var host = new TestRoomService(new VideoModule()))
            {
                // The types are looked up on the unit by the seat numbers in the configuration;
                // the unit's input_box and output_box read back as inputBox and outputBox, while
                // sdi is unchanged.
                host.Unit.Push("video", "inputs", JArray.Parse("[ { id: 3, type: 'sdi' }, { id: 4, type: 'input_box' } ]"));
                host.Unit.Push("video", "selectors", JArray.Parse("[ { id: 7, type: 'output_box' } ]"));
                await Send(host, "PUT", "{ name: 'Hall', inputGroups: [ { id: 1, inputs: [ { seatNumber: 3 }, { seatNumber: 4 } ] } ]," +
                    " selectorGroups: [ { id: 2, selectors: [ { seatNumber: 7 } ] } ] }");

                var read = JObject.Parse(await host.Http.GetStringAsync(Configuration));

                Assert.Equal(new[] { "sdi", "inputBox" }, read["inputGroups"][0]["inputs"].Select(i => i.Value<string>("type")));
                Assert.Equal("outputBox", read["selectorGroups"][0]["selectors"][0].Value<string>("type"));
            }
        }

        [Fact]
        public async Task RemoveConfiguration_AnswersTheConfigurationsLeft()
        {
            using (var host = new TestRoomService(new VideoModule()))
            {
                var module = host.Resolve<VideoErsModule>();
                // Saved straight through the module, without going through HTTP.
                await module.SaveConfiguration(new Data.VideoConfiguration { id = 1, name = "A" });
                await module.SaveConfiguration(new Data.VideoConfiguration { id = 2, name = "B" });

                // RemoveConfiguration answers the list that is left after the removal, here only
                // B.
                Assert.Equal("B", Assert.Single(await module.RemoveConfiguration(1)).Name);
                Assert.Equal(new[] { 2 }, (await module.GetAllConfigurations()).Select(c => c.Id));
            }
        }
    }
}
