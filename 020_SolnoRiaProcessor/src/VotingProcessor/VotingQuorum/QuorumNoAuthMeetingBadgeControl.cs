/*
 * Sends the badge-introduction start and stop notifications to clients without tracking any
 * presence. GetPresenceCount is always 0, so GetQuorumResult is always computed with zero present,
 * and nothing is written to the database at stop.
 */
namespace SolnoRia.Processor.VotingProcessor.VotingQuorum
{
    //----------------------------------------------------------------------------------
    /// <summary>
    /// 認証なし会議でのバッジ導入通知を行うクォーラムコントローラークラス
    /// </summary>
    //----------------------------------------------------------------------------------
    public class QuorumNoAuthMeetingBadgeControl : QuorumControl
    {
        public QuorumNoAuthMeetingBadgeControl(DataDealer dataDealer) : base(dataDealer) {
        }

        //----------------------------------------------------------------------------------
        /// <summary>
        /// この値が trueにならないとexecuteBeforeVotingがtrueにならない
        /// </summary>
        //----------------------------------------------------------------------------------
        public override bool ExecuteBeforeVoting => true;

        /// <summary>
        /// Returns 0 whatever logins occur, since Login and LogOut are not overridden.
        /// </summary>
        public override int GetPresenceCount() => 0;

        public override void StartQuorumProcess() {
            base.StartQuorumProcess();
            // Clients are notified after the base hook, which is empty in QuorumControl.
            dealer.NotifyToClients.IntroducedBadgeStarted();
        }

        public override void StopQuorumProcess() {
            base.StopQuorumProcess();
            dealer.NotifyToClients.IntroducedBadgeStopped();
        }
    }
    //----------------------------------------------------------------------------------
}
