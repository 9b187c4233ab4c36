using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using System.ServiceProcess;
using System.Threading;
using Moq;
using ServerShared;
using ServerShared.MicStateSharedNs;
using SolnoRia.DataAccess;
using SolnoRia.Processor.Mapping;
using SolnoRia.Processor.SystemToProcessor;
using SolnoRia.Processor.VotingProcessor.VotingQuorum.QuorumCaculate;
using SolnoRia.SystemRouter;
using Xunit;
using Discussion = SolnoRia.ClientFramework.Services.Discussion;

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
        private readonly Lazy<Meeting> _running;

        /// <summary>
        /// A meeting with a delegate on seat 1 and individual speech time, in the fixed-seat login method as the tools
        /// store it (1), prepared and started through the processor the first time a test asks for it.
        /// </summary>
        public Meeting RunningMeeting => _running.Value;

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
            _running = new Lazy<Meeting>(StartMeeting);
        }

        private Meeting StartMeeting()
        {
            var meeting = new Meeting
            {
                Title = "Running", State = "New", MeetingAuthenticationMod = 1, DefaultLanguage = new Language { Name = "English" },
                ConferenceSettings = new ConferenceSettings(), Agenda = new Agenda { Title = "A", State = "New" },
                IndividualSpeechTimeSettings = IndividualSpeechTimeSettings.CreateIndividualSpeechTimeSettings(0, TimeSpan.FromMinutes(5), TimeSpan.FromMinutes(1), false, TimeSpan.Zero, TimeSpan.Zero, false),
            };
            meeting.IndividualSpeechTimeSettings.IsEnabled = true;
            using (var context = new CoCoSEntities())
            {
                var user = User.CreateUser(0, "Delegate", "One", Guid.NewGuid(), DateTime.Today, "1", "", "");
                meeting.MeetingUsers.Add(new MeetingUser { User = user, SeatId = Dealer.Data.Rooms.GetSeatBySeatNumber(1).Id });
                meeting.MeetingRooms.Add(new MeetingRoom { Room = context.RoomSet.Single(r => r.ServerGUID == ServerGuid) });
                context.MeetingSet.AddObject(meeting);
                context.SaveChanges();
            }
            var client = Dealer.GetClientsToProcessor();
            Assert.Equal(ProcessorState.Accepted, client.SetMeetingState(meeting.Id, MeetingStatus.Prepared).State);
            Assert.Equal(ProcessorState.Accepted, client.SetMeetingState(meeting.Id, MeetingStatus.Running).State);
            return meeting;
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
        public void TheToolsMicrophoneModesReachTheDiscussionServiceAndComeBackUnderTheirNames()
        {
            // As MicrophoneManagement hands the settings to the room service's discussion service and reads them back.
            foreach (var (mode, sent) in new[] { (MicMode.Operator, Discussion.MicrophoneMode.Other), (MicMode.OnlyRequest, Discussion.MicrophoneMode.Request),
                (MicMode.Request, Discussion.MicrophoneMode.Group), (MicMode.DirectSpeak, Discussion.MicrophoneMode.Direct_Access) })
            {
                var settings = new MicrophoneGlobalSettings { ConferenceMode = new OperationMode { Mode = mode } }.Translate<Discussion.RoomConferenceSettings>();
                Assert.Equal(sent, settings.MicrophoneMode);
                Assert.Equal(mode, settings.Translate<MicrophoneGlobalSettings>().ConferenceMode.Mode);
            }
        }

        [Fact]
        public void AClientsMessageReachesTheOperatorsAndTheDelegatesUnits()
        {
            var toOperators = new ManualResetEventSlim();
            var toUnits = new ManualResetEventSlim();
            _server.Clients.Setup(c => c.MessageSent(It.IsAny<Message>())).Callback(() => toOperators.Set());
            _server.System.Setup(s => s.NotifyMsgToAll(It.IsAny<Message>())).Callback(() => toUnits.Set());

            // As the operators tool writes its targets (036's MessageVm).
            Assert.True(Client.SendMessage(new Message
            {
                Sender = new MessageTarget { ID = "op1", Name = "Operator 1", Type = MessageTargetType.Operator },
                Receiver = new List<MessageTarget>
                {
                    new MessageTarget { ID = "op2", Name = "Operator 2", Type = MessageTargetType.Operator },
                    new MessageTarget { ID = "5", Name = "Delegate 5", Type = MessageTargetType.Delegate },
                },
                Content = "Hello",
            }));
            Assert.True(toOperators.Wait(5000));
            Assert.True(toUnits.Wait(5000));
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
        public void AMeetingStartedThroughTheProcessorIsFoundRunningInTheRoomAndOpenedOnTheCentralUnit()
        {
            // With its conference settings, as the tools save a meeting (else they are the room service's, not running here).
            var saved = Client.SaveMeeting(new Meeting { Title = "Started", ConferenceSettings = new ConferenceSettings(), CoCoSEditState = ObjectState.Added });
            Assert.Equal(ProcessorState.OK, saved.State);
            var id = _server.RunningMeeting.Id;

            Assert.Equal(id, _server.Dealer.Data.Meetings.CheckForRunningMeetingInRoom()?.Id);
            // The meeting's start reaches the central unit with its agenda.
            _server.System.Verify(s => s.NotifyMeetingStatusToMulticos(id, MultiCosMeetingState.SessionOpening));
            _server.System.Verify(s => s.NotifyAgendaToCd(It.IsAny<Agenda>()));
        }

        [Fact]
        public void AMeetingAsTheToolsFetchItComesWithItsAgendaAndDelegates()
        {
            // As 036's MeetingDataVm asks. (The pick list's query needs SQL Server: SQLite has no APPLY join.)
            var meeting = Client.GetMeeting(_server.RunningMeeting.Id, MeetingOptions.AllOptions);
            Assert.NotNull(meeting.Agenda);
            Assert.Single(meeting.MeetingUsers);
            // The fixed-seat meeting counts its seated delegate.
            _server.Clients.Verify(c => c.DelegateNumberWithVotingRight(1, It.IsAny<int>()));
        }

        [Fact]
        public void TheCentralUnitsMicrophoneOfADelegateIsLoggedRunsTheSpeechTimerAndReachesTheApi()
        {
            var meeting = _server.RunningMeeting;
            var microphones = (IMicrophoneControlChanged)_server.Dealer.GetSystemToProcessor();
            var delegateId = _server.Dealer.LoginData.FetchSeat(1).OnSeatMeetingUser.Id;
            var timer = _server.Dealer.TimerManager.TimersForDelegates[delegateId];

            microphones.MicStateChanged(1, AudioInputState.Request);
            _server.Clients.Verify(c => c.MeetingMicrophoneRequestUpdated(meeting.Id, It.IsAny<MicrophoneRequest>()));
            microphones.MicStateChanged(1, AudioInputState.On);
            Assert.False(timer.IsPaused);
            _server.Clients.Verify(c => c.MeetingMicrophoneSpeakBehaviorUpdated(meeting.Id, It.IsAny<MicrophoneSpeakBehavior>()));
            _server.Clients.Verify(c => c.CoConApiMicStateChangedInRunningMeeting(It.Is<MeetingUser>(u => u.Id == delegateId), It.IsAny<Seat>(), MicrophoneState.On));
            microphones.MicStateChanged(1, AudioInputState.Off);
            Assert.True(timer.IsPaused);
        }

        [Fact]
        public void NoLicenceIsLoadedSoEveryModuleIsRefused()
        {
            Assert.Null(Client.GetLicense());
            Assert.Equal(ProcessorState.Error, Client.GetLicenseModule("Voting").State);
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
