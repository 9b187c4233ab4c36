/*
 * Describes vote button presses tied to a system unit id: recording one or several button numbers,
 * checking membership and emptiness, and converting the presses into VoteOption entries from given
 * VotingOption items.
 */
using System.Collections.Generic;
using SolnoRia.DataAccess;

namespace SolnoRia.Processor.VotingProcessor.Model
{
    public interface IVoteButtonEvent
    {
        bool Contains(int buttonNumber);


        bool AllowSelect { get; }


        bool IsEmpty { get; }


        int SystemUnitId { get; }


        int[] GetVotes();


        List<VoteOption> ToVotingOptions(ICollection<VotingOption> options);


        void Vote(int buttonNumber);


        void Vote(int[] buttonNumbers);
    }
}
