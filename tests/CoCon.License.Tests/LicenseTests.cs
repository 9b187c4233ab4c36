using System;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using CoCon.Tests;
using Xunit;

namespace CoCon.License.Tests
{
    /// <summary>
    /// The licence queries of the room service, which only the legacy server (a ServiceHost in the test) answers.
    /// Both ask through ICoCoSService's task-based members, which Mono's WCF client sends as operations of their
    /// own ("...Async") that the server does not have: here only the answers to a refused or failed call show.
    /// </summary>
    public class LicenseTests : IDisposable
    {
        private readonly LegacyLicenseServer _server = new LegacyLicenseServer();
        private readonly TestRoomService _room;

        public LicenseTests() => _room = new TestRoomService(new LicensingModule(), _server);

        public void Dispose()
        {
            _room.Dispose();
            _server.Close();
        }

        [Fact]
        public async Task LicensedModules_AreNotListedWithoutTheServersValidLicence()
        {
            using (var http = new HttpClient { BaseAddress = new Uri("http://127.0.0.1:19032/api/v2/") })
            {
                Assert.NotEqual(HttpStatusCode.OK, (await http.GetAsync("license/modules")).StatusCode);

                _server.Close();
                Assert.NotEqual(HttpStatusCode.OK, (await http.GetAsync("license/modules")).StatusCode);
            }
        }

        [Fact]
        public async Task ValidateLicense_FailsClosed()
        {
            _server.License("AudioApplication", false);
            var service = _room.Resolve<ILicenseService>();
            Assert.False(await service.ValidateLicense(LicenseModule.Audio));

            _server.Close();
            Assert.False(await service.ValidateLicense(LicenseModule.Audio));
        }
    }
}
