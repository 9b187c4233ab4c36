/*
 * Processor tests for the microphone log, vote buttons, quorum, request-session mode,
 * single-choice votes and authority badges, on the fixture's shared server. The request-session
 * test hosts a small WCF discussion service on a free local port. It points the static discussion
 * channel factory at that host and puts the old factory back afterwards. The badge test holds the
 * voting manager's choice lock to show that the badge waits for a count to end. Each test restores
 * any shared state it changes, because later tests reuse the same server.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using System.Threading;
using System.Threading.Tasks;
using Moq;
using ServerShared;
using ServerShared.MicStateSharedNs;
using ServerShared.VotePanelSharedNs;
using SolnoRia.ClientFramework.Services.Discussion;
using SolnoRia.DataAccess;
using SolnoRia.Processor.Extensions;
using SolnoRia.Processor.InternalEventShared.MeetingEvents;
using SolnoRia.Processor.Processors;
using SolnoRia.Processor.VotingProcessor.VotePanelManagementNs;
using DelegatePanel = SolnoRia.Processor.VotingProcessor.VotePanelManagementNs.DelegateVotePanelControl;
using UnitPanel = SolnoRia.Processor.VotingProcessor.VotePanelManagementNs.VotePanelControl;
using Xunit;

namespace SolnoRia.Processor.Tests
{
    /// <summary>The processor's microphone log, votes and request mode, in the fixture's server.</summary>
    public partial class ProcessorTests
    {
        [Fact]
        public void ARequestAgainKeepsTheEndOfTheSpeechesAlreadyEnded()
        {
            InAMeeting(meetingId =>
            {
                MeetingUser meetingUser;
                using (var context = new CoCoSEntities())
                    meetingUser = context.MeetingUserSet.OrderBy(mu => mu.Id).First(mu => mu.MeetingId == meetingId);
                // As the microphone manager reports a delegate on seat 1 (another test may have emptied the seat).
                void Microphone(AudioInputState state) => _server.Dealer.BehaviorManagement.Handle(
                    new DelegateMicrophoneStateChanged { MeetingUser = meetingUser, SeatNumber = 1, State = state });
                // Collects this delegate's ended speeches on seat 1, keyed by behaviour id, so a
                // later comparison catches both new rows and changed end times.
                Dictionary<int, DateTime?> Ended()
                {
                    using (var context = new CoCoSEntities())
                        return context.MeetingSet.Include("SpeakBehaviors").Single(m => m.Id == meetingId).SpeakBehaviors
                            .Where(s => s.SeatNumber == 1 && s.MeetingUserId == meetingUser.Id && s.EndTime != null).ToDictionary(s => s.Id, s => s.EndTime);
                }
                // Request, on and off produce at least one ended speech to compare against.
                Microphone(AudioInputState.Request);
                Microphone(AudioInputState.On);
                Microphone(AudioInputState.Off);
                var ended = Ended();
                Assert.NotEmpty(ended);

                // Waiting over a second makes any rewritten EndTime differ from the stored one.
                // The next request must leave the same ids with the same end times.
                Thread.Sleep(1100);
                Microphone(AudioInputState.Request);

                Assert.Equal(ended, Ended());
            });
        }

        [Fact]
        public void AUnitWithoutButtonsOfItsOwnTakesTheButtonsLastSentToAllUnits()
        {
            var selectors = new VoteSelectorManagement(_server.Dealer);
            // Buttons 0 and 1 go to all units and button 2 to unit 21 only. The check expects unit
            // 21 to end with Vote1, Vote2 and Vote3 together, so the all-units buttons are merged
            // into its own.
            selectors.SetVoteBtnStatus(VoteSelectorManagement.ALL_UNIT, 0, true);
            selectors.SetVoteBtnStatus(VoteSelectorManagement.ALL_UNIT, 1, true);

            selectors.SetVoteBtnStatus(21, 2, true);

            _server.System.Verify(s => s.SetVoteButtonStatus(It.IsAny<int>(), It.Is<VoteButtonStatus>(b =>
                b.uid == 21 && b.EnabledButtons == (VoteEnabledSelector.Vote1 | VoteEnabledSelector.Vote2 | VoteEnabledSelector.Vote3))));
        }

        [Fact]
        public void StoppingPresenceDetectionDuringAVoteWhoseQuorumIsItsVotesLeavesTheQuorumToTheVotesEnd()
        {
            // The quorum is set by the number of votes, absolutely, at one vote, so it can only be
            // judged once voting stops.
            var itemId = ActivateVote(new VotingAgendaItem
            {
                Title = "Vote with a quorum of votes", Description = "", State = "New", VoteState = "New", Sequence = 2, SequenceString = "2", MajorityValue = 50,
                AgendaItemSpeechTimeSettings = new AgendaItemSpeechTimeSettings(), IsQuorumEnable = true, QuorumDeterminedBy = (int)QuorumCheckingOption.NumberOfVotes,
                IsQuorumAbsolute = true, QuorumValue = 1,
            });
            Client.StartVoting();
            Assert.Equal(VotingStatus.VotingStarted, Client.GetVotingStatus());

            // Presence detection stops while the vote is running, which must not decide the quorum
            // early.
            Client.StopPresenceDetection();
            Client.StopVoting(true);

            // Nobody voted, so the quorum of one vote is judged at the end, stored, and not reached.
            using (var context = new CoCoSEntities())
                Assert.NotNull(context.AgendaItemSet.OfType<VotingAgendaItem>().Include("QuorumResult").Single(i => i.Id == itemId).QuorumResult);
            // The vote must also return to idle after this stop.
            Assert.Equal(VotingStatus.VotingIdle, Client.GetVotingStatus());
        }

        /// <summary>The room service's discussion service as far as the request-session mode asks it.</summary>
        [ServiceContract(Name = "IDiscussionService", Namespace = "http://tempuri.org/")]
        public interface IDiscussionModes
        {
            [OperationContract]
            RoomConferenceSettings GetRoomConferenceSettings();

            [OperationContract]
            void ChangeRoomConferenceSettings(RoomConferenceSettings settings);

            [OperationContract]
            void ChangeRequestSessionStatus(bool close);
        }

        /// <summary>
        /// A single instance lets the host use the object the test made, so the test can read and
        /// set Mode directly.
        /// </summary>
        [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
        public class DiscussionModes : IDiscussionModes
        {
            /// <summary>
            /// Starts at Direct_Access, the mode that turning request-session off is expected to
            /// restore.
            /// </summary>
            public MicrophoneMode Mode = MicrophoneMode.Direct_Access;

            public RoomConferenceSettings GetRoomConferenceSettings() => new RoomConferenceSettings { MicrophoneMode = Mode };

            public void ChangeRoomConferenceSettings(RoomConferenceSettings settings) => Mode = settings.MicrophoneMode;

            public void ChangeRequestSessionStatus(bool close) { }
        }

        [Fact]
        public void TheRequestSessionModeTurnedOnTwiceGivesTheRoomItsModeBackWhenTurnedOff()
        {
            // Port 0 lets the system pick a free port. The listener is stopped so the service host
            // can bind the same port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var address = $"net.tcp://127.0.0.1:{((IPEndPoint)probe.LocalEndpoint).Port}/Discussion";
            probe.Stop();
            // The factory is static and shared, so the old one is kept and put back in the finally
            // block.
            var roomService = Service<IDiscussionService>.ChannelFactory;
            var discussion = new DiscussionModes();
            using (var host = new ServiceHost(discussion))
            {
                host.AddServiceEndpoint(typeof(IDiscussionModes), new NetTcpBinding(SecurityMode.None), address);
                host.Open();
                Service<IDiscussionService>.ChannelFactory = new ChannelFactory<IDiscussionService>(new NetTcpBinding(SecurityMode.None), address);
                try
                {
                    var requestSession = new RequestSessionManage(_server.Dealer);
                    requestSession.EnableRequestSessionMode();
                    Assert.Equal(MicrophoneMode.Request, discussion.Mode);
                    // A second enable while already in Request mode. The disable after it must
                    // still restore Direct_Access rather than Request.
                    requestSession.EnableRequestSessionMode();
                    requestSession.DisableRequestSessionMode();

                    Assert.Equal(MicrophoneMode.Direct_Access, discussion.Mode);
                    // Turned off without having been turned on, it leaves the room's mode as it is.
                    discussion.Mode = MicrophoneMode.Group;
                    // A new manager that never enabled the mode must leave Group untouched.
                    new RequestSessionManage(_server.Dealer).DisableRequestSessionMode();
                    Assert.Equal(MicrophoneMode.Group, discussion.Mode);
                }
                finally
                {
                    Service<IDiscussionService>.ChannelFactory = roomService;
                }
            }
        }

        [Fact]
        public void AVoteOfOneChoiceTakesAnotherOptionInPlaceOfTheFirst()
        {
            var byDelegate = new DelegatePanel.Button.MultipleSelectionButtonControl(VotingIndication.RealChoice, SeeVotingIndividualResults.NoOneNever,
                new DelegatePanel.Cache.MultipleSelectionDelegateCache(1, new List<UserInfo> { new UserInfo { MeetingDelegateId = 5 } }));
            // Delegate 5 chooses option 1 of options 1 and 2. Option 2 must still be accepted, and
            // choosing it must leave only [2].
            byDelegate.HandleButtons(5, 1, new[] { 1, 2 });
            Assert.True(byDelegate.CanProcessEvent(5, 2));
            Assert.Equal(new[] { 2 }, byDelegate.HandleButtons(5, 2, new[] { 1, 2 }));

            // The same on a unit's panel, also when restored: the other option stays enabled to take the place of the first.
            var byUnit = new UnitPanel.Button.MultipleSelectionButtonControl(1, VotingIndication.RealChoice, SeeVotingIndividualResults.NoOneNever,
                new UnitPanel.Cache.MultipleSelectionUnitCache(1));
            // On unit 21, after choosing 1, entry 1 of the returned flags is expected true, and
            // the same when the panel is rebuilt from the stored choice 1.
            Assert.True(byUnit.HandleButtons(21, 1, new[] { 0, 1 })[1]);
            Assert.True(byUnit.CanProcessEvent(21, 2));
            Assert.True(byUnit.RetrieveButtons(new[] { 1 }, new[] { 0, 1 })[1]);
        }

        [Fact]
        public async Task AnAuthorityBadgeJoinsTheVoteOnlyOnceTheCountIsDone()
        {
            var voting = _server.Dealer.VotingManager;
            // The join option is shared state, so it is saved here and restored in finally.
            var joinOption = voting.JoinOption;
            voting.JoinOption = VoteJoinOption.WithBadge;
            var badged = new MeetingUser { User = User.CreateUser(9301, "Proxy", "Holder", Guid.NewGuid(), DateTime.Today, "", "", ""), Id = 9302, UserId = 9301 };
            Task badgeIn;
            try
            {
                // As a count holds the choices' lock while the badge goes in.
                lock (voting.VotingChoiceDicLock)
                {
                    badgeIn = Task.Run(() => voting.ApplyAuthorityBadgeIntoVoting(badged, 21));
                    Thread.Sleep(2000);
                    Assert.DoesNotContain(voting.AllJoinVotingUserInfo, u => u.ID == 9301);
                }
                // Once the lock is released, the badge must finish within ten seconds. WhenAny
                // returns whichever task completes first, and the check expects badgeIn.
                Assert.Same(badgeIn, await Task.WhenAny(badgeIn, Task.Delay(10000)));
                Assert.Contains(voting.AllJoinVotingUserInfo, u => u.ID == 9301);
            }
            finally
            {
                // Removal happens under the same lock, and the added user is taken out again
                // because later tests share the voting manager.
                lock (voting.VotingChoiceDicLock)
                    voting.AllJoinVotingUserInfo.RemoveAll(u => u.ID == 9301);
                voting.JoinOption = joinOption;
            }
        }
    }
}
