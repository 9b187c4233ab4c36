/*
 * Runs an integration server in process: a fresh SQLite database seeded with one room, one meeting
 * and two agenda items, the processor (DataDealer) wired to a MEF-composed ClientManager and to a
 * mocked system notifier, and CoCoSService hosted on a free port. xUnit's class fixture builds
 * Server once and shares it across every test in ClientServicePluginTests, so each test sees
 * whatever the others have left behind. The tests open their client channels on separate threads
 * through OnItsOwnThread and check both the WCF replies and the database. The publisher test hosts
 * its own event service on a mocked plug-in host.
 */
using System;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.ExceptionServices;
using System.ServiceModel;
using System.Threading;
using Moq;
using SolnoRia;
using SolnoRia.ClientRouter;
using SolnoRia.DataAccess;
using SolnoRia.Processor;
using Xunit;
using ICoCoSServiceProxy = SolnoRia.ClientFramework.Service.ICoCoSService;
using ICoCoSEventPublisherServiceCallback = SolnoRia.ClientFramework.EventPublisher.ICoCoSEventPublisherServiceCallback;
using LoginState = SolnoRia.ClientFramework.EventPublisher.LoginState;
using MicrophoneState = SolnoRia.ClientFramework.EventPublisher.MicrophoneState;
using SolnoRiaEventPublisherServiceClient = SolnoRia.ClientFramework.EventPublisher.SolnoRiaEventPublisherServiceClient;

namespace CoCoS.ClientRouter.Tests
{
    /// <summary>
    /// The server as 028 joins it: the processor on its database (SQLite), the client router composed by MEF with
    /// this plug-in, the system router mocked; CoCoSService hosted as the plug-in hosts it (a base address, the endpoint
    /// and binding TCPSolnoRia from App.config, 048's), on a free port of this machine instead of 8889.
    /// </summary>
    public class Server : IDisposable
    {
        /// <summary>
        /// The MEF-composed client router, kept after the constructor has registered it with the
        /// processor in both directions.
        /// </summary>
        public readonly ClientManager Router;
        /// <summary>
        /// Ids that the database assigned to the seeded meeting and its two agenda items, which the
        /// tests use to address them.
        /// </summary>
        public readonly int MeetingId, FirstItem, SecondItem;
        /// <summary>
        /// Resolved once per Server, as a field initializer, so the host and every test's channel
        /// use the same port.
        /// </summary>
        public readonly string Address = $"net.tcp://127.0.0.1:{ClientServicePluginTests.FreePort()}/CoCoS";
        private ServiceHost _host;

        public Server()
        {
            // Removes any database left by an earlier run so CreateNewDatabase starts from
            // nothing; File.Delete does nothing when the file is absent.
            File.Delete(Path.Combine(SettingsHelper.CONFIGFILEFOLDER, "Dalvator_CoCoS.db"));
            var helper = new CoCoSEntitiesHelper();
            // The connection string is copied into the settings before the database is created and
            // before any CoCoSEntities context is opened.
            helper.CopyDefaultConnectionStringToSettings();
            helper.CreateNewDatabase();
            var guid = Guid.NewGuid();
            // Only the room and the two items are added explicitly; the agenda, the meeting and
            // the language join the context through the items' navigation properties.
            using (var context = new CoCoSEntities())
            {
                context.RoomSet.AddObject(new Room { Name = "Room", ServerGUID = guid });
                var meeting = new Meeting { Title = "M", State = "New", DefaultLanguage = new Language { Name = "English" } };
                var agenda = new Agenda { Title = "A", State = "New", Meeting = meeting };
                // Sequences 1 and 2 give the move test a known order to swap.
                var a = new AgendaItem { Title = "a", Description = "", State = "New", Agenda = agenda, Sequence = 1, SequenceString = "1" };
                var b = new AgendaItem { Title = "b", Description = "", State = "New", Agenda = agenda, Sequence = 2, SequenceString = "2" };
                context.AgendaItemSet.AddObject(a);
                context.AgendaItemSet.AddObject(b);
                context.SaveChanges();
                // Read only after SaveChanges, once the database has assigned the ids.
                MeetingId = meeting.Id;
                FirstItem = a.Id;
                SecondItem = b.Id;
            }
            var processor = new DataDealer();
            // The catalog spans both the router's assembly and the plug-in's assembly, so
            // composing ClientRouter also yields ClientServicePlugin among its ClientPlugins.
            var container = new CompositionContainer(new AggregateCatalog(
                new AssemblyCatalog(typeof(ClientManager).Assembly), new AssemblyCatalog(typeof(ClientServicePlugin).Assembly)));
            Router = container.GetExportedValue<ClientManager>("ClientRouter");
            // The processor notifies the router, the router calls into the processor, and system
            // notifications go to a mock with no setups.
            processor.RegisterNotifyToClientsObject(Router.GetNotifyToClients());
            processor.RegisterNotifyToSystemObject(new Mock<INotifyToSystem>().Object);
            Router.RegisterClientsToProcessorObject(processor.GetClientsToProcessor());
            // Ties the processor to the room seeded above under the same GUID.
            processor.AssociateRoom(guid);
            // Single throws unless exactly one ClientServicePlugin was composed.
            var plugin = Router.ClientPlugins.OfType<ClientServicePlugin>().Single();
            // On a thread of its own, as 028's start chain opens the plug-in's hosts: under Mono, opening a ServiceHost
            // leaves an ambient transaction on the opening thread, and EF work there would enlist in it and keep the
            // database locked.
            ClientServicePluginTests.OnItsOwnThread(() =>
            {
                // Built on the plug-in's host, so service calls reach the same router and
                // processor that the plug-in itself uses.
                _host = new ServiceHost(new CoCoSService(plugin.PluginHost), new Uri(Address));
                _host.Open();
            });
        }

        /// <summary>
        /// Abort drops the host without waiting for sessions that are still open.
        /// </summary>
        public void Dispose() => _host.Abort();
    }

    public class ClientServicePluginTests : IClassFixture<Server>
    {
        private readonly Server _server;

        public ClientServicePluginTests(Server server)
        {
            _server = server;
        }

        /// <summary>
        /// Binding to port 0 lets the system choose an unused port; the listener is stopped again
        /// so the caller can bind that port itself.
        /// </summary>
        internal static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>Mono's WCF leaves an ambient transaction on the thread that opens a host or a channel.</summary>
        internal static void OnItsOwnThread(Action action)
        {
            // An exception on the worker thread is captured and rethrown on the calling thread
            // after Join, keeping its original stack trace, so a failing action fails the test
            // instead of going unobserved.
            ExceptionDispatchInfo failure = null;
            var thread = new Thread(() =>
            {
                try { action(); }
                catch (Exception e) { failure = ExceptionDispatchInfo.Capture(e); }
            });
            thread.Start();
            // Join blocks until the action ends, so to the caller the call is synchronous.
            thread.Join();
            failure?.Throw();
        }

        [Fact]
        public void The036ProxysCallsReachTheProcessorAndTheDatabase()
        {
            // Written on the worker thread and read only after OnItsOwnThread has joined it.
            bool titled = false, moved = false;
            OnItsOwnThread(() =>
            {
                var proxy = new ChannelFactory<ICoCoSServiceProxy>(new NetTcpBinding(SecurityMode.None, false),
                    new EndpointAddress(_server.Address)).CreateChannel();
                titled = proxy.UpdateMeetingTitle(_server.MeetingId, "Council");
                // Moving the first item down swaps it with the second: sequences 1 and 2 become 2
                // and 1, as the checks below read back.
                moved = proxy.MoveAgendaItemDown(_server.FirstItem);
                ((ICommunicationObject)proxy).Abort();
            });

            Assert.True(titled);
            Assert.True(moved);
            // A new context reads the rows from the database, so the checks see what the processor
            // stored rather than entities cached here.
            using (var context = new CoCoSEntities())
            {
                Assert.Equal("Council", context.MeetingSet.Single(m => m.Id == _server.MeetingId).Title);
                Assert.Equal(2, context.AgendaItemSet.Single(i => i.Id == _server.FirstItem).Sequence);
                Assert.Equal(1, context.AgendaItemSet.Single(i => i.Id == _server.SecondItem).Sequence);
            }
        }

        /// <summary>
        /// With no meeting prepared or started the processor's active meeting is 0, answered as no id. (Starting one
        /// here fails under Mono: the start's calls to the room service leave an ambient transaction that locks the
        /// database.)
        /// </summary>
        [Fact]
        public void TheCurrentMeetingIdIsTheProcessorsActiveMeeting()
        {
            string meetingId = null;
            OnItsOwnThread(() =>
            {
                var proxy = new ChannelFactory<ICoCoSServiceProxy>(new NetTcpBinding(SecurityMode.None, false),
                    new EndpointAddress(_server.Address)).CreateChannel();
                meetingId = proxy.GetCurrentMeetingId();
                ((ICommunicationObject)proxy).Abort();
            });

            // The missing active meeting arrives as the empty string, not as null.
            Assert.Equal("", meetingId);
        }

        [Fact]
        public void AClientLogsInSubscribesAndReceivesTheEventsPublished()
        {
            OnItsOwnThread(() =>
            {
                // A port of its own, apart from the fixture's host.
                var address = $"net.tcp://127.0.0.1:{FreePort()}/EventPublisher";
                // The mocked plug-in host allows a MeetingManager client and answers with room 4;
                // Login's result is checked against both.
                var router = new Mock<IClientMangerPluginHost>();
                router.Setup(r => r.ClientConnectionAllowed("MeetingManager")).Returns(true);
                router.Setup(r => r.GetServerRoom()).Returns(4);
                var publisher = new SolnoRiaEventPublisherService(router.Object);
                // Hosted on this very publisher instance, so FireEvent on that object reaches the
                // clients subscribed through this host.
                var host = new ServiceHost(publisher);
                host.AddServiceEndpoint(typeof(ICoCoSEventPublisherService), new NetTcpBinding(SecurityMode.None, true), address);
                host.Open();
                var received = new ManualResetEventSlim();
                var callback = new Mock<ICoCoSEventPublisherServiceCallback>();
                // Set up for unit 7 with OnMuted only; a call with any other arguments would not
                // signal the event.
                callback.Setup(c => c.MicUnitEvent(7, MicrophoneState.OnMuted)).Callback(() => received.Set());
                var client = new SolnoRiaEventPublisherServiceClient(new InstanceContext(callback.Object), new NetTcpBinding(SecurityMode.None, true), new EndpointAddress(address));
                try
                {
                    Assert.Equal(LoginState.WrongVersion, client.Login("c1", "MeetingManager", "Tool", "9.9.0.0").State);
                    var login = client.Login("c1", "MeetingManager", "Tool", "1.0.0.0");
                    Assert.Equal(LoginState.Ok, login.State);
                    Assert.Equal(4, login.ServerRoomId);
                    // A successful login registers the connection with the plug-in host, matched
                    // here by its id and its client type.
                    router.Verify(r => r.ClientConnectionAdded(It.Is<ClientConnection>(c => c.Id == "c1" && "MeetingManager".Equals(c.ClientType))));

                    client.Subscribe("c1");
                    // The message names the callback operation and carries its arguments; the
                    // server's OnMuted is expected to arrive as the client proxy's OnMuted.
                    publisher.FireEvent(new MessageBroker("MicUnitEvent", 7, SolnoRia.MicrophoneState.OnMuted));
                    // Delivery is asynchronous, so the test waits up to 10 s.
                    Assert.True(received.Wait(TimeSpan.FromSeconds(10)));
                }
                finally
                {
                    // Aborted in finally, so the channel and the port are released even when an
                    // assertion fails.
                    client.Abort();
                    host.Abort();
                }
            });
        }
    }
}
