/*
 * Counts quorum presence as the distinct meeting users whose badges were introduced at seats,
 * keyed by meeting user id with the seat number as value. StartQuorumProcess seeds the set from
 * seats already holding a present delegate and tells clients that introduction has started. Each
 * later Login adds users not yet recorded and raises NewBadgeIntroducedDuringQuorumChecking.
 * StopQuorumProcess tells clients it stopped and writes every collected user as present on the
 * current voting agenda item. LogOut is not overridden, so the count only grows during a session.
 */
using SolnoRia.Processor.Meetings.Domain;
using SolnoRia.DataAccess;
using SolnoRia.DataAccess.Infrastructure;
using System.Collections.Generic;
using System.Linq;
using CodeProject.Data.Entity;

namespace SolnoRia.Processor.VotingProcessor.VotingQuorum
{
    //----------------------------------------------------------------------------------
    /// <summary>
    /// バッジのパンチ有りでのクォーラム計算を行うためのコントローラークラス
    /// </summary>
    //----------------------------------------------------------------------------------
    public class QuorumBadgeControl : QuorumControl
    {
        //dealer NotifyToClient IntroducedBadgeStarted　で初期化される値box
        Dictionary<int, int> introducedBadgeList;

        //----------------------------------------------------------------------------------
        /// <summary>
        /// クォーラムチェック中に新しいバッジが導入されたときに発行するイベント
        /// </summary>
        //----------------------------------------------------------------------------------
        public delegate void NewBadgeIntroducedDuringQuorumCheckingHandler();
        public event NewBadgeIntroducedDuringQuorumCheckingHandler NewBadgeIntroducedDuringQuorumChecking;

        /// <summary>
        /// Raised only by Login, and QuorumContext forwards it; with no subscriber nothing happens.
        /// </summary>
        private void OnNewBadgeIntroducedDuringQuorumChecking() {
            NewBadgeIntroducedDuringQuorumChecking?.Invoke();
        }
        //----------------------------------------------------------------------------------

        ///----------------------------------------------------------------------------------
        /// <summary>
        /// この値が trueにならないとexecuteBeforeVotingがtrueにならない
        /// </summary>
        //----------------------------------------------------------------------------------
        public override bool ExecuteBeforeVoting => true;

        public QuorumBadgeControl(DataDealer dataDealer) : base(dataDealer) {
            // Starts empty so Login and GetPresenceCount work before StartQuorumProcess, which
            // replaces this dictionary.
            introducedBadgeList = new Dictionary<int, int>();
        }

        public override void Login(MeetingSeat seat) {
            base.Login(seat);

            var user = seat.OnSeatMeetingUser;
            // Seats without a meeting user, or whose meeting user has no User, are ignored.
            if (user?.User != null) {
                // A user already recorded keeps the first seat number; moving to another seat
                // neither updates it nor raises the event.
                if (!introducedBadgeList.Select(x => x.Key)
                    .Contains(user.Id)) {
                    introducedBadgeList.Add(user.Id, seat.Number);
                    OnNewBadgeIntroducedDuringQuorumChecking();
                }
            }
        }

        public override void StartQuorumProcess() {
            // Rebuilds the dictionary and drops users recorded before this start. ToDictionary
            // throws ArgumentException if two such seats hold the same meeting user id.
            introducedBadgeList = dealer.LoginData.SeatsInActiveMeeting.Where(
                o => o.IsDelegatePresent && o.OnSeatMeetingUser != null)
                .ToDictionary(x => x.OnSeatMeetingUser.Id, x => x.Number);
            dealer.NotifyToClients.IntroducedBadgeStarted();
            base.StartQuorumProcess();
        }

        public override void StopQuorumProcess() {
            base.StopQuorumProcess();
            dealer.NotifyToClients.IntroducedBadgeStopped();
            using (var unitOfWork = new EfUnitOfWork()) {
                // The item is looked up by the manager's current voting item at stop time; if none
                // matches, nothing is written and Commit is skipped.
                var agendaItem = unitOfWork.Context.AgendaItemSet.OfType<VotingAgendaItem>()
                                 .Include(x => x.VoteParticipants)
                                 .SingleOrDefault(x => x.Id == dealer.VotingManager.CurrentVotingAgendaItem.Id);
                if (agendaItem != null) {
                    MarkPresent(agendaItem, introducedBadgeList);

                    unitOfWork.Commit();
                }
            }

        }

        /// <summary>
        /// Counts distinct users, not seats: seeding 3 seated delegates and then one new login
        /// gives 4.
        /// </summary>
        public override int GetPresenceCount() => introducedBadgeList.Count;
    }
    //----------------------------------------------------------------------------------
}
