/*
 * Counts presence from the meeting users that VotingManager reports as sitting on seats. Starting
 * the quorum calls StopPresenceDetection on VotingManager. Stopping it marks the current agenda
 * item's existing vote participants as quorum present when their meeting user is among those
 * seated, then commits. Unlike MarkPresent, it adds no participant rows and leaves IsPresent and
 * SeatNumber unchanged.
 */
using System.Linq;
using SolnoRia.DataAccess;
using SolnoRia.DataAccess.Infrastructure;
using CodeProject.Data.Entity;

namespace SolnoRia.Processor.VotingProcessor.VotingQuorum {
    //----------------------------------------------------------------------------------
    /// <summary>
    /// Seatの位置情報を元にしてクォーラム計算を行うためのコントローラークラス
    /// </summary>
    //----------------------------------------------------------------------------------
    public class QuorumPositionedControl : QuorumControl {
        //----------------------------------------------------------------------------------
        /// <summary>
        /// この値が trueにならないとexecuteBeforeVotingがtrueにならない
        /// </summary>
        //----------------------------------------------------------------------------------
        public override bool ExecuteBeforeVoting => true;

        public QuorumPositionedControl(DataDealer dataDealer) : base(dataDealer) {
        }

        /// <summary>
        /// A null list from VotingManager counts as 0 present.
        /// </summary>
        public override int GetPresenceCount()
        => dealer.VotingManager.GetMeetingUsersOnSeat()?.Count ?? 0;

        //----------------------------------------------------------------------------------
        public override void StartQuorumProcess() {
            base.StartQuorumProcess();
            dealer.VotingManager.StopPresenceDetection();
        }

        //----------------------------------------------------------------------------------
        /// 着席中の会議ユーザーの投票参加者をクォーラム出席としてコミットする
        //----------------------------------------------------------------------------------
        public override void StopQuorumProcess() {
            base.StopQuorumProcess();
            // Read before the unit of work opens; the id is the manager's current voting item at
            // stop time.
            var agendaId = dealer.VotingManager.CurrentVotingAgendaItem.Id;
            using (var unitOfWork = new EfUnitOfWork()) {
                var agendaItem = unitOfWork.Context.AgendaItemSet.OfType<VotingAgendaItem>()
                                           .Include(x => x.VoteParticipants)
                                           .SingleOrDefault(x => x.Id == agendaId);
                if (agendaItem != null) {
                    var meetingUserIdsOnSeat = dealer.VotingManager.GetMeetingUsersOnSeat().Select(a => a.Id).ToList();

                    foreach (var voteParticipant in agendaItem.VoteParticipants) {
                        // Participants without a meeting user id are never marked.
                        if (voteParticipant.MeetingUserId != null) {
                            if (meetingUserIdsOnSeat.Contains(voteParticipant.MeetingUserId.Value)) {
                                // Only ever sets the flag to true, so participants already marked
                                // stay marked even if their user has left the seat.
                                voteParticipant.IsQuorumPresent = true;
                            }
                        }
                    }
                }
                // Commit runs even when the agenda item is not found, in which case nothing has
                // been changed.
                unitOfWork.Commit();
            }
        }
    }
    //----------------------------------------------------------------------------------
}
