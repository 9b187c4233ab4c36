using System;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.ServiceModel;
using System.ServiceProcess;
using System.Threading;
using Moq;
using ServerShared;
using ServerShared.MicStateSharedNs;
using SolnoRia.ClientFramework.Services.Discussion;
using SolnoRia.DataAccess;
using SolnoRia.Processor.Extensions;
using SolnoRia.Processor.SystemToProcessor;
using SolnoRia.Processor.VotingProcessor.VotingQuorum.QuorumCaculate;
using SolnoRia.SystemRouter;
using Xunit;

namespace SolnoRia.Processor.Tests
{
    /// <summary>
    /// The processor as the server starts it: its database (SQLite, beside the server settings of these tests), a
    /// room with the server's GUID, and the routers' ends as mocks.
    /// </summary>
    public class ServerFixture
    {
        public readonly Guid ServerGuid = Guid.NewGuid();
        public readonly DataDealer Dealer;
        public readonly Mock<INotifyToClients> Clients = new Mock<INotifyToClients>();
        public readonly Mock<INotifyToSystem> System = new Mock<INotifyToSystem>();
        public readonly bool Associated;

        public ServerFixture()
        {
            File.Delete(Path.Combine(SettingsHelper.CONFIGFILEFOLDER, "Dalvator_CoCoS.db"));
            var helper = new CoCoSEntitiesHelper();
            helper.CopyDefaultConnectionStringToSettings();
            // Under Mono a WCF channel leaves an ambient transaction on the thread that made it (the jobs call the
            // room service, which is not running): the database connections stay out of it.
            var settings = SettingsHelper.GetInstance(SettingsHelper.CONFIGSERVER);
            settings.ChangeSetting("ConnectionString", settings.GetSetting("ConnectionString").Replace(".db\"", ".db;enlist=False\""));
            helper.CreateNewDatabase();
            using (var context = new CoCoSEntities())
            {
                context.RoomSet.AddObject(new Room { Name = "Room", ServerGUID = ServerGuid });
                context.SaveChanges();
            }
            Dealer = new DataDealer();
            Dealer.RegisterNotifyToClientsObject(Clients.Object);
            Dealer.RegisterNotifyToSystemObject(System.Object);
            using (var context = new CoCoSEntities())
            {
                var synoptic = new RoomSynoptic { Room = context.RoomSet.Single(r => r.ServerGUID == ServerGuid), IsMasterSynoptic = true, Name = "S" };
                var seat = Seat.CreateSeat(Guid.NewGuid(), 1, 0);
                seat.Number = 1;
                seat.Name = "1";
                synoptic.RoomNodes.Add(new RoomSynopticNode { Id = Guid.NewGuid(), RoomNode = seat, Label = "1" });
                context.RoomSynopticSet.AddObject(synoptic);
                context.SaveChanges();
            }
            Associated = Dealer.AssociateRoom(ServerGuid);
        }
    }

    public class ProcessorTests : IClassFixture<ServerFixture>
    {
        private readonly ServerFixture _server;
        private IClientsToProcessor Client => _server.Dealer.GetClientsToProcessor();

        public ProcessorTests(ServerFixture server)
        {
            _server = server;
        }

        [Fact]
        public void TheServerFindsItsRoomByItsGuid()
        {
            Assert.True(_server.Associated);
            Assert.False(_server.Dealer.AssociateRoom(Guid.NewGuid()));
        }

        [Fact]
        public void MovingAnAgendaItemDownSwapsItWithTheNextOne()
        {
            int first, second;
            using (var context = new CoCoSEntities())
            {
                var meeting = new Meeting { Title = "M", State = "New", DefaultLanguage = new Language { Name = "English" } };
                var agenda = new Agenda { Title = "A", State = "New", Meeting = meeting };
                var a = new AgendaItem { Title = "a", Description = "", State = "New", Agenda = agenda, Sequence = 1, SequenceString = "1" };
                var b = new AgendaItem { Title = "b", Description = "", State = "New", Agenda = agenda, Sequence = 2, SequenceString = "2" };
                context.AgendaItemSet.AddObject(a);
                context.AgendaItemSet.AddObject(b);
                context.SaveChanges();
                first = a.Id;
                second = b.Id;
            }

            Assert.True(Client.MoveAgendaItemDown(first));
            _server.Clients.Verify(c => c.AgendaItemMoveDownReturn(first));
            // The last item stays last.
            Assert.True(Client.MoveAgendaItemDown(first));

            using (var context = new CoCoSEntities())
            {
                Assert.Equal(2, context.AgendaItemSet.Single(i => i.Id == first).Sequence);
                Assert.Equal(1, context.AgendaItemSet.Single(i => i.Id == second).Sequence);
            }
        }
    
        [Fact]
        public void TheCentralUnitsMicrophoneStatesMoveASeatBetweenRequestsAndSpeakers()
        {
            var microphones = (IMicrophoneControlChanged)_server.Dealer.GetSystemToProcessor();
            var seat = _server.Dealer.Data.Rooms.GetSeatBySeatNumber(1);

            microphones.MicStateChanged(1, AudioInputState.Request);
            Assert.True(_server.Dealer.MicrophoneManager.GetRequests().Contains(seat));
            microphones.MicStateChanged(1, AudioInputState.On);
            Assert.False(_server.Dealer.MicrophoneManager.GetRequests().Contains(seat));
            Assert.Equal(new[] { seat.Id }, _server.Dealer.MicrophoneManager.GetSpeakers().GetSeatIds());
            _server.Clients.Verify(c => c.MicEvent(It.Is<Guid[][]>(lists => lists[0].SequenceEqual(new[] { seat.Id })), It.IsAny<int[][]>()));
            microphones.MicStateChanged(1, AudioInputState.Off);
            Assert.Empty(_server.Dealer.MicrophoneManager.GetSpeakers().GetSeatIds());
        }

        [Fact]
        public void TheCentralUnitsConnectionRunsTheConnectJobThroughTheSystemRouter()
        {
            var plugin = new Mock<ICommPlugin>();
            plugin.SetupGet(p => p.PluginName).Returns("Plixus Engine");
            plugin.SetupProperty(p => p.PluginHoster);
            var container = new CompositionContainer(new TypeCatalog(typeof(SystemManager)));
            container.ComposeExportedValue("CentralUnitCommunicationPlugin", plugin.Object);
            container.GetExportedValue<SystemManager>("SystemRouter").RegisterSystemToProcessorObject(_server.Dealer.GetSystemToProcessor());
            // The connect job waits for the room service (a Windows service) and its link to the central unit.
            var roomService = _server.Dealer.RoomServiceManagement;
            typeof(RoomServiceManagement).GetProperty("RoomServiceStatus").SetValue(roomService, ServiceControllerStatus.Running);
            typeof(RoomServiceManagement).GetProperty("RoomServiceErsConnection").SetValue(roomService, true);
            typeof(RoomServiceManagement).GetProperty("IsRoomServiceReadyToConnect").SetValue(roomService, true);

            // What the central-unit plug-in (042) reports once its PRIDEREN and ERS channels are up.
            plugin.Object.PluginHoster.NotifyPluginState(PluginState.Connected);

            for (int i = 0; i < 100 && _server.Dealer.SystemPluginState != PluginState.Connected; i++)
                Thread.Sleep(100);
            Assert.Equal(PluginState.Connected, _server.Dealer.SystemPluginState);
            _server.Clients.Verify(c => c.SystemConnectionChanged(true, It.IsAny<GeneralResult>()));
        }

        [Fact]
        public void AMeetingStartedThroughTheProcessorIsFoundRunningInTheRoom()
        {
            // With its conference settings, as the tools save a meeting (else they are the room service's, not running here).
            var saved = Client.SaveMeeting(new Meeting { Title = "Started", ConferenceSettings = new ConferenceSettings(), CoCoSEditState = ObjectState.Added });
            Assert.Equal(ProcessorState.Ok, saved.State);

            Assert.Equal(ProcessorState.Ok, Client.SetMeetingState(saved.Id, MeetingStatus.Prepared).State);
            Assert.Equal(ProcessorState.Ok, Client.SetMeetingState(saved.Id, MeetingStatus.Running).State);

            Assert.Equal(saved.Id, _server.Dealer.Data.Meetings.CheckForRunningMeetingInRoom()?.Id);
            // The tools read the room's conference state under the first commit's names.
            _server.Clients.Verify(c => c.ConferenceStateChanged(saved.Id, It.IsAny<Meeting>(), ConferenceStatus.MeetingPrepared));
            _server.Clients.Verify(c => c.ConferenceStateChanged(saved.Id, It.IsAny<Meeting>(), ConferenceStatus.MeetingActivated));
            Free(saved.Id);
        }

        /// <summary>The room service's discussion service as far as an empty meeting asks it: the room's default settings.</summary>
        [ServiceContract(Name = "IDiscussionService", Namespace = "http://tempuri.org/")]
        public interface IDiscussionDefaults
        {
            [OperationContract]
            RoomConferenceSettings GetDefaultRoomConferenceSettings();
        }

        [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
        public class DiscussionDefaults : IDiscussionDefaults
        {
            public RoomConferenceSettings GetDefaultRoomConferenceSettings() => new RoomConferenceSettings { MaximumNumberOfSpeakers = 4 };
        }

        [Fact]
        public void AnEmptyMeetingIsSavedPreparedAndStartedInOneCall()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var address = $"net.tcp://127.0.0.1:{((IPEndPoint)probe.LocalEndpoint).Port}/Discussion";
            probe.Stop();
            var roomService = Service<IDiscussionService>.ChannelFactory;
            using (var host = new ServiceHost(new DiscussionDefaults()))
            {
                host.AddServiceEndpoint(typeof(IDiscussionDefaults), new NetTcpBinding(SecurityMode.None), address);
                host.Open();
                Service<IDiscussionService>.ChannelFactory = new ChannelFactory<IDiscussionService>(new NetTcpBinding(SecurityMode.None), address);
                try
                {
                    Assert.True(Client.StartEmptyMeeting(out var id, "Empty", DateTime.Now, DateTime.Now.AddHours(1), 0, 0, 0));

                    Assert.Equal(id, _server.Dealer.Data.Meetings.CheckForRunningMeetingInRoom()?.Id);
                    Free(id);
                }
                finally
                {
                    Service<IDiscussionService>.ChannelFactory = roomService;
                }
            }
        }

        [Fact]
        public void AMeetingLeftRunningIsStartedAgainWhenTheServerStarts()
        {
            var saved = Client.SaveMeeting(new Meeting { Title = "Left running", ConferenceSettings = new ConferenceSettings(), CoCoSEditState = ObjectState.Added });
            using (var context = new CoCoSEntities())
            {
                context.MeetingSet.Single(m => m.Id == saved.Id).State = MeetingStatus.Running.ToString();
                context.SaveChanges();
            }
            // A server just started has prepared nothing.
            _server.Dealer.MeetingManager.StateBeforeMeetingPrepared = null;

            // What the server's start (028's SetMeetingHandler) does with it.
            var left = _server.Dealer.Data.Meetings.CheckForRunningMeetingInRoom();
            Assert.Equal(saved.Id, left?.Id);
            Assert.Equal(ProcessorState.Ok, _server.Dealer.MeetingManager.SetMeetingState(left.Id, left.MeetingState).State);

            _server.Clients.Verify(c => c.ConferenceStateChanged(saved.Id, It.IsAny<Meeting>(), ConferenceStatus.MeetingActivated));
            Free(saved.Id);
        }

        /// <summary>
        /// The room free again for the next test: the meeting stored as ended and the conference state reset, as the
        /// processor's reset leaves them (ending it through the processor needs the room service, not running here).
        /// </summary>
        private void Free(int meetingId)
        {
            using (var context = new CoCoSEntities())
            {
                context.MeetingSet.Single(m => m.Id == meetingId).State = MeetingStatus.Ended.ToString();
                context.SaveChanges();
            }
            typeof(ConferenceData).GetMethod("ResetConferenceState", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(_server.Dealer.Data, null);
        }

        [Fact]
        public void AUnitThatDropsOutIsAFaultAndOfflineUntilItComesBack()
        {
            using (var context = new CoCoSEntities())
            {
                context.UnitSet.AddObject(new ChannelSelectorUnit
                {
                    Id = Guid.NewGuid(), RoomId = context.RoomSet.Single(r => r.ServerGUID == _server.ServerGuid).Id, UnitFamilyInfo = "",
                    UnitTypeInfo = "", SerialNumber = "7", SystemUnitType = "", SystemUnitId = 7, UnitCapabilitiesInfo = "I"
                });
                context.SaveChanges();
            }
            _server.Dealer.Data.Rooms.Cache();
            var centralUnit = (IMicrophoneControlChanged)_server.Dealer.GetSystemToProcessor();

            centralUnit.UnitUpdated(new UnitDetail { SystemUnitId = 7, Status = UnitState.OFFLINE });
            Assert.Equal(FaultState.Active, _server.Dealer.GetUnitFault(7));
            Assert.True(_server.Dealer.Data.Rooms.GetUnitFromCache(7).IsOffline);
            centralUnit.UnitUpdated(new UnitDetail { SystemUnitId = 7, Status = UnitState.ONLINE });
            Assert.False(_server.Dealer.Data.Rooms.GetUnitFromCache(7).IsOffline);
        }

        [Fact]
        public void NoLicenceIsLoadedSoEveryModuleIsRefused()
        {
            Assert.Null(Client.GetLicense());
            Assert.Equal(ProcessorState.ExecutionError, Client.GetLicenseModule("Voting").State);
            Client.getLicenseParameters("Documents", out var valid);
            Assert.False(valid);
        }

        [Fact]
        public void TheProcessorHubHandsItselfToTheTcastProcessor()
        {
            var hub = new SolnoRia.Processor.Implementations.GlobleProcessor();
            Assert.Same(hub, hub.TcastProcessor.Globle);
        }

        [Theory]
        [InlineData(true, 10, 6, 5, false)]
        [InlineData(false, 10, 50, 5, true)]
        [InlineData(false, 0, 50, 0, true)]
        public void QuorumIsACountWhenAbsoluteAndAPercentageOtherwise(bool absolute, int total, int quorum, int present, bool passed)
        {
            var calculator = QuorumCaclulatorFactory.CreateQuorumCaculator(new VotingAgendaItem { IsQuorumAbsolute = absolute });
            Assert.Equal(passed, calculator.Calculate(total, quorum, present).IsPassed);
        }
    }
}
