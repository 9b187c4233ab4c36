/*
 * Stores, summarises and broadcasts the results of a voting agenda item.
 * UpdateVotingResultSummaryCache rebuilds the counts and weights in VotingResultSummaryCache from
 * VoteChoiceDic and the joined voting users. GenerateVotingResult and CopyVotingAgendaItemResult
 * turn that cache into a detached copy, which NotifyVotingResult sends to clients and, under the
 * All policy, to the external display. When a vote stops, SaveVotingResult writes participants,
 * individual votes, totals and per-option tallies to the database from the same cache and the
 * in-memory VotingDetails, so the cache should be up to date before any of these run. The
 * remaining methods read shared state under VotingChoiceDicLock, build the vote button LED mask
 * and hand vote panels over to presence checking.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data;
using System.Data.Objects;
using System.Linq;
using SolnoRia.DataAccess;
using SolnoRia.Processor.InternalEventShared.MeetingEvents;
using SolnoRia.Processor.VotingProcessor.Cache;
using SolnoRia.Processor.VotingProcessor.VotePanelManagementNs;
using NLog;
using Caliburn.Micro;

namespace SolnoRia.Processor
{
    public partial class VotingManagement : IHandle<MeetingUserLogIn>
        , IHandle<MeetingUserLogOut>
        , IHandle<MeetingUserUnjoined>
        , IHandle<MeetingUserJoined>
    {
        /// <summary>
        /// Persists the final result of a stopped item in a fresh context. It saves participants in
        /// three passes (joined authority users, seat-only student votes, authority delegate
        /// votes), then the result, the per-vote details and the tallies. It returns silently when
        /// the item is no longer in the database.
        /// </summary>
        public void SaveVotingResult(VotingAgendaItem stoppedAgendaItem, string outComeMsg, VotingOption votingOption)
        {
            using (var context = new CoCoSEntities())
            {
                try
                {
                    // With lazy loading off, related collections stay empty until they are loaded
                    // explicitly, which is why the Load calls below and the one before the option
                    // match are needed.
                    context.ContextOptions.LazyLoadingEnabled = false;
                    context.ContextOptions.ProxyCreationEnabled = false;

                    // Only voting agenda items are searched, so an Id belonging to another item
                    // type also ends in the silent return.
                    var item = context.AgendaItemSet.OfType<VotingAgendaItem>().FirstOrDefault(x => x.Id == stoppedAgendaItem.Id);
                    if (item == null)
                    {
                        return;
                    }

                    // These three loads must come before any lookup or Add on the collections, or
                    // SingleOrDefault would miss existing rows and create duplicates.
                    item.VotingAgendaItemResultReference.Load();
                    item.VotingDetails.Load();
                    item.VoteParticipants.Load();

                    // Joined users marked as authority votes are recorded as present whether or
                    // not they have voted yet.
                    var allJoinAuthorityVote = AllJoinVotingUserInfo.Where(x => x.IsAuthorityVote).ToList();

                    if (allJoinAuthorityVote.Any())
                    {
                        foreach (var userInfo in allJoinAuthorityVote)
                        {
                            // SingleOrDefault throws if two participants share a MeetingUserId;
                            // the general catch then logs it and nothing after this point is
                            // saved.
                            var joinDelegate = item.VoteParticipants.SingleOrDefault(x => x.MeetingUserId == userInfo.MeetingDelegateId);
                            if (joinDelegate != null)
                            {
                                joinDelegate.IsPresent = true;
                                // An unknown system unit gives a null seat, so SeatNumber is
                                // overwritten with null rather than kept.
                                joinDelegate.SeatNumber = Dealer.LoginData.FetchSeatBySystemUnitId(userInfo.SystemUnitId)?.Number;
                            }
                            else
                            {
                                item.VoteParticipants.Add(new VoteParticipant
                                {
                                    VotingAgendaItemId = item.Id,
                                    MeetingUserId = userInfo.MeetingDelegateId,
                                    SeatNumber = Dealer.LoginData.FetchSeatBySystemUnitId(userInfo.SystemUnitId)?.Number,
                                    IsPresent = true,
                                    IsQuorumPresent = false,
                                });
                            }
                        }

                        // Each pass commits on its own, so if a later step throws, the participant
                        // changes already saved stay in the database.
                        context.SaveChanges();
                    }

                    //For authority student vote
                    var studentVotings = VotingDetails.Where(x => x.userId == 0 && x.VotingOptions.Any()).ToList();

                    // Student votes carry userId 0 and are told apart only by seat, so at most one
                    // participant with a null MeetingUserId is added per seat number; repeated
                    // votes from the same seat are skipped.
                    if (studentVotings.Any())
                    {
                        foreach (var studentVoting in studentVotings)
                        {
                            var student = Dealer.LoginData.FetchSeatBySystemUnitId(studentVoting.SystemUnitID);
                            // A vote whose system unit maps to no seat gets no participant row.
                            if (student != null && item.VoteParticipants.SingleOrDefault(x => x.SeatNumber == student.Number && x.MeetingUserId == null) == null)
                            {
                                item.VoteParticipants.Add(new VoteParticipant
                                {
                                    VotingAgendaItemId = item.Id,
                                    // Delegate does not have MeetingUserId
                                    MeetingUserId = null,
                                    SeatNumber = student.Number,
                                    IsPresent = true,
                                    IsQuorumPresent = false,
                                });
                            }
                        }

                        context.SaveChanges();
                    }

                    //For authority delegate vote
                    var authorityVotings = VotingDetails.Where(x => x.IsAuthorityVote && x.VotingOptions != null && x.VotingOptions.Any()).ToList();

                    // Covers authority votes that were actually cast, including delegates who were
                    // not among the joined users handled in the first pass. Existing participants
                    // get their seat and presence refreshed and missing ones are added.
                    if (authorityVotings.Any())
                    {
                        foreach (var authorityVoting in authorityVotings)
                        {
                            // If the userId does not resolve to a meeting delegate, the vote still
                            // counts in the tallies but gets no participant row.
                            var authorityMeetingDelegate = Dealer.LoginData.FetchMeetingDelegateByDelegateId(authorityVoting.userId);

                            if (authorityMeetingDelegate != null)
                            {
                                var delegateInVote = item.VoteParticipants.SingleOrDefault(x => x.MeetingUserId == authorityMeetingDelegate.Id);
                                if (delegateInVote == null)
                                {
                                    item.VoteParticipants.Add(new VoteParticipant
                                    {
                                        VotingAgendaItemId = item.Id,
                                        MeetingUserId = authorityMeetingDelegate.Id,
                                        SeatNumber = Dealer.LoginData.FetchSeatBySystemUnitId(authorityVoting.SystemUnitID)?.Number,
                                        IsPresent = true,
                                        IsQuorumPresent = false,
                                    });
                                }
                                else
                                {
                                    delegateInVote.SeatNumber = Dealer.LoginData.FetchSeatBySystemUnitId(authorityVoting.SystemUnitID)?.Number;
                                    delegateInVote.IsPresent = true;
                                }
                            }
                        }
                        
                        context.SaveChanges();
                    }

                    //Set VoteState to Ended when user force stop a voting
                    item.VoteState = "Ended";
                    // Options are loaded here because the result option below is picked from this
                    // collection.
                    item.VotingOptions.Load();

                    // Reuses an existing result row when there is one, so a second save overwrites
                    // its message and option.
                    if (item.VotingAgendaItemResult == null)
                    {
                        item.VotingAgendaItemResult = new VotingAgendaItemResult();
                    }

                    item.VotingAgendaItemResult.IsHungVoting = VotingResultSummaryCache.IsHungVoting;

                    item.VotingAgendaItemResult.Message = outComeMsg;

                    // The cache gets the same message so that later reads of the summary match
                    // what was stored.
                    VotingResultSummaryCache.Message = outComeMsg;
                    // A fresh AuthorityAssigned is built from the cache values instead of
                    // attaching the cache's own object to the context.
                    if(VotingResultSummaryCache.AuthorityAssigned != null)
					{
                        item.VotingAgendaItemResult.AuthorityAssigned = new AuthorityAssigned
                        {
                            Register = VotingResultSummaryCache.AuthorityAssigned.Register,
                            Present = VotingResultSummaryCache.AuthorityAssigned.Present,
                            voted = VotingResultSummaryCache.AuthorityAssigned.voted
                        };
                    }

                    if (votingOption != null)
                    {
                        // Matched by OptionChoice, not Id. If no loaded option has that choice, or
                        // votingOption is null, the result option ends up null.
                        item.VotingAgendaItemResult.VotingResultOption = item.VotingOptions.FirstOrDefault(y => y.OptionChoice == votingOption.OptionChoice);
                    }
                    else
                    {
                        item.VotingAgendaItemResult.VotingResultOption = null;
                    }

                    // A null setting counts as 0, so individual votes are stored unless the
                    // setting is exactly 1.
                    if (stoppedAgendaItem.SeeIndividualVoteResultOption.GetValueOrDefault() != 1)
                    {
                        if (item.VotingDetails == null)
                        {
                            item.VotingDetails = new System.Data.Objects.DataClasses.EntityCollection<VotingDetail>();
                        }

                        // Loads once every option linked to this item so that each stored vote can
                        // look up its option by Id in memory.
                        var curDefinedVotingOptions = context.VotingOptionSet.Where(option => option.VotingAgendaItems.Any(item1 => item1.Id == stoppedAgendaItem.Id)).ToList();

                        // Iterates the in-memory VotingDetails, not the item's stored collection.
                        // Each entry first refreshes its voter's seat, then adds one row per
                        // chosen option. For example, an entry with options A and B gives two rows
                        // that carry the same weight.
                        foreach (var detail in VotingDetails)
                        {
                            if (detail.userId != 0)
                            {
                                // Limited to the active meeting, and this throws if that meeting
                                // holds two rows for the same user.
                                var objMeetingUser = context.MeetingUserSet.SingleOrDefault(x => x.UserId == detail.userId && x.MeetingId == Data.ActiveMeetingId);
                                if (objMeetingUser != null)
                                {
                                    // For presence checking
                                    var joinDelegate = item.VoteParticipants.SingleOrDefault(x => x.MeetingUserId == objMeetingUser.Id);

                                    if (joinDelegate != null)
                                    {
                                        var seat = Dealer.LoginData.FetchSeatBySystemUnitId(detail.SystemUnitID);

                                        if (seat != null)
                                        {
                                            // Unlike the earlier passes, an unknown seat leaves
                                            // the existing SeatNumber in place.
                                            joinDelegate.SeatNumber = seat.Number;
                                        }
                                    }
                                }
                            }

                            var options = detail.VotingOptions;

                            foreach (var option in options)
                            {
                                // If the chosen option Id is not among the item's defined options,
                                // VotedOption is null.
                                var votingDetail = new VotingDetail
                                {
                                    VotedOption = curDefinedVotingOptions.FirstOrDefault(y => y.Id == option.VotingOption),
                                    SystemUnitId = detail.SystemUnitID,
                                    IsAuthorityVote = detail.IsAuthorityVote,
                                    AuthorityByUserId = detail.AuthorityByUserId,
                                    Weight = detail.Weight,
                                    VoteTime = option.TimeStamp
                                };

                                // Student voting has no VoteUser
                                if (detail.userId == 0)
                                {
                                    votingDetail.VoteUser = null;
                                }
                                else
                                {
                                    // A userId with no meeting user in the active meeting leaves
                                    // VoteUser null, the same as a student vote.
                                    votingDetail.VoteUser = context.MeetingUserSet.FirstOrDefault(y => y.UserId == detail.userId && y.MeetingId == Data.ActiveMeetingId);

                                    if (votingDetail.VoteUser != null)
                                    {
                                        // For presence checking
                                        votingDetail.VoteUser.UserReference.Load();

                                        // Loaded explicitly because lazy loading is off for this
                                        // context.
                                        votingDetail.VoteUser.SeatReference.Load();
                                    }
                                }

                                item.VotingDetails.Add(votingDetail);
                            }
                        }
                    }
                    // Weights are copied from the cache as they stand. When weighting is off, the
                    // cache already holds count-based weights (see
                    // UpdateVotingResultSummaryCache).
                    var weightVoted = new VotingWeight
                    {
                        Count = VotingResultSummaryCache.Voted.Count,
                        Weight = VotingResultSummaryCache.Voted.Weight
                    };
                    var weightNotVoted = new VotingWeight
                    {
                        Count = VotingResultSummaryCache.NotVoted.Count,
                        Weight = VotingResultSummaryCache.NotVoted.Weight
                    };
                    var weightTotal = new VotingWeight
                    {
                        Count = VotingResultSummaryCache.Total.Count,
                        Weight = VotingResultSummaryCache.Total.Weight
                    };

                    // Three new weight rows are added on every save, even when an existing result
                    // row is reused.
                    context.VotingWeightSet.AddObject(weightVoted);
                    context.VotingWeightSet.AddObject(weightNotVoted);
                    context.VotingWeightSet.AddObject(weightTotal);

                    item.VotingAgendaItemResult.Voted = weightVoted;
                    item.VotingAgendaItemResult.NotVoted = weightNotVoted;
                    item.VotingAgendaItemResult.Total = weightTotal;

                    // Tallies are written in option Index order. Each option is reloaded by Id in
                    // this context; an Id not found leaves the tally's VotingOption null.
                    foreach (var detail in VotingResultSummaryCache.VotingOptionVoteDetails.OrderBy(x=>x.VotingOption.Index))
                    {
                        var weight = new VotingWeight
                        {
                            Count = detail.VotingWeight.Count,
                            Weight = detail.VotingWeight.Weight
                        };
                        var optionVotingDetail = context.VotingOptionSet.FirstOrDefault(y => y.Id == detail.VotingOption.Id);
                        var successiveDetail = new VotingOptionVoteDetail
                        {
                            VotingWeight = weight,
                            VotingOption = optionVotingDetail
                        };

                        item.VotingAgendaItemResult.VotingOptionVoteDetails.Add(successiveDetail);
                        context.VotingOptionVoteDetailSet.AddObject(successiveDetail);
                    }

                    // This save commits the Ended state, the result, the individual votes and all
                    // tallies together.
                    context.SaveChanges();

                    //Memorize the outcome msg of voting for late comers.
                    OutComeMsg = outComeMsg;
                    // These are only assigned when the save succeeds. Neither exception path sets
                    // them, so late joiners then keep the previous values.
                    VotingOption = votingOption;
                }
                catch (OptimisticConcurrencyException exp)
                {
                    // Refreshing with ClientWins keeps the local values but takes the store's
                    // current originals, so the retry overwrites the conflicting rows. Only these
                    // four sets are refreshed, and the retry runs once.
                    logger.Info(exp, "Concurrency conflict: refreshing & trying to save again");

                    try
                    {
                        context.Refresh(RefreshMode.ClientWins, context.VotingOptionVoteDetailSet);
                        context.Refresh(RefreshMode.ClientWins, context.VotingWeightSet);
                        context.Refresh(RefreshMode.ClientWins, context.VotingAgendaItemResultSet);
                        context.Refresh(RefreshMode.ClientWins, context.VotingDetailSet);

                        context.SaveChanges();
                    }
                    catch (Exception e)
                    {
                        logger.Error(e, "");
                    }
                }
                catch (Exception e)
                {
                    // Every failure is only logged; the caller gets no signal that nothing, or
                    // only part, was saved.
                    logger.Error(e, "");
                }
            }
        }

        /// <summary>
        /// Works from the current item and the live cache, so it reflects the state at the last
        /// cache update.
        /// </summary>
        private VotingAgendaItemResult GenerateVotingResult()
        {
            return this.GenerateVotingResult(CurrentVotingAgendaItem, VotingResultSummaryCache);
        }

        /// <summary>
        /// The item's weighting flag chooses how each weight is taken and is also passed on, so
        /// per-option weights follow the same rule.
        /// </summary>
        private VotingAgendaItemResult GenerateVotingResult(VotingAgendaItem item, VotingAgendaItemResult result)
        {
            return CopyVotingAgendaItemResult(
                result.GetTotalWeight(item.IsIncludingVotingWeight), 
                result.GetNotVotedWeight(item.IsIncludingVotingWeight), 
                result.GetVotedWeight(item.IsIncludingVotingWeight),
                result,
                item.IsIncludingVotingWeight);
        }

        /// <summary>
        /// Recomputes the whole cache from VoteChoiceDic, where a key counts as voted only when its
        /// choice array is non-empty. For example, 10 joined users with voting rights and 7
        /// non-empty arrays give Total 10, Voted 7, NotVoted 3.
        /// </summary>
        private void UpdateVotingResultSummaryCache()
        {
            try
            {
                #region Total

                VotingResultSummaryCache.Total.Count = AllJoinVotingUserInfoWithVotingRight.Count;

                #endregion Total

                #region Voted

                VotingResultSummaryCache.Voted.Count = VoteChoiceDic.Values.Where(o => o.Length > 0).Count();

                #endregion Voted

                #region NotVoted

                VotingResultSummaryCache.NotVoted.Count = VotingResultSummaryCache.Total.Count - VotingResultSummaryCache.Voted.Count;

                if (CurrentVotingAgendaItem != null && CurrentVotingAgendaItem.IsIncludingVotingWeight)
                {
                    #region Total

                    // Weighted mode sums each user's Weight: joined weights 2, 1 and 1 with the
                    // first user voting give Total 4, Voted 2 and NotVoted 2.
                    VotingResultSummaryCache.Total.Weight = this.AllJoinVotingUserInfoWithVotingRight.Sum(y => y.Weight);

                    #endregion Total

                    #region Voted

                    // Sums the weight of every key in VoteChoiceDic with at least one choice,
                    // matching the voted count above which skips empty choices.
                    VotingResultSummaryCache.Voted.Weight = VoteChoiceDic.Where(x => x.Value.Length > 0).Sum(x => x.Key.Weight);
                    #endregion Voted

                    #region NotVoted

                    VotingResultSummaryCache.NotVoted.Weight = VotingResultSummaryCache.Total.Weight - VotingResultSummaryCache.Voted.Weight;

                    #endregion NotVoted
                }
                else
                {
                    // Without weighting, each weight mirrors its count as a double, so the
                    // unweighted summary shows counts in its weight fields.
                    VotingResultSummaryCache.Total.Weight = (double)this.AllJoinVotingUserInfoWithVotingRight.Count;

                    VotingResultSummaryCache.Voted.Weight = (double)VoteChoiceDic.Values.Where(o => o.Length > 0).Count();

                    VotingResultSummaryCache.NotVoted.Weight = (double)VotingResultSummaryCache.Total.Count - VotingResultSummaryCache.Voted.Weight;
                }

                // The authority voted figure counts every authority key in VoteChoiceDic,
                // including any with an empty choice array, unlike the Voted count above.
                VotingResultSummaryCache.AuthorityAssigned.Register = this._registeredAuthorityDelegates.Count;
                VotingResultSummaryCache.AuthorityAssigned.Present = Dealer.LoginData.GetAuthorityPresent(AllJoinVotingUserInfoWithVotingRight);
                VotingResultSummaryCache.AuthorityAssigned.voted = VoteChoiceDic.Where(x => x.Key.IsAuthorityVote).Count();

                #endregion NotVoted
                
                // Tallies are reset before recounting so that repeated calls don't accumulate;
                // options with no votes stay at zero.
                foreach (var detail in VotingResultSummaryCache.VotingOptionVoteDetails)
                {
                    detail.VotingWeight.Count = 0;
                    detail.VotingWeight.Weight = 0.0;
                }

                foreach (var voteChoice in this.VoteChoiceDic)
                {
                    var choices = voteChoice.Value;

                    // Stored choices are one higher than OptionChoice: choice 1 maps to the option
                    // with OptionChoice 0. Choices with no matching option are ignored.
                    foreach (var choice in choices)
                    {
                        //Here need to convert the old OptionChoice value in prima vocem to the new one.
                        VotingOption option = VotingOptions.FirstOrDefault(y => y.OptionChoice == choice - 1);

                        if (option != null)
                        {
                            var detail = VotingResultSummaryCache.VotingOptionVoteDetails.FirstOrDefault(y => y.VotingOption.Id == option.Id);
                            // If no tally carries the option's Id, the tally at the same Index is
                            // used instead; when neither matches, the choice is dropped.
                            if (detail == null)
                            {
                                detail = VotingResultSummaryCache.VotingOptionVoteDetails.FirstOrDefault(y => y.VotingOption.Index == option.Index);
                            }

                            if (detail != null)
                            {
                                // Every choice adds the voter's full weight, so a voter of weight
                                // 2 who picks two options adds 2 to each of them.
                                detail.VotingWeight.Count += 1;
                                detail.VotingWeight.Weight = detail.VotingWeight.Weight + voteChoice.Key.Weight;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception part-way leaves the cache partly updated, for example new totals
                // with old per-option tallies.
                logger.Error(ex);
            }
        }

        /// <summary>
        /// Sends the current summary to clients under the item's overall-result policy; with no
        /// policy set the default is All.
        /// </summary>
        public void NotifyVotingResult()
        {
            // Clients receive a detached copy, so later cache updates don't change what was
            // already sent.
            VotingAgendaItemResult vresult = this.GenerateVotingResult();
            SeeVotingOverallResults currentResultsPolicy = SeeVotingOverallResults.All;

            if (CurrentVotingAgendaItem != null)
            {
                if (CurrentVotingAgendaItem.SeeOverallVoteResultOption != null)
                {
                    //To add SeeOverallVoteResult in votingItem
                    currentResultsPolicy =
                        (SeeVotingOverallResults)CurrentVotingAgendaItem.SeeOverallVoteResultOption.Value;
                }
            }

            ((IVotingEvents)Dealer.NotifyToClients).NotifyVotingSummaryToClient(vresult, currentResultsPolicy);

            // The external display is only updated under the All policy.
            if (currentResultsPolicy != SeeVotingOverallResults.All)
            {
                return;
            }

            // Keyed by OptionChoice, with null taken as 0. ToDictionary throws if two options
            // share a key. Weights are truncated to int, so 2.5 becomes 2; when weighting is off
            // the copy already holds counts.
            Dictionary<int, int>  votingOptionVoteDetails = vresult.VotingOptionVoteDetails.ToDictionary(s => s.VotingOption.OptionChoice.GetValueOrDefault(), s => (int)s.VotingWeight.Weight);

            // Read from the live cache, not the copy, so this is the raw not-voted weight.
            double notVotedWeight = (double)VotingResultSummaryCache.NotVoted.Weight;

            // Unanimous voting sends nothing to the external display.
            if (!IsUnanimousVoting)
            {
                ((ISetMultiCosControl)Dealer.NotifyToSystem).NotifyVoteResultsToMulticos((votingOptionVoteDetails), 0, notVotedWeight, VotingResultSummaryCache.GetTotalWeight(CurrentVotingAgendaItem.IsIncludingVotingWeight));
            }
        }

        /// <summary>
        /// To copy only totalWeight, notVotedCount and votedCount for a new summary weight
        /// </summary>
        /// <param name="totalWeight"></param>
        /// <param name="notVotedWeight"></param>
        /// <param name="votedWeight"></param>
        /// <param name="votingResultSummary"></param>
        private VotingAgendaItemResult CopyVotingAgendaItemResult(double totalWeight, double notVotedWeight, double votedWeight, VotingAgendaItemResult votingResultSummary, bool isIncludingVotingWeight)
        {
            // Every nested object is newly built, so changing the returned result leaves the cache
            // untouched. Each option keeps only the six fields copied here.
            VotingAgendaItemResult newResult = new VotingAgendaItemResult
            {
                Total = new VotingWeight
                {
                    Count = votingResultSummary.Total.Count,
                    Weight = totalWeight
                },
                NotVoted = new VotingWeight
                {
                    Count = votingResultSummary.NotVoted.Count,
                    Weight = notVotedWeight
                },
                Voted = new VotingWeight
                {
                    Count = votingResultSummary.Voted.Count,
                    Weight = votedWeight
                },
                AuthorityAssigned = new AuthorityAssigned
                {
                    Register = votingResultSummary.AuthorityAssigned.Register,
                    Present = votingResultSummary.AuthorityAssigned.Present,
                    voted = votingResultSummary.AuthorityAssigned.voted
                },
                VotingOptionVoteDetails = new System.Data.Objects.DataClasses.EntityCollection<VotingOptionVoteDetail>()
            };

            // Tallies come out in option Index order, matching the order SaveVotingResult writes
            // them in.
            foreach (var item in votingResultSummary.VotingOptionVoteDetails.OrderBy(x=>x.VotingOption.Index))
            {
                // With weighting off, each tally's weight is replaced by its count: count 3 with
                // weight 4.5 becomes weight 3.
                newResult.VotingOptionVoteDetails.Add(new VotingOptionVoteDetail
                {
                    VotingOption = new VotingOption
                    {
                        Description = item.VotingOption.Description,
                        Id = item.VotingOption.Id,
                        Index = item.VotingOption.Index,
                        Name = item.VotingOption.Name,
                        IsAbstain = item.VotingOption.IsAbstain,
                        OptionChoice = item.VotingOption.OptionChoice
                    },
                    VotingWeight = new VotingWeight
                    {
                        Count = item.VotingWeight.Count,
                        Weight = isIncludingVotingWeight ? item.VotingWeight.Weight : item.VotingWeight.Count
                    }
                });
            }

            return newResult;
        }

        /// <summary>
        /// Returns the cache object itself, not a copy; the lock covers only fetching the
        /// reference, so callers read it while it may still change.
        /// </summary>
        public VotingAgendaItemResult GetResultSummary()
        {
            lock (VotingChoiceDicLock)
            {
                return VotingResultSummaryCache;
            }
        }

        public Dictionary<UserInfo, int[]> GetVotingChoiceInfo()
        {
            //Need to ensure VoteChoiceDic.ToDictionary() has original reference VoteChoiceDic;Otherwise, it's not thread safe
            lock (VotingChoiceDicLock)
            {
                return VoteChoiceDic.ToDictionary();
            }
        }

        public List<MeetingUser> GetMeetingUsersOnSeat()
        {
            // For now we send all meetingUsers with MeetingUser.Seat != null
            // Note that student have no delegate id
            try
            {
                // Students appear here too, since the filter only requires a seat.
                return Data.GetMeetingUsers(MeetingUserInclude.Seat).Where(meetingUser => meetingUser.Seat != null).ToList();
            }
            catch (Exception ex)
            {
                logger.Error(ex, "");
                // Callers get null on failure, not an empty list, and must handle both.
                return null;
            }
        }

        /// <summary>
        /// Builds targetButtonLeds as a bit mask in which OptionChoice n sets bit 2^n. For example,
        /// choices 0, 1 and 2 give 1 | 2 | 4 = 7.
        /// </summary>
        public void GetVoteButtonLedOption()
        {
            try
            {
                // Reset first so the mask holds only the current options. An option with a null
                // OptionChoice throws on Value, and the mask then keeps the bits set so far.
                targetButtonLeds = 0;

                foreach (VotingOption vop in VotingOptions)
                {
                    // Math.Pow returns a double, which is exact for small powers of two before the
                    // cast to int.
                    VoteButtonLedOption vbo = (VoteButtonLedOption)(int)Math.Pow(2, vop.OptionChoice.Value);

                    targetButtonLeds |= vbo;
                }
            }
            catch (Exception e)
            {
                logger.Error(e, e.Message);
            }
        }

        /// <summary>
        /// To take control over all vote panels and set relative led state
        /// </summary>
        public void ControlUnitForPresentChecking()
        {
            //Have to wait for success
            //To take control over all vote panel units
            _votePanelManagement.ControlUnit(SetVotingStatus.VotingPresentChecking);
        }
    }
}
