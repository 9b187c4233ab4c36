/*
 * Uses a presence count entered by an operator. Starting the quorum zeroes
 * VotingManager.PresentCount and asks clients for the count, and GetPresenceCount reads whatever
 * value is stored there.
 */
namespace SolnoRia.Processor.VotingProcessor.VotingQuorum
{
    //----------------------------------------------------------------------------------
    /// <summary>
    /// オペレーターが入力した出席数でクォーラム計算を行うためのコントローラークラス
    /// </summary>
    //----------------------------------------------------------------------------------
    public class QuorumOperatorControl : QuorumControl
    {
        //----------------------------------------------------------------------------------
        /// <summary>
        /// この値が trueにならないとexecuteBeforeVotingがtrueにならない
        /// </summary>
        //----------------------------------------------------------------------------------
        public override bool ExecuteBeforeVoting => true;

        public QuorumOperatorControl(DataDealer dataDealer) : base(dataDealer) {
        }

        /// <summary>
        /// Read live at each calculation.
        /// </summary>
        public override int GetPresenceCount() => dealer.VotingManager.PresentCount;

        public override void StartQuorumProcess() {
            base.StartQuorumProcess();
            // Reset first, so a result calculated before the operator answers uses 0 rather than
            // the count from an earlier quorum check.
            dealer.VotingManager.PresentCount = 0;
            dealer.NotifyToClients.RequestPresentCount();
        }
    }
    //----------------------------------------------------------------------------------
}
