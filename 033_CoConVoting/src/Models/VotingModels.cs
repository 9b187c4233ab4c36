/*
 * Defines plain enumerations for voting options: abstain handling, tie handling, result
 * visibility, LED colors, majority, participation, quorum and session state; none of them holds
 * logic.
 */
using CoCon.Voting.Models;
using CoCon.Framework;
namespace CoCon.Voting.Models
{
	#pragma warning disable // Disable all warnings

	/// <summary>
	/// Members without explicit values are numbered from 0 in declaration order, so Substract is 1;
	/// reordering or inserting members changes these numbers for anything that stores them.
	/// </summary>
	public enum AbstainVoteType
	{
		None,
		Substract,
		OtherVotingOption,
	} 

	public enum HangVotingSetting
	{
		ActiveUntillChairmanStopsIt,
		RestartVotingWithAllOptions,
		DetermineByChairmanVotesInThisSession,
		DetermineByChairmanVotesInNewChairmanVotingSession,
		StopVotingAndOperatorDecides,
		StopVotingAutomatically,
	} 

	public enum IndividualVotingResultVisibility
	{
		/// <summary>
		/// NoneEver is 0, so it is the default value of an unassigned field of this type.
		/// </summary>
		NoneEver = 0,
		NoneDuringMeeting,
		VoteMaster,
		Operators,
		Delegates,
	} 

	public enum LedColor
	{
		White = 0,
		Green,
		Yellow,
		Red,
		Magenta,
		Blue,
		Cyan,
	} 

	public enum OverallVotingResultVisibility
	{
		None = 0,
		VoteMaster,
		Operators,
		Delegates,
	} 

	public enum VotingIndicationType
	{
		None,
		Indication,
		RealVote,
	} 

	public enum VotingMajorityType
	{
		NumberOfDelegatesEntitled,
		NumberOfVotesCast,
	} 

	public enum VotingParticipationType
	{
		DelegatesAuthenticated,
		DelegatesOnSeat,
		DelegatesAuthenticatedOrOnSeat,
		AllVotingUnits,
	} 

	/// <summary>
	/// 0 - DelegatesAuthenticated
	/// 1 - DelegatesAnnouncedPresence
	/// 2 - DelegatesOnSeat
	/// 3 - ManuallyEntered
	/// 4 - TotalNumberOfVotes
	/// </summary>
	public enum VotingQuorumType
	{
		DelegatesAuthenticated,
		DelegatesAnnouncedPresence,
		DelegatesOnSeat,
		ManuallyEntered,
		TotalNumberOfVotes,
	} 

	public enum VotingSessionState
	{
		/// <summary>
		/// Counting from 0 in order, SessionCleared is 5 and VotingCleared is 6.
		/// </summary>
		Scheduled,
		CheckingPresence,
		Running,
		Paused,
		Ended,
		// The cleared states signage (024) reads.
		SessionCleared,
		VotingCleared,
	}
}
