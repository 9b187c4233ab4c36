/*
 * Tests ErsClient and the ErsModule base over a real connection to an ErsServer on the loopback
 * address. Each test's constructor starts the server and points a Settings provider at the port
 * the server reports. It then builds one ErsClient shared by a ConnectionErsModule and a
 * SeatModule, and blocks until Connect raises Connected; Dispose disconnects and stops the server.
 * SeatModule exposes the protected Get, Set, Request and Subscribe calls. This lets the tests
 * check get/set round trips, delivery of pushes to subscribers, and the order in which replies
 * settle pending requests.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using CoCon.Framework.Connection;
using CoCon.Framework.Legacy;
using Common.Logging.Simple;
using ErsCentralUnit;
using Xunit;

namespace CoCon.Framework.Ers.Tests
{
    /// <summary>
    /// The ERS client against the central-unit stand-in on 127.0.0.1, connected through
    /// ConnectionErsModule as the room service does.
    /// </summary>
    public class ErsClientTests : IDisposable
    {
        private readonly ErsServer _server = new ErsServer(0);
        private readonly ConnectionErsModule _connection;
        private readonly SeatModule _seat;

        public ErsClientTests()
        {
            _server.Start();
            // The port is read from the server after Start, so Settings must be built after the
            // server has started.
            var settings = new Settings(_server.Port);
            var client = new ErsClient(settings, new NoOpLogger());
            _connection = new ConnectionErsModule(client, settings);
            _seat = new SeatModule(client, settings);

            var connected = new ManualResetEventSlim();
            _connection.Connected += (s, e) => connected.Set();
            // The handler is attached before Connect so that a Connected event raised during the
            // connect cannot be missed. The wait fails the constructor after five seconds.
            _connection.Connect();
            Assert.True(connected.Wait(5000));
        }

        public void Dispose()
        {
            _connection.Disconnect();
            _server.Stop();
        }

        [Fact]
        public async Task Connect_ReadsVersionsSubscribesAndAnswersTheLifeCheck()
        {
            Assert.True(_connection.IsConnected);
            // The server's version list must name the "seat" module that SeatModule addresses.
            Assert.Contains("seat", (await _connection.GetApiVersions()).Select(m => m.Name));
            await _connection.LifeCheck();
        }

        [Fact]
        public async Task Set_StoresTheValueThatGetReadsBack()
        {
            // Set returns the value the server echoes back, and a Get that follows must read the
            // same stored props.
            var echoed = await _seat.CallSet<SeatProps>("seat_props", new SeatProps { Seat_Id = 3, Role = "chairman" });
            var read = await _seat.CallGet<SeatProps>("seat_props");

            Assert.Equal("chairman", echoed.Role);
            Assert.Equal(3, read.Seat_Id);
            Assert.Equal("chairman", read.Role);
        }

        [Fact]
        public async Task PushedMessage_ReachesTheSubscribedHandler_ButAGetReplyDoesNot()
        {
            var received = new TaskCompletionSource<SeatProps>();
            // TrySetResult keeps only the first value. The later check for 7 therefore shows that
            // the push, not the earlier get reply, was the first thing the handler saw.
            _seat.On("seat_props", data => received.TrySetResult(Json.JsonExtensions.Cast<SeatProps>(data)));

            await _seat.CallGet<SeatProps>("seat_props");
            _server.Push("seat", "seat_props", new { seat_id = 7 });

            Assert.Same(received.Task, await Task.WhenAny(received.Task, Task.Delay(5000)));
            Assert.Equal(7, (await received.Task).Seat_Id);
        }

        [Fact]
        public async Task Reply_GoesToTheOldestPendingRequestOfThatModuleAndName()
        {
            // Three requests for "calc" with data 1, 2 and 3 all wait on the reply name "result".
            // Pushing 10, 20 and 30 must settle them in the order they were made, so request 1
            // gets 10 and request 3 gets 30.
            var pending = Enumerable.Range(1, 3).Select(i => _seat.CallRequest<int>("calc", "result", i)).ToList();
            foreach (var reply in new[] { 10, 20, 30 })
                _server.Push("seat", "result", reply);

            Assert.Equal(new[] { 10, 20, 30 }, await Task.WhenAll(pending));
        }

        public class SeatProps
        {
            public int Seat_Id { get; set; }
            public string Role { get; set; }
        }

        /// <summary>
        /// A module client as the feature modules write them, with its calls made reachable.
        /// </summary>
        private class SeatModule : ErsModule
        {
            public SeatModule(IErsClient client, ISettingsProvider settingsProvider) : base(client, settingsProvider)
            {
            }

            protected override string Name => "seat";

            public Task<T> CallGet<T>(string name) => Get<T>(name);
            public Task<T> CallSet<T>(string name, object data) => Set<T>(name, data);
            public Task<T> CallRequest<T>(string name, string reply, object data) => Request<T>(name, reply, data);
            public void On(string name, Action<object> handler) => Subscribe(name, handler);
        }

        /// <summary>
        /// ErsClient appends ":6111/" to the UniCos_IP setting; ending it with "/?" puts the
        /// stand-in's own port in front and turns that suffix into a query.
        /// </summary>
        private class Settings : ISettingsProvider
        {
            private readonly int _port;

            public Settings(int port)
            {
                _port = port;
            }

            public string GetSetting(string name) => name == "UniCos_IP" ? "127.0.0.1:" + _port + "/?" : null;

            /// <summary>
            /// Writes are ignored, so nothing the client stores can change the address.
            /// </summary>
            public void SetSetting(string name, string value)
            {
            }
        }
    }
}
