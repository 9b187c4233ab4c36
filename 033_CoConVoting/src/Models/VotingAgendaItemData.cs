/*
 * Incoming voting settings for an agenda item, with the same members as VotingAgendaItem but built
 * on AgendaItemData. VotingTranslator.UpdateLegacyVotingAgendaItem copies it onto a legacy service
 * item: a null QuorumSettings or MajoritySettings switches that feature off there, and enum values
 * outside the known sets become null codes.
 */
using System.Collections.Generic;
using CoCon.Meeting.Agenda;

namespace CoCon.Voting.Models
{
    public class VotingAgendaItemData : AgendaItemData
    {
        public List<VotingOption> VotingOptions { get; set; }
        public AbstainVoteType AbstainVoteType { get; set; }
        public int? AbstainVotingOption { get; set; }
        public VotingParticipationType ParticipationType { get; set; }
        public VotingIndicationSettings IndicationSettings { get; set; }
        public VotingQuorumSettings QuorumSettings { get; set; }
        public VotingMajoritySettings MajoritySettings { get; set; }
        public IndividualVotingResultVisibility IndividualVotingResultVisibility { get; set; }
        public OverallVotingResultVisibility OverallVotingResultVisibility { get; set; }
        public bool PrintWhenVotingFinished { get; set; }
        public bool IsVotingCorrectionEnabled { get; set; }
        public bool IsWeightIncluded { get; set; }
        public bool IsMultipleVoting { get; set; }
        public int MaxOfMultipleVote { get; set; }
        public HangVotingSetting HangVoteSetting { get; set; }
    }
}
