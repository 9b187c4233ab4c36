/*
 * Agenda item extended with the voting settings, as VotingTranslator.CreateVotingAgendaItem builds
 * it from a legacy service item. When built that way, its options arrive ordered by Number because
 * the translator sorts them first. QuorumSettings and MajoritySettings are null when the legacy
 * item explicitly disables them, while IndicationSettings is always filled, with false flags for
 * missing legacy values.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using CoCon.Meeting.Agenda;

namespace CoCon.Voting.Models
{
    [SuppressMessage("ReSharper", "UnusedAutoPropertyAccessor.Global")]
    public class VotingAgendaItem : AgendaItem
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
