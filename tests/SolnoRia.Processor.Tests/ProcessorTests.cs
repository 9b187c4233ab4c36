/*
 * Builds one processor per test class, as the server would run it, and tests it through its client
 * and system interfaces. ServerFixture deletes and recreates the SQLite database, stores a room
 * with one master synoptic holding seat 1 and its microphone unit 21, and wires a DataDealer to
 * mocked client and system notifiers before associating the room. xUnit shares that one fixture
 * across all ProcessorTests. The running meeting, the mocks' setups and their recorded calls
 * therefore carry over from test to test, and a Verify can match a call an earlier test made.
 * Tests that start their own meeting call FreeRoom first and Free afterwards. Reflection puts
 * mocked authority APIs into the authority manager, marks the room service ready, and resets the
 * conference state.
 */
using System;
using System.Collections.Generic;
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
using CoConServiceApiClient.Api;
using AuthorityInfo = CoConServiceApiClient.Model.AuthorityInfo;
using Moq;
using ServerShared;
using ServerShared.MicStateSharedNs;
using SolnoRia.ClientFramework.Services.Discussion;
using SolnoRia.DataAccess;
using SolnoRia.Processor.Extensions;
using SolnoRia.Processor.Mapping;
using SolnoRia.Processor.Processors;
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
        /// <summary>
        /// A fresh GUID per fixture; the room stored below carries it, and AssociateRoom looks the
        /// room up by it.
        /// </summary>
        public readonly Guid ServerGuid = Guid.NewGuid();
        public readonly DataDealer Dealer;
        public readonly Mock<INotifyToClients> Clients = new Mock<INotifyToClients>();
        public readonly Mock<INotifyToSystem> System = new Mock<INotifyToSystem>();
        /// <summary>
        /// The result of AssociateRoom, kept for the test that checks it.
        /// </summary>
        public readonly bool Associated;
        public ServerFixture()
        {
            // The database file is deleted so every run starts from an empty schema.
            File.Delete(Path.Combine(SettingsHelper.CONFIGFILEFOLDER, "Dalvator_CoCoS.db"));
            var helper = new CoCoSEntitiesHelper();
            helper.CopyDefaultConnectionStringToSettings();
            // Under Mono a WCF channel leaves an ambient transaction on the thread that made it (the jobs call the
            // room service, which is not running): the database connections stay out of it.
            var settings = SettingsHelper.GetInstance(SettingsHelper.CONFIGSERVER);
            // Only a connection string containing .db followed by a closing quote is changed, for
            // example ...Dalvator_CoCoS.db" becomes ...Dalvator_CoCoS.db;enlist=False"; any other
            // form is left as it is.
            settings.ChangeSetting("ConnectionString", settings.GetSetting("ConnectionString").Replace(".db\"", ".db;enlist=False\""));
            helper.CreateNewDatabase();
            using (var context = new CoCoSEntities())
            {
                // The room must be saved before the dealer is created and before the synoptic
                // below reads it back by its GUID.
                context.RoomSet.AddObject(new Room { Name = "Room", ServerGUID = ServerGuid });
                context.SaveChanges();
            }
            // The dealer gets both notifiers before the room is associated, so everything it
            // reports goes to the mocks.
            Dealer = new DataDealer();
            Dealer.RegisterNotifyToClientsObject(Clients.Object);
            Dealer.RegisterNotifyToSystemObject(System.Object);
            using (var context = new CoCoSEntities())
            {
                // The master synoptic ties seat 1 to the room through a synoptic node; the seat's
                // unit has system id 21, the number the central-unit tests use.
                var synoptic = new RoomSynoptic { Room = context.RoomSet.Single(r => r.ServerGUID == ServerGuid), IsMasterSynoptic = true, Name = "S" };
                var seat = Seat.CreateSeat(Guid.NewGuid(), 1, 0);
                seat.Number = 1;
                seat.Name = "1";
                var unit = MicrophoneUnit.CreateMicrophoneUnit(Guid.NewGuid(), synoptic.Room.Id, "uniCOS", "Mic", "S21", false, "Mic", 21, 0);
                // Capability M is stored on the unit, and the microphone tests rely on this unit.
                unit.UnitCapabilitiesInfo = "M";
                seat.Units.Add(unit);
                synoptic.RoomNodes.Add(new RoomSynopticNode { Id = Guid.NewGuid(), RoomNode = seat, Label = "1" });
                context.RoomSynopticSet.AddObject(synoptic);
                context.SaveChanges();
            }
            // Association happens last, once the seat and unit are in the database.
            Associated = Dealer.AssociateRoom(ServerGuid);
        }

        /// <summary>
        /// Null until a test asks for the meeting, and again after Free ends it.
        /// </summary>
        private Meeting _running;

        /// <summary>
        /// The meeting the tests run in: a delegate on seat 1, an agenda and individual speech time, in the fixed-seat
        /// login method as the tools store it (1), prepared and started through the processor by the first test that
        /// asks; one meeting runs at a time, and ending one needs the room service.
        /// </summary>
        public Meeting RunningMeeting => _running ??= StartMeeting();

        public int RunningMeetingId => RunningMeeting.Id;

        /// <summary>
        /// The meeting is stored with a delegate on seat 1 and the fixture's room, then moved to
        /// Prepared and then to Running through the processor; each step must return Ok.
        /// </summary>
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
                // The seat id comes from the dealer's room data, which association filled.
                meeting.MeetingUsers.Add(new MeetingUser { User = user, SeatId = Dealer.Data.Rooms.GetSeatBySeatNumber(1).Id });
                meeting.MeetingRooms.Add(new MeetingRoom { Room = context.RoomSet.Single(r => r.ServerGUID == ServerGuid) });
                context.MeetingSet.AddObject(meeting);
                context.SaveChanges();
            }
            var client = Dealer.GetClientsToProcessor();
            // The meeting is prepared before it is run; each transition is asserted so a refusal
            // fails the first test that needs the meeting.
            Assert.Equal(ProcessorState.Ok, client.SetMeetingState(meeting.Id, MeetingStatus.Prepared).State);
            Assert.Equal(ProcessorState.Ok, client.SetMeetingState(meeting.Id, MeetingStatus.Running).State);
            return meeting;
        }

        /// <summary>
        /// The room free again: the meeting stored as ended and the conference state reset, as the processor's reset
        /// leaves them (ending it through the processor needs the room service, not running here).
        /// </summary>
        public void Free(int meetingId)
        {
            using (var context = new CoCoSEntities())
            {
                // The stored state is set to Ended directly, without going through the processor.
                context.MeetingSet.Single(m => m.Id == meetingId).State = MeetingStatus.Ended.ToString();
                context.SaveChanges();
            }
            // The non-public ResetConferenceState is called through reflection on the dealer's
            // data, clearing the running conference the processor holds in memory.
            typeof(ConferenceData).GetMethod("ResetConferenceState", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Dealer.Data, null);
            // Only when the tests' own meeting is ended is it forgotten, so the next
            // RunningMeeting call starts a new one.
            if (meetingId == _running?.Id)
                _running = null;
        }

        /// <summary>The room free of the tests' running meeting, for a test that starts one of its own.</summary>
        public void FreeRoom()
        {
            // Does nothing when no test has started the shared meeting.
            if (_running != null)
                Free(_running.Id);
        }
    }

    public partial class ProcessorTests : IClassFixture<ServerFixture>
    {
        private readonly ServerFixture _server;
        /// <summary>
        /// Fetched from the dealer on each use.
        /// </summary>
        private IClientsToProcessor Client => _server.Dealer.GetClientsToProcessor();

        public ProcessorTests(ServerFixture server)
        {
            _server = server;
        }

        [Fact]
        public void TheServerFindsItsRoomByItsGuid()
        {
            Assert.True(_server.Associated);
            // An unknown GUID must not match the stored room.
            Assert.False(_server.Dealer.AssociateRoom(Guid.NewGuid()));
        }

        [Fact]
        public void MovingAnAgendaItemDownSwapsItWithTheNextOne()
        {
            // The two items are stored in their own meeting with sequences 1 and 2.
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

            // The first call swaps the sequences to 2 and 1 and tells the clients which item
            // moved.
            Assert.True(Client.MoveAgendaItemDown(first));
            _server.Clients.Verify(c => c.AgendaItemMoveDownReturn(first));
            // The last item stays last.
            Assert.True(Client.MoveAgendaItemDown(first));

            using (var context = new CoCoSEntities())
            {
                // Checks the outcome of both calls: first at 2, second at 1.
                Assert.Equal(2, context.AgendaItemSet.Single(i => i.Id == first).Sequence);
                Assert.Equal(1, context.AgendaItemSet.Single(i => i.Id == second).Sequence);
            }
        }
    
        [Fact]
        public void TheCentralUnitsMicrophoneStatesMoveASeatBetweenRequestsAndSpeakers()
        {
            // The processor's system side also takes microphone state changes, the way the central
            // unit reports them.
            var microphones = (IMicrophoneControlChanged)_server.Dealer.GetSystemToProcessor();
            var seat = _server.Dealer.Data.Rooms.GetSeatBySeatNumber(1);

            // The central unit reports by unit id; unit 1 is resolved to the seat that the
            // assertions expect.
            microphones.MicStateChanged(1, AudioInputState.Request);
            Assert.True(_server.Dealer.MicrophoneManager.GetRequests().Contains(seat));
            microphones.MicStateChanged(1, AudioInputState.On);
            Assert.False(_server.Dealer.MicrophoneManager.GetRequests().Contains(seat));
            // Turning the microphone on takes the seat out of the requests and makes it the only
            // speaker.
            Assert.Equal(new[] { seat.Id }, _server.Dealer.MicrophoneManager.GetSpeakers().GetSeatIds());
            // The first list in the microphone event must hold just this seat's id.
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
                // Direct speaking has no request queue.
                Assert.Equal(mode == MicMode.DirectSpeak ? 0 : 200, settings.Translate<MicrophoneGlobalSettings>().ConferenceMode.MaximumAllowedRequest);
            }
        }

        [Fact]
        public void AClientsMessageReachesTheOperatorsAndTheDelegatesUnits()
        {
            // The notifiers may be called on another thread, so events record the calls and the
            // test waits up to five seconds for each.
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
            // What the central-unit plug-in (042) reports once its PRIDEREN and ERS channels are up.
            CentralUnit().NotifyPluginState(PluginState.Connected);

            // Polls up to 100 times at 100 ms, about ten seconds, because the connect job runs
            // after the report returns.
            for (int i = 0; i < 100 && _server.Dealer.SystemPluginState != PluginState.Connected; i++)
                Thread.Sleep(100);
            Assert.Equal(PluginState.Connected, _server.Dealer.SystemPluginState);
            // The clients must have been told that the system connection is up.
            _server.Clients.Verify(c => c.SystemConnectionChanged(true, It.IsAny<GeneralResult>()));
        }

        [Fact]
        public void AMeetingStartedThroughTheProcessorIsFoundRunningInTheRoomAndOpenedOnTheCentralUnit()
        {
            // With its conference settings, as the tools save a meeting (else they are the room service's, not running here).
            var saved = Client.SaveMeeting(new Meeting { Title = "Started", ConferenceSettings = new ConferenceSettings(), CoCoSEditState = ObjectState.Added });
            Assert.Equal(ProcessorState.Ok, saved.State);
            // Starts the shared meeting if no test has yet.
            var id = _server.RunningMeetingId;

            // The room's running meeting, read back from the data, must be the one started.
            Assert.Equal(id, _server.Dealer.Data.Meetings.CheckForRunningMeetingInRoom()?.Id);
            // The tools read the room's conference state: prepared, then activated.
            _server.Clients.Verify(c => c.ConferenceStateChanged(id, It.IsAny<Meeting>(), ConferenceStatus.MeetingPrepared));
            _server.Clients.Verify(c => c.ConferenceStateChanged(id, It.IsAny<Meeting>(), ConferenceStatus.MeetingActivated));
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
            // The delegate on seat 1 has an individual speech timer because the meeting enables
            // individual speech time.
            var delegateId = _server.Dealer.LoginData.FetchSeat(1).OnSeatMeetingUser.Id;
            var timer = _server.Dealer.TimerManager.TimersForDelegates[delegateId];

            microphones.MicStateChanged(1, AudioInputState.Request);
            _server.Clients.Verify(c => c.MeetingMicrophoneRequestUpdated(meeting.Id, It.IsAny<MicrophoneRequest>()));
            microphones.MicStateChanged(1, AudioInputState.On);
            // The timer runs while the microphone is on and is paused again when it goes off.
            Assert.False(timer.IsPaused);
            _server.Clients.Verify(c => c.MeetingMicrophoneSpeakBehaviorUpdated(meeting.Id, It.IsAny<MicrophoneSpeakBehavior>()));
            // The API notification must name this delegate and the On state.
            _server.Clients.Verify(c => c.CoConApiMicStateChangedInRunningMeeting(It.Is<MeetingUser>(u => u.Id == delegateId), It.IsAny<Seat>(), MicrophoneState.On));
            microphones.MicStateChanged(1, AudioInputState.Off);
            Assert.True(timer.IsPaused);
        }

        [Fact]
        public void AVoteStartedPausedAndStoppedThroughTheProcessorReachesTheClientsUnderTheirNames()
        {
            // The item gets a 50 majority and empty speech time settings so it can be stored and
            // activated.
            ActivateVote(new VotingAgendaItem { Title = "Vote", Description = "", State = "New", VoteState = "New", Sequence = 1, SequenceString = "1", MajorityValue = 50, AgendaItemSpeechTimeSettings = new AgendaItemSpeechTimeSettings() });

            // The steps go start, pause, resume and stop, and each status is read back through the
            // client.
            Client.StartVoting();
            Assert.Equal(VotingStatus.VotingStarted, Client.GetVotingStatus());
            Client.PauseVoting();
            Assert.Equal(VotingStatus.VotingPaused, Client.GetVotingStatus());
            Client.ResumeVoting();
            // The vote is stopped with true, after which its result can be retrieved.
            Client.StopVoting(true);

            Assert.Equal(VotingStatus.VotingStopped, Client.GetVotingStatus());
            Client.RetrieveVotingResult();
            // Every status in the cycle, from initialisation to retrieval, must have reached the
            // clients.
            foreach (var status in new[] { VotingStatus.VotingInitialized, VotingStatus.VotingStarted, VotingStatus.VotingPaused, VotingStatus.VotingStopped, VotingStatus.VotingRetrieved })
                _server.Clients.Verify(c => c.VotingStatusChanged(status, It.IsAny<string>()));
            // The result stored when the vote stopped (nobody voted), not the running count.
            Assert.NotEqual(0, Client.GetRetrieveVotingResult().Id);
        }

        /// <summary>
        /// Saves a voting item with a Yes and a No option in the running meeting's agenda and activates it. The vote takes
        /// its proxies (authorities) from the room service, not running here: it has none.
        /// </summary>
        private int ActivateVote(VotingAgendaItem item)
        {
            // The item joins the running meeting's agenda, so the meeting must already be running.
            using (var context = new CoCoSEntities())
            {
                item.Agenda = context.MeetingSet.Include("Agenda").Single(m => m.Id == _server.RunningMeetingId).Agenda;
                // Two options with choices 0 and 1, neither of them abstain.
                item.VotingOptions.Add(new VotingOption { Name = "Yes", Description = "", Index = 0, OptionChoice = 0, LedColor = "green", IsAbstain = false });
                item.VotingOptions.Add(new VotingOption { Name = "No", Description = "", Index = 1, OptionChoice = 1, LedColor = "red", IsAbstain = false });
                context.AgendaItemSet.AddObject(item);
                context.SaveChanges();
            }
            // The item is activated before the authority APIs are replaced.
            Client.ActivateSelectedItem(item.Id);
            var authorities = typeof(AuthorityManagement);
            // The private API fields are set through reflection to mocks that return empty lists,
            // so the vote sees no proxies.
            authorities.GetField("_authoritiesApi", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(_server.Dealer.AuthorityManager,
                Mock.Of<IAuthoritiesApi>(a => a.AuthoritiesGetAllActiveAuthoritiesByTime() == new List<AuthorityInfo>()));
            authorities.GetField("_meetingsApi", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(_server.Dealer.AuthorityManager,
                Mock.Of<IMeetingsApi>(m => m.MeetingsGetAuthoritiesForMeeting(It.IsAny<string>()) == new List<AuthorityInfo>()));
            return item.Id;
        }

        /// <summary>
        /// The system router's host, as the central-unit plug-in (042) reports to the processor through it; the connect job
        /// waits for the room service (a Windows service) and its link to the central unit, marked ready.
        /// </summary>
        private ICommPluginHost CentralUnit()
        {
            // The mocked plug-in keeps whatever host the composition assigns to PluginHoster.
            var plugin = new Mock<ICommPlugin>();
            plugin.SetupGet(p => p.PluginName).Returns("Plixus Engine");
            plugin.SetupProperty(p => p.PluginHoster);
            // MEF builds the SystemManager, imports the plug-in under its contract name, and hands
            // the manager the processor's system interface.
            var container = new CompositionContainer(new TypeCatalog(typeof(SystemManager)));
            container.ComposeExportedValue("CentralUnitCommunicationPlugin", plugin.Object);
            container.GetExportedValue<SystemManager>("SystemRouter").RegisterSystemToProcessorObject(_server.Dealer.GetSystemToProcessor());
            var roomService = _server.Dealer.RoomServiceManagement;
            // The room service is marked running, linked and ready through reflection, so the
            // connect job has no service to wait for.
            typeof(RoomServiceManagement).GetProperty("RoomServiceStatus").SetValue(roomService, ServiceControllerStatus.Running);
            typeof(RoomServiceManagement).GetProperty("RoomServiceErsConnection").SetValue(roomService, true);
            typeof(RoomServiceManagement).GetProperty("IsRoomServiceReadyToConnect").SetValue(roomService, true);
            // The host is what the plug-in reports through; each call to this method builds a new
            // router.
            return plugin.Object.PluginHoster;
        }

        /// <summary>Runs the job in the fixture's running meeting.</summary>
        private void InAMeeting(Action<int> job) => job(_server.RunningMeetingId);

        private static void Within(Action check)
        {
            // Tries the check up to 50 times, 100 ms apart (about five seconds), swallowing each
            // failure.
            for (int i = 0; i < 50; i++)
            {
                try { check(); return; }
                catch (Exception) { Thread.Sleep(100); }
            }
            // The last attempt is outside the try, so its assertion failure reaches the test.
            check();
        }

        [Fact]
        public void ASeatsDelegateStateReachesTheCentralUnitAndTheClientsUnderTheNamesTheyRead()
        {
            var centralUnit = CentralUnit();
            InAMeeting(_ =>
            {
                // A code no delegate has, typed on the seat's unit (21).
                centralUnit.DelegateAuthenticationRequest(21, LoginAuthenticationType.Keypad, new KeypadAuthenticationData { Keypad_login_code = "none" });
                Within(() => _server.System.Verify(s => s.NotifyDelegateOnSeatStatusToCd(21, SeatStatus.WrongCredentialsEntered, LoginAuthenticationType.Keypad, 0, It.IsAny<string>(), It.IsAny<int?>())));
                // The clients name the seat by number (1) while the central unit was told the unit
                // id (21).
                _server.Clients.Verify(c => c.DelegateOnSeatStatusChanged(1, LoginAuthenticationType.Keypad, It.IsAny<MeetingUser>(), DelegateOnSeatStatus.WrongCredentialsEntered, It.IsAny<string>()));

                // The link to the central unit drops: every seat is emptied.
                centralUnit.NotifyPluginState(PluginState.Error);
                // After the plug-in reports an error, the unit must be told that no delegate is
                // present, and the clients must see the seat empty with no badge inserted.
                Within(() => _server.System.Verify(s => s.NotifyDelegateOnSeatStatusToCd(21, SeatStatus.NoDelegatePresent, It.IsAny<LoginAuthenticationType>(), 0, It.IsAny<string>(), It.IsAny<int?>())));
                _server.Clients.Verify(c => c.DelegateOnSeatStatusChanged(1, It.IsAny<LoginAuthenticationType>(), It.IsAny<MeetingUser>(), DelegateOnSeatStatus.NoDelegatePresent, It.IsAny<string>()));
                _server.Clients.Verify(c => c.BadgeStateUpdated(It.Is<SeatBadgeState>(b => b.SeatNumber == 1 && b.BadgeState == BadgeState.NoBadgeInserted)));
            });
        }

        [Fact]
        public void TheCentralUnitsSeatRoleSetsTheSeatsPriority()
        {
            var centralUnit = CentralUnit();
            var seat = _server.Dealer.Data.Rooms.GetSeatBySeatNumber(1);

            // The role names the room service (018) gives the central unit, which reports them back.
            centralUnit.SeatRoleChanged(1, "chairman");
            Within(() => Assert.Equal(10, seat.SpeakPriority));
            centralUnit.SeatRoleChanged(1, "delegate");
            Within(() => Assert.Equal(1, seat.SpeakPriority));
        }

        [Fact]
        public void ASynopticAskedForWithItsUnitsCarriesTheSeatsUnits()
        {
            int roomId, synopticId;
            using (var context = new CoCoSEntities())
            {
                // The fixture's single synoptic, found through its room's GUID.
                var synoptic = context.RoomSynopticSet.Single(s => s.Room.ServerGUID == _server.ServerGuid);
                roomId = synoptic.RoomId;
                synopticId = synoptic.Id;
            }

            // As the tools ask for it (036's RoomDataVm).
            var seat = Client.GetSynoptic(roomId, synopticId, SynopticOptions.IncludeUnits).RoomNodes.Select(n => n.RoomNode).OfType<Seat>().Single();
            // The seat must carry exactly one unit, with system id 21.
            Assert.Equal(21, Assert.Single(seat.Units).SystemUnitId);
        }

        [Fact]
        public void TheMeetingUsersOnSeatsAreFoundWithTheirSeats()
        {
            InAMeeting(meetingId =>
            {
                using (var context = new CoCoSEntities())
                {
                    // A second user is seated on seat 1 in the running meeting.
                    var user = new User { Name = "Seated", FirstName = "F", UserId = Guid.NewGuid(), ActiveFrom = DateTime.Now, PinId = "", AuthorityBadgeNumber = "", DefaultNameplateLayout = "" };
                    var seat = context.RoomNodeSet.OfType<Seat>().Single(s => s.Number == 1);
                    context.MeetingUserSet.AddObject(new MeetingUser { User = user, MeetingId = meetingId, SeatId = seat.Id });
                    context.SaveChanges();
                }

                // Only a user on seat 1 needs to be among those returned.
                Assert.Contains(_server.Dealer.VotingManager.GetMeetingUsersOnSeat(), mu => mu.Seat.Number == 1);
            });
        }

        /// <summary>
        /// The room service's discussion service as far as an empty meeting asks it: the room's default settings, and the
        /// prepared meeting's settings sent to it.
        /// </summary>
        [ServiceContract(Name = "IDiscussionService", Namespace = "http://tempuri.org/")]
        public interface IDiscussionDefaults
        {
            [OperationContract]
            RoomConferenceSettings GetDefaultRoomConferenceSettings();

            [OperationContract]
            void ChangeRoomConferenceSettings(RoomConferenceSettings settings);
        }

        /// <summary>
        /// A single instance serves every call to the host.
        /// </summary>
        [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
        public class DiscussionDefaults : IDiscussionDefaults
        {
            /// <summary>
            /// The default settings allow four speakers.
            /// </summary>
            public RoomConferenceSettings GetDefaultRoomConferenceSettings() => new RoomConferenceSettings { MaximumNumberOfSpeakers = 4 };

            /// <summary>
            /// Accepts the prepared meeting's settings and does nothing with them.
            /// </summary>
            public void ChangeRoomConferenceSettings(RoomConferenceSettings settings) { }
        }

        [Fact]
        public void AnEmptyMeetingIsSavedPreparedAndStartedInOneCall()
        {
            // A listener on port 0 gets a free loopback port from the OS and then frees it again,
            // so the service host can bind to it.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var address = $"net.tcp://127.0.0.1:{((IPEndPoint)probe.LocalEndpoint).Port}/Discussion";
            probe.Stop();
            // The shared channel factory is kept and put back in the finally block, so other tests
            // do not reach this host.
            var roomService = Service<IDiscussionService>.ChannelFactory;
            using (var host = new ServiceHost(new DiscussionDefaults()))
            {
                host.AddServiceEndpoint(typeof(IDiscussionDefaults), new NetTcpBinding(SecurityMode.None), address);
                host.Open();
                // The processor's discussion calls now go to the local host.
                Service<IDiscussionService>.ChannelFactory = new ChannelFactory<IDiscussionService>(new NetTcpBinding(SecurityMode.None), address);
                try
                {
                    // The shared meeting is ended first; otherwise this test's meeting would meet
                    // one already running in the room.
                    _server.FreeRoom();
                    Assert.True(Client.StartEmptyMeeting(out var id, "Empty", DateTime.Now, DateTime.Now.AddHours(1), 0, 0, 0));

                    // The new meeting must be found running in the room, and it is freed again
                    // before the host closes.
                    Assert.Equal(id, _server.Dealer.Data.Meetings.CheckForRunningMeetingInRoom()?.Id);
                    _server.Free(id);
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
            _server.FreeRoom();
            // The meeting is saved through the processor, then marked Running directly in the
            // database, as if the server had stopped during it.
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
            // The stored state is handed back to the processor, which must reach the activated
            // conference state.
            Assert.Equal(ProcessorState.Ok, _server.Dealer.MeetingManager.SetMeetingState(left.Id, left.MeetingState).State);

            _server.Clients.Verify(c => c.ConferenceStateChanged(saved.Id, It.IsAny<Meeting>(), ConferenceStatus.MeetingActivated));
            _server.Free(saved.Id);
        }

        [Fact]
        public void AUnitThatDropsOutIsAFaultAndOfflineUntilItComesBack()
        {
            using (var context = new CoCoSEntities())
            {
                // Channel selector unit 7 is stored in the fixture's room.
                context.UnitSet.AddObject(new ChannelSelectorUnit
                {
                    Id = Guid.NewGuid(), RoomId = context.RoomSet.Single(r => r.ServerGUID == _server.ServerGuid).Id, UnitFamilyInfo = "",
                    UnitTypeInfo = "", SerialNumber = "7", SystemUnitType = "", SystemUnitId = 7, UnitCapabilitiesInfo = "I"
                });
                context.SaveChanges();
            }
            // The room cache is reloaded, so the processor knows unit 7 before it is reported.
            _server.Dealer.Data.Rooms.Cache();
            var centralUnit = (IMicrophoneControlChanged)_server.Dealer.GetSystemToProcessor();

            // An OFFLINE report reaches the clients as BROKEN, raises an active fault, and marks
            // the cached unit offline.
            centralUnit.UnitUpdated(new UnitDetail { SystemUnitId = 7, Status = UnitState.OFFLINE, Properties = new UnitProperties() });
            _server.Clients.Verify(c => c.UnitStateChanged(It.Is<Unit>(u => u.SystemUnitId == 7), UnitState.BROKEN, It.IsAny<int>(), It.IsAny<int>(), It.IsAny<int>()));
            Assert.Equal(FaultState.Active, _server.Dealer.GetUnitFault(7));
            Assert.True(_server.Dealer.Data.Rooms.GetUnitFromCache(7).IsOffline);
            // An ONLINE report clears the cached unit's offline mark.
            centralUnit.UnitUpdated(new UnitDetail { SystemUnitId = 7, Status = UnitState.ONLINE, Properties = new UnitProperties() });
            Assert.False(_server.Dealer.Data.Rooms.GetUnitFromCache(7).IsOffline);
        }

        [Fact]
        public void NoLicenceIsLoadedSoEveryModuleIsRefused()
        {
            // With no licence, the Voting module and the Documents parameters are expected to be
            // refused.
            Assert.Null(Client.GetLicense());
            Assert.Equal(ProcessorState.ExecutionError, Client.GetLicenseModule("Voting").State);
            Client.getLicenseParameters("Documents", out var valid);
            Assert.False(valid);
        }

        [Fact]
        public void TheProcessorHubHandsItselfToTheTcastProcessor()
        {
            var hub = new SolnoRia.Processor.Implementations.GlobleProcessor();
            // The hub hands itself to its Tcast processor as the same instance.
            Assert.Same(hub, hub.TcastProcessor.Globle);
        }

        [Theory]
        [InlineData(true, 10, 6, 5, false)]
        [InlineData(false, 10, 50, 5, true)]
        [InlineData(false, 0, 50, 0, true)]
        public void QuorumIsACountWhenAbsoluteAndAPercentageOtherwise(bool absolute, int total, int quorum, int present, bool passed)
        {
            // The factory picks the calculator from the item's IsQuorumAbsolute flag.
            var calculator = QuorumCaclulatorFactory.CreateQuorumCaculator(new VotingAgendaItem { IsQuorumAbsolute = absolute });
            Assert.Equal(passed, calculator.Calculate(total, quorum, present).IsPassed);
        }
    }
}
