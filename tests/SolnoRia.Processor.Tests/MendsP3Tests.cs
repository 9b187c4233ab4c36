/*
 * Checks two processor behaviours on the shared server fixture: a delegate taking an allocated
 * seat mid-vote, and a meeting import that must fail. The seat test first holds the vote's choices
 * lock on the test thread while a background task calls MeetingDelegateParticipateInVote. The
 * proxy's unit stays unchanged until that lock is released, and only then does it move to the
 * seat's unit. The vote settings and both voter lists are put back afterwards, because every test
 * in the class shares one fixture. The import test compares the meeting count before and after a
 * failed XML save.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using ServerShared;
using SolnoRia.DataAccess;
using Xunit;

namespace SolnoRia.Processor.Tests
{
    /// <summary>The processor's votes and meeting imports, in the fixture's server.</summary>
    public partial class ProcessorTests
    {
        [Fact]
        public async Task ADelegateTakingAnAllocatedSeatMovesTheVotersOnlyOnceTheCountIsDone()
        {
            // Reading the id starts the fixture's meeting if none is running, so seat 1 has its
            // seated delegate before the seat is fetched.
            _ = _server.RunningMeetingId;
            var seat = _server.Dealer.LoginData.FetchSeat(1);
            var voting = _server.Dealer.VotingManager;
            // The settings are kept to restore in the finally block; ToList takes a copy, so later
            // changes to the unit list cannot alter it.
            var (joinOption, status, units) = (voting.JoinOption, voting.VotingStatus, voting.AllJoinVotingUnits.ToList());
            var taking = new MeetingUser { User = User.CreateUser(9311, "Seat", "Taker", Guid.NewGuid(), DateTime.Today, "", "", ""), Id = 9312, UserId = 9311 };
            // A vote-duplication proxy authorised by user 9311; its SystemUnitId starts at 0 and
            // is what the test watches move.
            var proxy = new UserInfo { ID = 9313, IsAuthorityVote = true, Type = AuthorityRegistrationType.VoteDuplication, AuthorizedUserId = 9311 };
            // The voter list is changed under the same lock the voting manager guards it with.
            lock (voting.VotingChoiceDicLock)
                voting.AllJoinVotingUserInfo.AddRange(new[] { new UserInfo { ID = 9311, MeetingDelegateId = 9312 }, proxy });
            voting.JoinOption = VoteJoinOption.AllocatedSeat;
            voting.VotingStatus = VotingStatus.VotingStarted;
            Task takeOver;
            try
            {
                // As a count holds the choices' lock while the delegate takes the seat.
                lock (voting.VotingChoiceDicLock)
                {
                    // The take-over runs on a pool thread so it can block on the lock this thread
                    // holds.
                    takeOver = Task.Run(() => voting.MeetingDelegateParticipateInVote(seat.Id, taking));
                    // Two seconds gives the take-over time to reach the lock; if it moved the
                    // proxy without waiting, the next assertion would fail.
                    Thread.Sleep(2000);
                    Assert.Equal(0, proxy.SystemUnitId);
                }
                // Fails instead of hanging if the take-over has not finished within ten seconds of
                // the lock's release.
                Assert.Same(takeOver, await Task.WhenAny(takeOver, Task.Delay(10000)));
                Assert.Equal(seat.MulticosUnitId, proxy.SystemUnitId);
            }
            finally
            {
                voting.VotingStatus = status;
                voting.JoinOption = joinOption;
                lock (voting.VotingChoiceDicLock)
                {
                    // Both added entries are removed by id, the seated user and the proxy.
                    voting.AllJoinVotingUserInfo.RemoveAll(u => u.ID == 9311 || u.ID == 9313);
                    voting.AllJoinVotingUnits = units;
                }
            }
        }

        [Theory]
        [InlineData("Generated")]
        [InlineData("Readable")]
        public void AMeetingFileThatCannotBeReadIsNotSavedAsAMeeting(string type)
        {
            // Another running meeting could block or change the import.
            _server.FreeRoom();
            // The server's import folder, named as the import names it.
            var folder = Path.GetFullPath(SettingsHelper.CONFIGFILEFOLDER + "\\Doc\\Server\\");
            Directory.CreateDirectory(folder);
            // Well-formed XML that does not describe a meeting.
            File.WriteAllText(Path.Combine(folder, "Unreadable.xml"), "<Meeting>not a meeting</Meeting>");
            int meetings;
            using (var context = new CoCoSEntities())
                meetings = context.MeetingSet.Count();

            // Both import types are expected to report an execution error for the same file.
            Assert.Equal(ProcessorState.ExecutionError, Client.SaveMeetingViaXml("Unreadable.xml", type).State);
            using (var context = new CoCoSEntities())
                Assert.Equal(meetings, context.MeetingSet.Count());
        }
    }
}
