/*
 * Decides the outcome of a voting agenda item once voting has stopped, working from the tallies
 * held in VotingResultSummaryCache. GetVotingResult sends out the summary and may run a quorum
 * check. It then folds the per-option tallies into totals per option, handling abstentions, and
 * passes the options tied at the highest tally to CalculateVotingResultNew, which returns
 * affirmative, negative, hung or failed. A hung result goes to HandleHungVotingResult, which acts
 * on the HungOption setting; instance flags ensure each retry is taken only while its flag is
 * still unset. The message fields affirmativeMsg, hungMsg and negativeMsg are filled in
 * GetVotingResult and read in HandleHungVotingResult, so the hung handling relies on
 * GetVotingResult having run first.
 */
using SolnoRia.DataAccess;
using SolnoRia.Processor.InternalEventShared.MeetingEvents;
using SolnoRia.Processor.InternalEventShared.VotingEvents;
using SolnoRia.Processor.VotingProcessor;
using SolnoRia.Processor.VotingProcessor.VotingQuorum;
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO.Ports;
using System.Threading.Tasks;
using Caliburn.Micro;
using SolnoRia.Processor.InternalEventShared;

namespace SolnoRia.Processor
{
    public partial class VotingManagement : IHandle<MeetingUserLogIn>,
         IHandle<MeetingUserLogOut>, IHandle<MeetingUserUnjoined>, IHandle<MeetingUserJoined>
    {
        /// <summary>
        /// Classifies the tied top options in maxWeightDic against the item's majority rule. The
        /// base is the total tally, or only the voted tally when MajorityOption is 2, minus the
        /// abstain tallies when AllocateAbstainOption is 2. Whether weights or counts are used is
        /// read from CurrentVotingAgendaItem rather than from stoppedAgendaItem. A base of zero or
        /// less gives NEGATIVE_MSG; otherwise the top tally must reach MajorityValue, either as an
        /// absolute figure or as a percentage of the base.
        /// </summary>
        public VotingMsgType CalculateVotingResultNew(VotingAgendaItem stoppedAgendaItem, Dictionary<VotingOption, double> maxWeightDic)
        {
            try
            {
                VotingManagement.logger.Trace("=== Method: CalculateVotingResult ===");
                // Every entry holds the same value, the highest tally, so the first entry stands
                // for all tied options. An empty dictionary makes First throw, which the catch
                // below turns into FAILED.
                var maxWeight = maxWeightDic.First().Value;
                double votedVotingWeight;
                if (CurrentVotingAgendaItem.IsIncludingVotingWeight)
                {
                    votedVotingWeight = VotingResultSummaryCache.Total.Weight;
                }
                else
                {
                    votedVotingWeight = VotingResultSummaryCache.Total.Count;
                }

                // With MajorityOption 2 the base leaves out members who did not vote and counts
                // only those who cast a vote.
                if (stoppedAgendaItem.MajorityOption != null && stoppedAgendaItem.MajorityOption == 2)
                {
                    if (CurrentVotingAgendaItem.IsIncludingVotingWeight)
                    {
                        votedVotingWeight = VotingResultSummaryCache.Voted.Weight;
                    }
                    else
                    {
                        votedVotingWeight = VotingResultSummaryCache.Voted.Count;
                    }
                }

                // With AllocateAbstainOption 2, abstain tallies come out of the base, as weights
                // or counts to match how the base was built.
                if (stoppedAgendaItem.AllocateAbstainOption == 2)
                {
                    foreach (var votingOption in stoppedAgendaItem.VotingOptions)
                    {
                        if (votingOption.IsAbstain != null && votingOption.IsAbstain == true)
                        {
                            var weight = votingOption.VotingOptionVoteDetail;
                            double votingOptionWeight = 0;
                            // Abstain tallies are matched by option Id, so an abstain option with
                            // no tally entry subtracts nothing.
                            var voteResultByWeight = VotingResultSummaryCache.VotingOptionVoteDetails.FirstOrDefault(y => y.VotingOption.Id == votingOption.Id);
                            if (voteResultByWeight != null)
                            {
                                votingOptionWeight = CurrentVotingAgendaItem.IsIncludingVotingWeight ? voteResultByWeight.VotingWeight.Weight : voteResultByWeight.VotingWeight.Count;
                                // Example: a voted base of 20 with 4 abstentions leaves a base of
                                // 16.
                                votedVotingWeight = votedVotingWeight - votingOptionWeight;
                            }
                        }
                    }
                }

                // Protects the percentage division below; when the base has been reduced to zero,
                // for instance because every voter abstained, the vote fails instead of dividing
                // by zero.
                if (votedVotingWeight <= 0)
                {
                    return VotingMsgType.NEGATIVE_MSG;
                }

                // An absolute majority compares the raw top tally with MajorityValue and ignores
                // the base; for example, a top tally of 7 against a MajorityValue of 6 passes.
                if (stoppedAgendaItem.IsMajorityAbsolute != null && stoppedAgendaItem.IsMajorityAbsolute == true)
                {
                    // A missing MajorityValue only logs a warning, and the method then falls
                    // through to FAILED at the end.
                    if (stoppedAgendaItem.MajorityValue == null)
                    {
                        VotingManagement.logger.Warn("Majority value is null, error will occur");
                    }
                    else if (Convert.ToDecimal(maxWeight) >= stoppedAgendaItem.MajorityValue)
                    {
                        // A single entry means one clear leader; two or more entries mean that
                        // tied options all reached the threshold.
                        if (maxWeightDic.Count == 1)
                        {
                            return VotingMsgType.AFFIRMATIVE_MSG;
                        }
                        else if (maxWeightDic.Count > 1)
                        {
                            return VotingMsgType.HUNG_MSG;
                        }
                    }
                    else
                    {
                        return VotingMsgType.NEGATIVE_MSG;
                    }
                }
                else
                {
                    // A relative majority expresses the top tally as a percentage of the base. For
                    // example, a top tally of 6 on a base of 10 gives 60, which passes a
                    // MajorityValue of 50; two options tied at 5 on a base of 10 give 50 each, so
                    // the result is HUNG_MSG.
                    if (stoppedAgendaItem.MajorityValue == null)
                    {
                        VotingManagement.logger.Warn("Majority value is null, error will occur");
                    }
                    else if ((decimal)maxWeight / (decimal)votedVotingWeight * 100 >= stoppedAgendaItem.MajorityValue)
                    {
                        if (maxWeightDic.Count == 1)
                        {
                            return VotingMsgType.AFFIRMATIVE_MSG;
                        }
                        else if (maxWeightDic.Count > 1)
                        {
                            return VotingMsgType.HUNG_MSG;
                        }
                    }
                    else
                    {
                        return VotingMsgType.NEGATIVE_MSG;
                    }
                }

                // Reached only when MajorityValue is null, because an empty maxWeightDic has
                // already thrown at First.
                return VotingMsgType.FAILED;
            }
            catch (Exception ex)
            {
                // Errors are logged at Trace level only and reported as FAILED; GetVotingResult's
                // default branch then just clears IsHungVoting.
                VotingManagement.logger.Trace(ex, "=== Method: CalculateVotingResult Error===");

                return VotingMsgType.FAILED;
            }
        }
        /// <summary>
        /// Acts on a tie at the top according to HungOption, after first sending the item's HungMsg
        /// to Multicos. Branches that end the vote publish the hung message with no winning option,
        /// save it and set VotingStopped. The retry branches instead continue or restart voting
        /// once and leave the final decision to a later hung result.
        /// </summary>
        public void HandleHungVotingResult(VotingAgendaItem stoppedAgendaItem, Dictionary<VotingOption, double> maxWeightDic)
        {
            this.NotifyOutcomeMsgToMulticos(stoppedAgendaItem.HungMsg);

            switch (HungOption)
            {
                case HungVotingOption.DoNothing:
                    Dealer.NotifyToClients.VotingResultChanged(hungMsg, null);
                    SaveVotingResult(stoppedAgendaItem, hungMsg, null);
                    VotingStatusChanged(SolnoRia.VotingStatus.VotingStopped);
                    Dealer.NotifyToClients.VotingStopped();
                    break;
                case HungVotingOption.KeepOn:
                    // _isKeepOn records that voting has already been extended for a hung result; a
                    // further hung result arriving with the flag set closes the vote as hung.
                    if (!_isKeepOn)
                    {
                        KeepOnVotingForHungVoting();
                        Dealer.NotifyToClients.HungVotingOccured();
                        Dealer.NotifyToSystem.NotifyNotificationToCd(NotificationToCuType.HungVotingContinue);
                        _isKeepOn = true;
                    }
                    else
                    {
                        Dealer.NotifyToClients.VotingResultChanged(hungMsg, null);
                        SaveVotingResult(stoppedAgendaItem, hungMsg, null);
                        VotingStatusChanged(SolnoRia.VotingStatus.VotingStopped);
                        Dealer.NotifyToClients.HungVotingStopped();
                    }
                    break;
                case HungVotingOption.Restart:
                    // Follows the same one-retry pattern as KeepOn, gated by _isRestart.
                    if (!_isRestart)
                    {
                        RestartVotingForHungVoting();
                        Dealer.NotifyToClients.HungVotingOccured();
                        Dealer.NotifyToSystem.NotifyNotificationToCd(NotificationToCuType.HungVotingRestart);
                        _isRestart = true;
                    }
                    else
                    {
                        Dealer.NotifyToClients.VotingResultChanged(hungMsg, null);
                        SaveVotingResult(stoppedAgendaItem, hungMsg, null);
                        VotingStatusChanged(SolnoRia.VotingStatus.VotingStopped);
                        Dealer.NotifyToClients.HungVotingStopped();
                    }
                    break;
                // The chairman's votes break the tie: CalculateByChairmenVotes returns the Id of
                // the chosen option, or -1 when no decision results from them.
                case HungVotingOption.DecidedByChairman:
                    Dealer.NotifyToClients.HungVotingOccured();
                    Dealer.NotifyToSystem.NotifyNotificationToCd(NotificationToCuType.HungVotingChairmen);
                    var votingResult = CalculateByChairmenVotes(maxWeightDic);
                    if (votingResult == -1)
                    {
                        Dealer.NotifyToClients.VotingResultChanged(hungMsg, null);
                        SaveVotingResult(stoppedAgendaItem, hungMsg, null);

                    }
                    else
                    {
                        // The tie is now resolved, so the cached summary stops reporting a hung
                        // vote.
                        VotingResultSummaryCache.IsHungVoting = false;
                        var votingOption = stoppedAgendaItem.VotingOptions.FirstOrDefault(y => y.Id == votingResult);
                        // affirmativeMsg keeps the value set by GetVotingResult unless both
                        // outcome texts and per-option majority details are enabled; in that case
                        // the chosen option's MajorityAchievedDetail replaces it.
                        if (stoppedAgendaItem.IsOutcomeEnable.HasValue && stoppedAgendaItem.IsOutcomeEnable.Value)
                        {
                            if (stoppedAgendaItem.IsMajorityAchievedDetailsEnabled)
                            {
                                affirmativeMsg = votingOption.MajorityAchievedDetail;
                            }
                        }

                        Dealer.NotifyToClients.VotingResultChanged(affirmativeMsg, votingOption.ClearForSerilize());
                        SaveVotingResult(stoppedAgendaItem, affirmativeMsg, votingOption);
                        this.NotifyOutcomeMsgToMulticos(stoppedAgendaItem.PassMsg);
                    }
                    // Both chairman paths end the vote here and report HungVotingStopped rather
                    // than VotingStopped.
                    VotingStatusChanged(SolnoRia.VotingStatus.VotingStopped);
                    Dealer.NotifyToClients.HungVotingStopped();
                    break;
                case HungVotingOption.DecidedByOperator:
                    // Stores this vote's pass and hung texts in fields and raises
                    // StopHungVotingByOperator before the operator is asked to choose.
                    passMsg = affirmativeMsg;
                    _hungMsg = hungMsg;
                    StopHungVotingByOperator = true;
                    Dealer.NotifyToClients.HungVotingOccured();
                    var votingOptionList = new List<VotingOption>();
                    // Only the options tied at the top are offered to the operator.
                    foreach (var item in maxWeightDic.Keys.ToList())
                    {
                        votingOptionList.Add(item.CopyThisInstance());
                    }
                    Dealer.NotifyToClients.GetOperatorChoice(votingOptionList);
                    // Waiting for the operator is kept off the calling thread, so
                    // HungVotingStopped and VotingStopped are not raised here for this branch.
                    Task.Factory.StartNew(() =>
                    {
                        GetVotingResultFromOperator(stoppedAgendaItem);
                    });
                    Dealer.NotifyToSystem.NotifyNotificationToCd(NotificationToCuType.HungVotingOperator);
                    break;
                case HungVotingOption.RestartForChairmen:
                    Dealer.NotifyToClients.HungVotingOccured();
                    // The first hung result restarts voting for the chairman and sets
                    // _isRestartForChairmen; once the flag is set, a later hung result closes the
                    // vote as hung.
                    if (!_isRestartForChairmen)
                    {
                        RestartVotingForChairman();
                        Dealer.NotifyToClients.HungVotingOccured();
                        _isRestartForChairmen = true;
                        Dealer.NotifyToSystem.NotifyNotificationToCd(NotificationToCuType.HungVotingChairmanSession);
                    }
                    else
                    {
                        Dealer.NotifyToClients.VotingResultChanged(hungMsg, null);
                        SaveVotingResult(stoppedAgendaItem, hungMsg, null);
                        VotingStatusChanged(SolnoRia.VotingStatus.VotingStopped);
                        Dealer.NotifyToClients.HungVotingStopped();
                    }
                    break;
            }
        }
        /// <summary>
        /// Entry point once voting on stoppedAgendaItem has stopped; verifyQuorum lets the caller
        /// include the post-voting quorum check, and a failed check returns before any outcome is
        /// calculated. Negative and affirmative outcomes publish the result, save it and set
        /// VotingStopped, a hung outcome defers to HandleHungVotingResult, and FAILED only clears
        /// IsHungVoting. Exceptions are logged and swallowed.
        /// </summary>
        public void GetVotingResult(VotingAgendaItem stoppedAgendaItem, bool verifyQuorum)
        {
            try
            {
                #region Get Voting results
                double notVotedVotingWeight, votedVotingWeight, totalVotingWeight;

                // Totals are read either as weights or as head counts, following the item's
                // IsIncludingVotingWeight.
                if (stoppedAgendaItem.IsIncludingVotingWeight)
                {
                    notVotedVotingWeight = VotingResultSummaryCache.NotVoted.Weight;
                    votedVotingWeight = VotingResultSummaryCache.Voted.Weight;
                    totalVotingWeight = VotingResultSummaryCache.Total.Weight;
                }
                else
                {
                    notVotedVotingWeight = VotingResultSummaryCache.NotVoted.Count;
                    votedVotingWeight = VotingResultSummaryCache.Voted.Count;
                    totalVotingWeight = VotingResultSummaryCache.Total.Count;
                }
                // summaryDic maps each option's OptionChoice, or 0 when it is null, to its tally;
                // with weights the tally is truncated to int, so 12.8 becomes 12.
                var summaryDic = new Dictionary<int, int>();
                double notVotedWeight, totalWeight;
                if (stoppedAgendaItem.IsIncludingVotingWeight)
                {

                    summaryDic = VotingResultSummaryCache.VotingOptionVoteDetails.ToDictionary(s => s.VotingOption.OptionChoice ?? 0, s => (int)s.VotingWeight.Weight);
                    notVotedWeight = VotingResultSummaryCache.NotVoted.Weight;
                    totalWeight = VotingResultSummaryCache.Total.Weight;
                }
                else
                {
                    summaryDic = VotingResultSummaryCache.VotingOptionVoteDetails.ToDictionary(s => s.VotingOption.OptionChoice ?? 0, s => s.VotingWeight.Count);
                    notVotedWeight = VotingResultSummaryCache.NotVoted.Count;
                    totalWeight = VotingResultSummaryCache.Total.Count;
                }
                #endregion
                // Unanimous voting skips sending the per-option summary to Multicos.
                if (!IsUnanimousVoting)
                    Dealer.NotifyToSystem.NotifyVoteResultsToMulticos(summaryDic, 0, notVotedWeight, totalWeight);

                GetVoteDetails();
                #region Check quorum
                // The quorum check runs here only if the caller asked for it, a quorum session
                // exists and the check was not set to run before voting.
                if (verifyQuorum && quorumCtx.HasQuorumSession && !quorumCtx.ExecuteBeforVoting)
                {
                    Dealer.NotifyToClients.QuorumVotingOccured();
                    quorumCtx.StopQuorum();
                    var quorumResult = quorumCtx.GetQuorumResult();
                    this.SaveQuorumResult(quorumResult);
                    // The quorum context is stopped, read and saved before it is disposed, so its
                    // result is taken while the context is still live.
                    quorumCtx.Dispose();
                    if (quorumResult.IsPassed)
                    {
                        Dealer.NotifyToClients.PresentCheckingResult(true, quorumResult.TotalNum, quorumResult.PresenceNum, quorumResult.QuorumStr);
                    }
                    else
                    {
                        Dealer.NotifyToSystem.NotifyVoteStatusToMultiCos(stoppedAgendaItem.Id, VotingStatusForCu.Finished);
                        QuorumFailed(quorumResult);
                        Dealer.NotifyToSystem.NotifyNotificationToCd(NotificationToCuType.VotingQuorumLess);
                        // A failed quorum clears the voting data and returns, so this method
                        // performs no majority calculation and no VotingStopped status change.
                        ClearVotingData();
                        return;
                    }

                }
                #endregion

                // Outcome texts are refreshed from the item only when outcomes are enabled;
                // otherwise the fields keep the values they already held.
                if (stoppedAgendaItem.IsOutcomeEnable != null && stoppedAgendaItem.IsOutcomeEnable == true)
                {
                    affirmativeMsg = stoppedAgendaItem.PassMsg;
                    hungMsg = stoppedAgendaItem.HungMsg;
                    negativeMsg = stoppedAgendaItem.FailMsg;
                }

                // Falls back to a placeholder text when no hung message is configured, so the hung
                // message passed on is never empty.
                if (String.IsNullOrEmpty(hungMsg))
                {
                    hungMsg = "H_U_N_G";
                }

                Dealer.NotifyToClients.NotifyVotingSummaryToClient(GenerateVotingResult(), SeeVotingOverallResults.All);

                // Nobody voted: either the not-voted tally equals the total or the voted tally is
                // exactly zero. The vote therefore fails without any option being examined.
                if (notVotedVotingWeight.Equals(totalVotingWeight) || votedVotingWeight.Equals(0))
                {
                    Dealer.NotifyToClients.VotingResultChanged(negativeMsg, null);
                    SaveVotingResult(stoppedAgendaItem, negativeMsg, null);
                    VotingStatusChanged(SolnoRia.VotingStatus.VotingStopped);
                    Dealer.NotifyToClients.VotingStopped();
                    NotifyOutcomeMsgToMulticos(stoppedAgendaItem.FailMsg);
                    return;
                }

                // dic accumulates tallies per option Id and, when the item allocates abstentions,
                // merges them into another option.
                var dic = new Dictionary<int, double>();

                var numOfOptions = stoppedAgendaItem.VotingOptions.Count;

                foreach (var votingOptionDetail in VotingResultSummaryCache.VotingOptionVoteDetails)
                {
                    int resultOption = 0;
                    double weightOrcount;
                    if (stoppedAgendaItem.IsIncludingVotingWeight)
                    {
                        weightOrcount = votingOptionDetail.VotingWeight.Weight;
                    }
                    else
                    {
                        weightOrcount = votingOptionDetail.VotingWeight.Count;
                    }

                    // Options whose IsAbstain is unset are skipped entirely, so their votes count
                    // toward no option.
                    if (votingOptionDetail.VotingOption.IsAbstain == null)
                    {
                        VotingManagement.logger.Warn("The voting option's abstain property can not be Null!");
                        continue;
                    }

                    bool isContinue = false;
                    if (votingOptionDetail.VotingOption.IsAbstain == false)
                    {
                        resultOption = votingOptionDetail.VotingOption.Id;
                    }
                    else
                    {
                        // With Remove or Negative allocation, abstain tallies are left out of the
                        // comparison altogether.
                        if (stoppedAgendaItem.AllocateAbstainOption == (int)AllocateAbstainOptionType.Remove
                            || stoppedAgendaItem.AllocateAbstainOption == (int)AllocateAbstainOptionType.Negative)
                        {
                            numOfOptions--;
                            isContinue = true;
                        }
                        else if (stoppedAgendaItem.AllocateAbstainOption == (int)AllocateAbstainOptionType.Allocate)
                        {
                            // With Allocate, abstentions are added to the option whose Index
                            // equals AllocateAbstainVoteIndex; for example, 3 abstentions
                            // allocated to an option holding 10 votes give it 13.
                            var optionIndex = stoppedAgendaItem.AllocateAbstainVoteIndex;
                            resultOption = stoppedAgendaItem.VotingOptions.FirstOrDefault(y => y.Index == optionIndex).Id;
                        }
                    }
                    if (isContinue == true)
                        continue;

                    // Merging by key is needed because an allocated abstain tally and the target
                    // option's own tally land on the same Id.
                    if (!dic.Keys.Contains(resultOption))
                    {
                        dic.Add(resultOption, weightOrcount);
                    }
                    else
                    {
                        dic[resultOption] += weightOrcount;
                    }
                }


                // dic is empty when every tallied option was either an abstain that was removed or
                // had IsAbstain unset, and this counts as a failed vote.
                if (dic.Count == 0)
                {
                    Dealer.NotifyToClients.VotingResultChanged(negativeMsg, null);
                    SaveVotingResult(stoppedAgendaItem, negativeMsg, null);
                    VotingStatusChanged(SolnoRia.VotingStatus.VotingStopped);
                    Dealer.NotifyToClients.VotingStopped();
                    NotifyOutcomeMsgToMulticos(stoppedAgendaItem.FailMsg);
                    return;
                }

                // Appending 0 keeps Max from throwing on an empty sequence; because dic is
                // non-empty here, the result is the highest tally.
                var maxWeight = dic.Values.Concat(new[] { 0d }).Max();


                // Collects every option tied at the highest tally, compared by exact equality; for
                // example, tallies of 5, 5 and 2 give two entries of 5, which
                // CalculateVotingResultNew can turn into HUNG_MSG.
                var maxWeightDic = new Dictionary<VotingOption, double>();

                foreach (var votingOptionDetail in dic)
                {
                    if (votingOptionDetail.Value.Equals(maxWeight))
                    {
                        var voteVotingOption = stoppedAgendaItem.VotingOptions.FirstOrDefault(y => y.Id == votingOptionDetail.Key);
                        maxWeightDic.Add(voteVotingOption, maxWeight);
                    }
                }

                var maxWeightResult = CalculateVotingResultNew(stoppedAgendaItem, maxWeightDic);

                switch (maxWeightResult)
                {
                    case VotingMsgType.HUNG_MSG:
                        // IsHungVoting is set before HandleHungVotingResult runs, and the chairman
                        // path clears it again once it has picked a winner.
                        VotingResultSummaryCache.IsHungVoting = true;
                        HandleHungVotingResult(stoppedAgendaItem, maxWeightDic);
                        break;
                    case VotingMsgType.NEGATIVE_MSG:
                        VotingResultSummaryCache.IsHungVoting = false;
                        Dealer.NotifyToClients.VotingResultChanged(negativeMsg, null);
                        SaveVotingResult(stoppedAgendaItem, negativeMsg, null);
                        VotingStatusChanged(SolnoRia.VotingStatus.VotingStopped);
                        Dealer.NotifyToClients.VotingStopped();
                        NotifyOutcomeMsgToMulticos(stoppedAgendaItem.FailMsg);
                        break;

                    case VotingMsgType.AFFIRMATIVE_MSG:
                        VotingResultSummaryCache.IsHungVoting = false;
                        // AFFIRMATIVE_MSG is returned only when the dictionary holds a single
                        // option, so that option is the winner.
                        var VoteVotingOption = maxWeightDic.First().Key;

                        if (stoppedAgendaItem.IsOutcomeEnable != null && stoppedAgendaItem.IsOutcomeEnable == true)
                        {
                            if (stoppedAgendaItem.IsMajorityAchievedDetailsEnabled)
                            {
                                affirmativeMsg = VoteVotingOption.MajorityAchievedDetail;
                            }
                        }
                        Dealer.NotifyToClients.VotingResultChanged(affirmativeMsg, VoteVotingOption.ClearForSerilize());
                        SaveVotingResult(stoppedAgendaItem, affirmativeMsg, VoteVotingOption);
                        VotingStatusChanged(SolnoRia.VotingStatus.VotingStopped);
                        Dealer.NotifyToClients.VotingStopped();
                        NotifyOutcomeMsgToMulticos(stoppedAgendaItem.PassMsg);

                        break;
                    // FAILED, whether from a null MajorityValue or from an error in the
                    // calculation, publishes nothing and leaves the voting status unchanged here.
                    default:
                        VotingResultSummaryCache.IsHungVoting = false;
                        break;

                }


            }
            catch (Exception ex)
            {
                // Any exception ends the method after logging, and some notifications may already
                // have been sent by then.
                VotingManagement.logger.Error(ex, "");
            }
        }
        /// <summary>
        /// Publishes the OutComeMsg and VotingOption fields as the result, without saving it or
        /// changing the voting status.
        /// </summary>
        public void GetVotingResultFromClient()
        {
            Dealer.NotifyToClients.VotingResultChanged(OutComeMsg, VotingOption.ClearForSerilize());
        }
    }
}
