/*
 * Declares the voting calls that reach the processor. They cover running a vote (start, pause,
 * resume, restart, stop), presence detection, results and details, hung and unanimous voting, and
 * bundling voting items. They also cover the many voting settings. The UpdateVoting... calls take
 * mostly nullable arguments, and StartVoting, StopVoting and RetrieveVotingResult return void.
 */
using SolnoRia.DataAccess;
using SolnoRia;
using System.Collections.Generic;

namespace SolnoRia.Processor
{
    /// <summary>
    /// Client routers to processor: EventsFromClientRouter (020) implements it; EventsFromClientPlugin (041) and the client plug-ins call it.
    /// </summary>
    public interface IVotingSet
    {
        /// <summary>
        /// Takes one source voting item ID and a collection of target IDs, and reports the outcome
        /// as a ProcessorResult.
        /// </summary>
        ProcessorResult BundlingVotingItems(int srcVotingItemId, ICollection<int> tarVotingItemIds);
        void ClearVotingResult();
        ProcessorResult DoUnanimousVoting(int votingAgendaId, int votingOptionId);
        void FinishHungVoting();
        VotingAgendaItem GetCurrentVotingAgendaItem();
        int GetMaxVotingButtonNumber();
        ICollection<VotingAgendaItem> GetNonVotedVotingAgendaItems(int agendaId);
        int GetPresenceCheckingCount();
        VotingAgendaItemResult GetRetrieveVotingResult();
        string GetVoteTitle();
        List<UserInfo> GetVoteUsers();
        VotingAgendaItemResult GetVotingAgendaItemResult(int id);
        VotingAgendaTimeSettings GetVotingAgendaTimeSettings(int meetingId);
        /// <summary>
        /// Maps each UserInfo to an int array.
        /// </summary>
        Dictionary<UserInfo, int[]> GetVotingChoiceInfo();
        List<VotingDetail> GetVotingDetails(int votingAgendaItemId);
        void GetVotingResult();
        void GetVotingResultSummary(int agendaId);
        VotingStatus GetVotingStatus();
        void PauseVoting();
        void RestartVoting();
        void ResumeVoting();
        void RetrieveVotingResult();
        void SetPresenceCount(int count);
        void SetVoteTitle(string newtitle);
        void StartVoting();
        bool StopPresenceDetection();
        /// <summary>
        /// isResultNeceessary defaults to true, so a bare StopVoting() passes true.
        /// </summary>
        void StopVoting(bool isResultNeceessary = true);
        void UnRetrieveVotingResult();
        void UpdateHungVotingSetting(int? hungSetting);
        ProcessorResult UpdateVoteMaster(bool isused, string votemaster, int id);
        void UpdateVotingIndication(bool? isOperatorIndicated, bool? IsSignageIndicated, int? panelIndicationChoice);
        void UpdateVotingOption(int index, string description, string optionColour, int? optionChoice, string ledColor, bool? abstain, string msgOfMajority);
        void UpdateVotingOutcome(bool? isAbsolute, decimal? majorityCondition, int? majorityOption);
        void UpdateVotingQuorum(bool? isEnabled, bool? isAbsolute, decimal? quorumCondition, int? quorumOption, bool? isMessageEnabled, string quorumMessage);
        /// <summary>
        /// All values are nullable except isReLoginBeforeVote, a plain bool that every call must
        /// supply.
        /// </summary>
        void UpdateVotingSetting(int? badgeOption, int? overallResut, int? individualResult, bool? canCorrect, bool? hasPin, bool? hasWeight, bool? isUnanimous, bool? isMultipleVotingSelection, int? multipleVotingSelectionNumber, bool isReLoginBeforeVote);
    }
}
