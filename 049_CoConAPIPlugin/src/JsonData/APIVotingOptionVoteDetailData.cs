/*
 * Maps one option's vote detail to an id, two texts and a count-weight pair. As in
 * APIVotingOptionData, Name comes from the option's Description and Color from its Name. A null
 * detail or option leaves everything at its default: Id is 0, and the strings and Votes are null.
 * A missing weight leaves only Votes null.
 */
using SolnoRia.DataAccess;
using CoConAPIPlugin.JsonData;
using System;
using System.Linq;
using System.Web;

namespace CoConAPIPlugin.JsonData
{
    internal class APIVotingOptionVoteDetailData
    {
        public APIVotingOptionVoteDetailData(VotingOptionVoteDetail optionDetail)
        {
            if (optionDetail != null && optionDetail.VotingOption != null)
            {
                this.Id = optionDetail.VotingOption.Id;
                this.Name = optionDetail.VotingOption.Description;
                this.Color = optionDetail.VotingOption.Name;

                if (optionDetail.VotingWeight != null)
                {
                    this.Votes = new APIVotingCountWeightPairData
                    {
                        Count = optionDetail.VotingWeight.Count,
                        Weight = optionDetail.VotingWeight.Weight
                    };
                }
            }
        }

        public int Id { get; set; }        
        public string Name { get; set; }        
        public string Color { get; set; }        
        public APIVotingCountWeightPairData Votes { get; set; }       
    }
}
