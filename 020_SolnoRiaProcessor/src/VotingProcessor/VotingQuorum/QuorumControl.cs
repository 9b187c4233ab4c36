/*
 * Abstract base of the quorum controllers: each subclass chooses how presence is counted and which
 * start, stop, login and logout steps run, while the base supplies the calculation. The
 * constructor reads the current voting agenda item once and builds a calculator for it. A
 * controller must therefore be created after that item is set, and it keeps using that item
 * afterwards. GetQuorumResult passes the live count of present units, the stored item's quorum
 * value and the subclass presence count to the calculator.
 */
using System.Collections.Generic;
using System.Linq;
using SolnoRia.DataAccess;
using SolnoRia.DataAccess.Infrastructure;
using SolnoRia.Processor.VotingProcessor.VotingQuorum.QuorumCaculate;

using CodeProject.Data.Entity;
using SolnoRia.Processor.Meetings.Domain;

namespace SolnoRia.Processor.VotingProcessor.VotingQuorum
{
    //----------------------------------------------------------------------------------
    /// <summary>
    /// クォーラムコントロールクラスの基底クラス
    /// </summary>
    //----------------------------------------------------------------------------------
    public abstract class QuorumControl {
        protected DataDealer dealer;
        private IQuorumCaculator caculator; // クォーラム計算者
        private readonly VotingAgendaItem currVoting;

        //----------------------------------------------------------------------------------
        /// <summary>
        /// 投票の前にクォーラムの計算を実行する必用があるかないかを返すプロパティ
        /// </summary>
        //----------------------------------------------------------------------------------
        public abstract bool ExecuteBeforeVoting { get; }

        public abstract int GetPresenceCount();

        /// <summary>
        /// Read from VotingManager at each calculation, so it follows changes to the present units
        /// list.
        /// </summary>
        private int TotalNumber => dealer.VotingManager.PresentUnits.Count;
        /// <summary>
        /// Taken from the agenda item captured in the constructor, not from the manager's current
        /// item.
        /// </summary>
        private decimal QuorumNumber => currVoting.QuorumValue.Value;

        //----------------------------------------------------------------------------------
        public QuorumControl(DataDealer dataDealer) {
            dealer = dataDealer;
            currVoting = dealer.VotingManager.CurrentVotingAgendaItem;
            caculator = QuorumCaclulatorFactory.CreateQuorumCaculator(currVoting);
        }

        //----------------------------------------------------------------------------------
        /// <summary>
        /// クォーラム計算を実行
        /// </summary>
        //----------------------------------------------------------------------------------
        public QuorumResult GetQuorumResult() {
            // With 40 present units, quorum value q and presence count 25, this calls
            // Calculate(40, q, 25); what the result means depends on the calculator the factory
            // chose.
            return caculator.Calculate(TotalNumber, QuorumNumber, GetPresenceCount());
        }

        // サブクラスが実装する場合オーバーライドをする
        public virtual void StartQuorumProcess() { }
        public virtual void StopQuorumProcess() { }
        /// <summary>
        /// These do nothing here; QuorumContext calls them for each seat login and logout while a
        /// controller is set.
        /// </summary>
        public virtual void Login(MeetingSeat seat) { }
        public virtual void LogOut(MeetingSeat seat) { }

        /// <summary>
        /// Marks the meeting users (id, seat number) present on the vote item: an existing participant row is overwritten
        /// with the latest seat number, a user without one gets a new row. SingleOrDefault throws if the database holds
        /// duplicate participants for one user.
        /// </summary>
        protected static void MarkPresent(VotingAgendaItem voteItem, Dictionary<int, int> seatsByMeetingUser) {
            foreach (var res in seatsByMeetingUser) {
                var part = voteItem.VoteParticipants.SingleOrDefault(x => x.MeetingUserId == res.Key);
                if (part != null) {
                    part.SeatNumber = res.Value;
                    part.IsPresent = true;
                    part.IsQuorumPresent = true;
                } else {
                    // Only the loaded collection changes here. The caller must commit its unit of
                    // work, as QuorumBadgeControl does, for new and updated rows to be saved.
                    voteItem.VoteParticipants.Add(new VoteParticipant() {
                        IsPresent = true,
                        IsQuorumPresent = true,
                        MeetingUserId = res.Key,
                        SeatNumber = res.Value,
                        VotingAgendaItemId = voteItem.Id
                    });
                }
            }
        }
    }
    //----------------------------------------------------------------------------------
}
