/*
 * Converts a voting agenda item result into nested parts for output: total, voted and not-voted
 * count-weight pairs, authority counts, and one detail entry per option. Each part is copied only
 * when the source has it, so a missing part stays null in the output. Options is always a list,
 * and it is empty when the source has no option details. Each option detail is built through
 * APIVotingOptionVoteDetailData, which accepts a null entry.
 */
using SolnoRia.DataAccess;
using CoConAPIPlugin.JsonData;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace CoConAPIPlugin.JsonData
{
    internal class APIVotingResultSummaryData
    {
        /// <summary>
        /// result must not be null, because its members are read without a check.
        /// </summary>
        public APIVotingResultSummaryData(VotingAgendaItemResult result)
        {
            if(result.Total != null)
            {
                this.Total = new APIVotingCountWeightPairData
                {
                    Count = result.Total.Count,
                    Weight = result.Total.Weight,
                };
            }

            if(result.Voted != null)
            {
                this.Voted = new APIVotingCountWeightPairData
                {
                    Count = result.Voted.Count,
                    Weight = result.Voted.Weight,
                };
            }

            if(result.NotVoted != null)
            {
                this.NotVoted = new APIVotingCountWeightPairData
                {
                    Count = result.NotVoted.Count,
                    Weight = result.NotVoted.Weight,
                };
            }

            if(result.AuthorityAssigned != null)
            {
                // The source's lower-case voted member supplies Voted.
                this.AuthorityAssigned = new APIAuthorityAssignedData
                {
                    Present = result.AuthorityAssigned.Present,
                    Register = result.AuthorityAssigned.Register,
                    Voted = result.AuthorityAssigned.voted
                };
            }

            this.Options = new List<APIVotingOptionVoteDetailData>();
            if(result.VotingOptionVoteDetails != null)
            {
                // Entries keep the source order, and a null entry still adds an option with all
                // fields at their defaults.
                foreach (VotingOptionVoteDetail dataFromResult in result.VotingOptionVoteDetails)
                {
                    APIVotingOptionVoteDetailData option = new APIVotingOptionVoteDetailData(dataFromResult);
                    this.Options.Add(option);
                }
            }
        }

        public APIVotingCountWeightPairData Total { get; set; }
        public APIVotingCountWeightPairData Voted { get; set; }
        public APIVotingCountWeightPairData NotVoted { get; set; }
        public List<APIVotingOptionVoteDetailData> Options { get; set; }
        public APIAuthorityAssignedData AuthorityAssigned { get; set; }
    }
}
