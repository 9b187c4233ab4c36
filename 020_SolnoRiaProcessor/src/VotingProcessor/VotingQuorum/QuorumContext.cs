/*
 * Holds at most one QuorumControl, set through SetQuorumContext, and gives callers one entry point
 * for starting, stopping, seat login and logout, the presence count and the result. The lifecycle
 * and seat calls are skipped while no controller is set, whereas GetQuorumPresenceChecking and
 * GetQuorumResult call the controller directly and need one to be set. When the controller is a
 * QuorumBadgeControl, its badge event is re-raised as this class's own event. Dispose only clears
 * the controller, so HasQuorumSession turns false while ExecuteBeforVoting keeps its last value.
 */
using System;

namespace SolnoRia.Processor.VotingProcessor.VotingQuorum
{
    //----------------------------------------------------------------------------------
    /// <summary>
    /// クォーラム計算実行用クラス
    /// </summary>
    //----------------------------------------------------------------------------------
    public class QuorumContext : IDisposable {
        
        //----------------------------------------------------------------------------------
        /// <summary>
        /// クォーラムチェック中に新しいバッジが導入されたときに発行するイベント
        /// QuorumBadgeControl.NewBadgeIntroducedDuringQuorumChecking イベントを
        /// 転送するだけの処理
        /// </summary>
        //----------------------------------------------------------------------------------
        public delegate void NewBadgeIntroducedDuringQuorumCheckingHandler();
        /// <summary>
        /// Lets subscribers hear of new badges without holding the controller; it fires only when a
        /// QuorumBadgeControl is set.
        /// </summary>
        public event NewBadgeIntroducedDuringQuorumCheckingHandler NewBadgeIntroducedDuringQuorumChecking;

        private void OnNewBadgeIntroducedDuringQuorumChecking() {
            NewBadgeIntroducedDuringQuorumChecking?.Invoke();
        }

        //----------------------------------------------------------------------------------

        private QuorumControl controller;
        /// <summary>
        /// Copied from the controller once in SetQuorumContext and not refreshed later.
        /// </summary>
        private bool executeBeforeVoting;

        //----------------------------------------------------------------------------------
        /// <summary>
        /// クォーラム計算実行前にクォーラムコントローラーを実行する必用があるか否か
        /// </summary>
        //----------------------------------------------------------------------------------
        public bool ExecuteBeforVoting => executeBeforeVoting;

        public bool HasQuorumSession => controller != null;

        //----------------------------------------------------------------------------------
        public QuorumContext() {
        }

        //----------------------------------------------------------------------------------
        public void SetQuorumContext(QuorumControl ctrl) {
            // ctrl must not be null, because the ExecuteBeforeVoting read below would throw
            // NullReferenceException. Setting a new controller does not unsubscribe the previous
            // one, and setting the same badge controller twice subscribes twice, so the event is
            // then raised twice per badge.
            controller = ctrl;
            if (ctrl is QuorumBadgeControl qrmCtrl) {
                qrmCtrl.NewBadgeIntroducedDuringQuorumChecking
                    += QuorumBadgeControl_NewBadgeIntroducedDuringQuorumChecking;
            }
            executeBeforeVoting = ctrl.ExecuteBeforeVoting;
        }

        private void QuorumBadgeControl_NewBadgeIntroducedDuringQuorumChecking() {
            OnNewBadgeIntroducedDuringQuorumChecking();
        }

        //----------------------------------------------------------------------------------
        public int GetQuorumPresenceChecking() {
            // Throws NullReferenceException when no controller has been set or after Dispose.
            return controller.GetPresenceCount();
        }

        //----------------------------------------------------------------------------------
        /// <summary>
        /// クォーラム計算実行関数
        /// </summary>
        /// <returns>QuorumResult型</returns>
        //----------------------------------------------------------------------------------
        public QuorumResult GetQuorumResult() {
            // Delegates to QuorumControl.GetQuorumResult, which combines the count of present
            // units, the agenda item's quorum value and the controller's presence count.
            return controller.GetQuorumResult();
        }

        //----------------------------------------------------------------------------------
        /// <summary>
        /// クォーラムのチェッキング開始要求
        /// </summary>
        //----------------------------------------------------------------------------------
        public void StartQuorum() {
            // Without a controller the call is ignored, and the same holds for the three methods
            // below.
            if (HasQuorumSession)
                controller.StartQuorumProcess();
        }

        //----------------------------------------------------------------------------------
        public void StopQuorum() {
            if (HasQuorumSession)
                controller.StopQuorumProcess();
        }

        //----------------------------------------------------------------------------------
        public void MeetingUserLoginOnSeat(Meetings.Domain.MeetingSeat seat) {
            if (HasQuorumSession)
                controller.Login(seat);
        }

        //----------------------------------------------------------------------------------
        public void MeetingUserLogOutOnSeat(Meetings.Domain.MeetingSeat seat) {
            if (HasQuorumSession)
                controller.LogOut(seat);
        }

        //----------------------------------------------------------------------------------
        public void Dispose() {
            controller = null;
        }
    }
    //----------------------------------------------------------------------------------
}
