using System.Collections.ObjectModel;
using System.Linq;
using SolnoRia.ClientFramework.Service;

namespace SolnoRia.ClientFramework.Extensions
{
    public static class VotingResultExtensions
    {
        /// <summary>
        /// The voting result the server sends in its transfer form (VotingAgendaItemResult.Copy on the server) as the
        /// service reference's entity the voting view model shows.
        /// </summary>
        public static VotingAgendaItemResult Parse(this SolnoRia.VotingAgendaItemResultEx source)
        {
            if (source == null)
                return null;
            return new VotingAgendaItemResult
            {
                Id = source.Id,
                Message = source.Message,
                IsHungVoting = source.IsHungVoting,
                Total = source.Total.Parse(),
                Voted = source.Voted.Parse(),
                NotVoted = source.NoteVoted.Parse(),
                VotingResultOption = source.VotingResultOption.Parse(),
                VotingOptionVoteDetails = new ObservableCollection<VotingOptionVoteDetail>(
                    (source.VotingOptionVoteDetails ?? Enumerable.Empty<SolnoRia.VotingOptionVoteDetailEx>()).Select(d => new VotingOptionVoteDetail
                    {
                        Id = d.Id,
                        VotingWeight = d.VotingWeight.Parse(),
                        VotingOption = d.VotingOption.Parse()
                    })),
                AuthorityAssigned = source.AuthorityAssigned == null ? null : new AuthorityAssigned
                {
                    Id = source.AuthorityAssigned.Id,
                    Present = source.AuthorityAssigned.Present,
                    voted = source.AuthorityAssigned.Voted,
                    Register = source.AuthorityAssigned.Register
                }
            };
        }

        private static VotingWeight Parse(this SolnoRia.VotingWeightEx source) =>
            source == null ? null : new VotingWeight { Id = source.Id, Count = source.Count, Weight = source.Weight };

        private static VotingOption Parse(this SolnoRia.VotingOptionEx source) =>
            source == null ? null : new VotingOption
            {
                Id = source.Id,
                Name = source.Name,
                Description = source.Description,
                OptionChoice = source.OptionChoice,
                IsAbstain = source.IsAbstain,
                Index = source.Index
            };
    }
}
