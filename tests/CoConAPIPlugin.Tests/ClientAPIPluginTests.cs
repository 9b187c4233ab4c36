/*
 * Composes the client router, the system router and both API plug-ins through MEF from four
 * catalogued types, with a mocked connected central-unit plug-in and a mocked processor, then
 * tests the HTTP API on port 8891. Server is an xUnit class fixture, so one router and one port
 * serve all three tests and are closed once at the end. The API wraps each JSON answer in a JSON
 * string, so Get decodes the string first and then parses its content.
 */
using System;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Moq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SolnoRia;
using SolnoRia.ClientRouter;
using SolnoRia.Processor;
using SolnoRia.SystemRouter;
using Xunit;
using CoConSignalRPlugin;

namespace CoConAPIPlugin.Tests
{
    /// <summary>
    /// The server as it composes its routers (MEF): the client router with this plug-in and the SignalR plug-in (037,
    /// on the same port: tested here, in one process), the system router with a connected central-unit plug-in, the
    /// processor's end mocked; with the setting APIActive the router starts the API at http://{host}:8891/CoCon.
    /// </summary>
    public class Server : IDisposable
    {
        public readonly ClientManager Router;
        public readonly Mock<IClientsToProcessor> Processor = new Mock<IClientsToProcessor>();
        public readonly HttpClient Http = new HttpClient { BaseAddress = new Uri($"http://{Dns.GetHostName()}:8891/CoCon/") };

        public Server()
        {
            // The mocked central-unit plug-in reports itself connected, and its Parameters and
            // PluginHoster keep whatever the routers assign.
            var unit = new Mock<ICommPlugin>();
            unit.SetupGet(p => p.PluginName).Returns("Plixus Engine");
            unit.SetupGet(p => p.PluginState).Returns(PluginState.Connected);
            unit.SetupProperty(p => p.Parameters, new SystemRouterPluginParameters());
            unit.SetupProperty(p => p.PluginHoster);
            var container = new CompositionContainer(new TypeCatalog(typeof(SystemManager), typeof(ClientManager), typeof(ClientAPIPlugin), typeof(SignalRPlugin)));
            // The mock is supplied to the container under the contract name
            // CentralUnitCommunicationPlugin.
            container.ComposeExportedValue("CentralUnitCommunicationPlugin", unit.Object);
            Router = container.GetExportedValue<ClientManager>("ClientRouter");
            // The processor mock is registered before Initialize, so later calls from the router
            // reach it.
            Router.RegisterClientsToProcessorObject(Processor.Object);
            // APIActive must be set before Initialize for the router to start the API.
            SettingsHelper.GetInstance(SettingsHelper.CONFIGSERVER).ChangeSetting("APIActive", true);
            Router.Initialize("Test server");
            Router.ApiClientInitialize("Test server");
        }

        /// <summary>The API answers JSON text as a JSON string.</summary>
        public async Task<JObject> Get(string request)
        {
            var response = await Http.GetAsync(request);
            // The first step decodes the JSON string and the second parses the object inside it.
            return JObject.Parse(JsonConvert.DeserializeObject<string>(await response.Content.ReadAsStringAsync()));
        }

        public void Dispose() => Router.Close();
    }

    public class ClientAPIPluginTests : IClassFixture<Server>
    {
        private readonly Server _server;

        public ClientAPIPluginTests(Server server)
        {
            _server = server;
        }

        [Fact]
        public async Task AClientConnectsSubscribesAndLongPollsTheProcessorsEvents()
        {
            var id = (string)(await _server.Get("Connect"))["id"];
            var subscribed = await _server.Get($"Subscribe?Model=Microphone&Id={id}");
            Assert.True((bool)subscribed["Subscribe"]["result"]);

            // The long poll is started without awaiting; the microphone event fired next is what
            // completes it.
            var poll = _server.Http.GetAsync($"Notification/id={id}");
            // The first int array holds speaker 4, which comes back as Speakers[0]; the Guid
            // arrays are left null.
            _server.Router.MicEvent(new Guid[3][], new[] { new[] { 4 }, new int[0], new int[0] });
            var response = await poll;
            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            var microphones = JObject.Parse(JsonConvert.DeserializeObject<string>(await response.Content.ReadAsStringAsync()));
            Assert.Equal(4, (int)microphones["MicrophoneState"]["Speakers"][0]);

            // Polling with an id that never connected answers 400.
            var unknown = await _server.Http.GetAsync($"Notification/id={Guid.NewGuid()}");
            Assert.Equal(HttpStatusCode.BadRequest, unknown.StatusCode);
        }

        [Fact]
        public async Task EndingAMeetingStopsARunningVoteFirst()
        {
            // The processor reports a running vote, so ending meeting 3 must stop it with
            // StopVoting(true) and clear the result. The meeting state change itself returns Ok.
            _server.Processor.Setup(p => p.GetVotingStatus()).Returns(VotingStatus.VotingStarted);
            _server.Processor.Setup(p => p.SetMeetingState(3, MeetingStatus.Ended)).Returns(new ProcessorResult(ProcessorState.Ok, 3));

            var answer = await _server.Http.GetStringAsync("Meeting_Agenda/SetMeetingState?State=Ended&MeetingId=3");

            // An answer of "0" is what the test expects for a successful state change.
            Assert.Equal("0", answer);
            _server.Processor.Verify(p => p.StopVoting(true));
            _server.Processor.Verify(p => p.ClearVotingResult());
        }

        [Fact]
        public async Task TheSignalRPluginServesItsEndpointOnTheSamePort()
        {
            // The leading slash resolves to the host root, outside /CoCon/, where the SignalR
            // plug-in answers on the same port.
            var negotiation = await _server.Http.GetAsync("/signalr/negotiate?clientProtocol=1.5");
            Assert.Equal(HttpStatusCode.OK, negotiation.StatusCode);
            Assert.NotNull((string)JObject.Parse(await negotiation.Content.ReadAsStringAsync())["ConnectionToken"]);
        }
    }
}
