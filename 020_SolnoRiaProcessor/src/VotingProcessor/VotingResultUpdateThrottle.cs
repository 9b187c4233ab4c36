/*
 * Coalesces voting result updates: Set only raises a flag, and a background loop started by Start
 * polls every 100 ms. When the flag is up and at least 300 ms have passed since the last
 * notification, the loop calls NotifyVotingResult under VotingChoiceDicLock. It ends when the
 * voting status leaves VotingStarted or when Stop cancels its token.
 */
using NLog;
using System;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;

namespace SolnoRia.Processor.VotingProcessor {
    //----------------------------------------------------------------------------------

    /// <summary>
    /// 投票結果の逐次更新処理をスロットリングして実行するクラス
    /// 
    /// 一定の時間間隔でNotifyVotingResultを実行するTask（_observation）を起動・停止する
    /// Startでスロットル処理（通知用Task）を開始、Stopで停止。
    /// </summary>
    public class VotingResultUpdateThrottle {

        private readonly DataDealer _dealer;
        private bool _canNotify;
        private CancellationTokenSource _cts;
        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public VotingResultUpdateThrottle(DataDealer dealer) {
            _dealer = dealer;
        }

        /// <summary>
        /// 通知Taskの起動
        /// </summary>
        public Task Start() {
            // A flag set before Start is discarded, so the first notification waits for a Set made
            // after it.
            _canNotify = false;
            _cts = new CancellationTokenSource();
            var token = _cts.Token;
            return Task.Run(async () => {
                var sw = new Stopwatch();
                sw.Start();
                try {
                    _logger.Trace("Voting result update throttle is started...");
                    // The loop also ends when voting is no longer started, without Stop being
                    // called.
                    while (_dealer.VotingManager.VotingStatus == VotingStatus.VotingStarted) {
                        token.ThrowIfCancellationRequested();
                        // With Start at 0 ms and Set at 50 ms, the polls at 100 and 200 ms fail
                        // the 300 ms check, so the notification comes at the first poll after 300
                        // ms. Further Sets within 300 ms of that are merged into one call.
                        if (_canNotify && sw.ElapsedMilliseconds >= 300) {
                            lock (_dealer.VotingManager.VotingChoiceDicLock) {
                                _dealer.VotingManager.NotifyVotingResult();
                                _canNotify = false;
                                sw.Restart();
                            }
                        }
                        // Cancellation during the delay throws a subtype of
                        // OperationCanceledException, which is caught below like the check above.
                        await Task.Delay(100, token);
                    }
                    _logger.Trace("Voting result update throttle is exited...");
                }
                catch (OperationCanceledException) {
                    _logger.Trace("Voting result update throttle is stopped...");
                }
                finally {
                    sw.Stop();
                }
            }, token);
        }

        /// <summary>
        /// 通知Taskの停止
        /// </summary>
        public void Stop() {
            _cts?.Cancel();
        }

        /// <summary>
        /// 通知Taskが次回に通知するようにフラグをセットする.
        /// </summary>
        public void Set() {
            _canNotify = true;
        }
    }
    //----------------------------------------------------------------------------------
}
