/*
 * Exercises the resources REST API over HTTP in a room service that holds only ResourcesModule.
 * Files are uploaded as multipart form data, then listed, downloaded and deleted by the id the
 * upload returns. Each test starts its own host and disposes it at the end.
 */
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using CoCon.Tests;
using Newtonsoft.Json.Linq;
using Xunit;

namespace CoCon.Resources.Tests
{
    /// <summary>
    /// The resources REST API over HTTP, storing files in the LiteDB file the settings name.
    /// </summary>
    public class ResourcesTests
    {
        private static async Task<string> Upload(HttpClient http, string fileName, string text)
        {
            // The part is named "file", and the file name is quoted as a multipart header value.
            var form = new MultipartFormDataContent { { new StringContent(text), "file", "\"" + fileName + "\"" } };
            var response = await http.PostAsync("api/v2/resources", form);
            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            // The id comes from the JSON body of the upload answer and is then used in every later
            // route.
            return JObject.Parse(await response.Content.ReadAsStringAsync()).Value<string>("id");
        }

        [Fact]
        public async Task UploadedFile_IsListedDownloadedAndDeleted()
        {
            using (var host = new TestRoomService(new ResourcesModule()))
            {
                var id = await Upload(host.Http, "logo.txt", "standby logo");

                // The listing is read from the v1 route, while upload, download and delete use v2.
                var listed = Assert.Single(JArray.Parse(await host.Http.GetStringAsync("api/v1/resources")));
                Assert.Equal("logo.txt", listed.Value<string>("filename"));
                var download = await host.Http.GetAsync("api/v2/resources/" + id);
                Assert.Equal("standby logo", await download.Content.ReadAsStringAsync());
                Assert.Equal("logo.txt", download.Content.Headers.ContentDisposition.FileName);

                await host.Http.DeleteAsync("api/v2/resources/" + id);
                Assert.Equal(HttpStatusCode.NotFound, (await host.Http.GetAsync("api/v2/resources/" + id)).StatusCode);
                // A body that isn't multipart is refused with 415.
                Assert.Equal(HttpStatusCode.UnsupportedMediaType,
                    (await host.Http.PostAsync("api/v2/resources", new StringContent("x", Encoding.UTF8, "text/plain"))).StatusCode);
            }
        }

        [Fact]
        public async Task TemporaryFile_IsDeletedOnceSent()
        {
            using (var host = new TestRoomService(new ResourcesModule()))
            {
                // Uploaded with a temp_ name, this file is served once and answers 404 after that.
                var id = await Upload(host.Http, "temp_capture.txt", "frame");

                Assert.Equal("frame", await host.Http.GetStringAsync("api/v2/resources/" + id));
                Assert.Equal(HttpStatusCode.NotFound, (await host.Http.GetAsync("api/v2/resources/" + id)).StatusCode);
            }
        }

        [Fact]
        public async Task Fonts_ListsTheInstalledFamilies()
        {
            using (var host = new TestRoomService(new ResourcesModule()))
            {
                // Only checks that the list isn't empty, which depends on the fonts installed on
                // the machine.
                Assert.NotEmpty(JArray.Parse(await host.Http.GetStringAsync("api/v2/resources/fonts")));
            }
        }
    }
}
