/*
 * Names the agenda columns that a statistics export can include; members carry implicit values 0
 * to 19 in declaration order.
 */
namespace SolnoRia.ClientFramework.Model.Statistic
{
 public enum AgendaStatisticExp
    {
        /// <summary>
        /// Inserting or reordering a member changes the integer behind every later one, for example
        /// QuorumExport is 19 only while it stays last.
        /// </summary>
        SequenceNumberExp,
        AgendaItemExport,
        AgendaItemDescriptionExport,
        AgendaTypeExport,
        AgendaItemDurationExport,
        AgendaItemStartStopTimeExport,
        AgendaItemRequestTurnAndSpeakingDurationExport,
        AgendaItemPresenceAndAbsenceExport,
        VotingOutComeExport,
        VotingResultExport,
        NumberOfActivationExport,
        NumberOfRequestionExport,
        IndividualResultExport,
        OverallVotingResultExport,
        VotingAuthorityExport,
        UnanimousExport,
        MultipleVotingSelectionExport,
        AgendaAdvancedTimerExport,
        ReLoginBeforeVoteExport,
        QuorumExport
    }
}
