/*
 * Holds the user's statistic export choices, one collection per export kind: meeting, group,
 * agenda, individual voting result and delegate. It answers whether a given export type is enabled
 * and sorts exported rows. The Can*Exported checks and Get* lookups read those collections, with a
 * null collection counting as disabled or absent. The Sort* methods first find the single entry
 * flagged IsSortBy and then order rows by that entry's Type and direction. TranslateToVotes
 * flattens voting details and non-voting participants into ExportedVote rows, which
 * SortIndividualVotingResults can then order.
 */
using System.Collections.Generic;
using System.Linq;
using SolnoRia.ClientFramework.Service;

namespace SolnoRia.ClientFramework.Model.Statistic
{
    using SolnoRia.ClientFramework.Service;
	public class StatisticExportSettings
	{
		public MeetingStatisticExportInformation GetMeetingExport(MeetingStatisticExp type)
		{
			// SingleOrDefault throws if two entries share the same Type, so each meeting export
			// type must appear at most once; a null collection yields null.
			return MeetingExports?.SingleOrDefault(x => x.Type == type);
		}

		public ICollection<MeetingStatisticExportInformation> MeetingExports { get; set; }

		public ICollection<GroupStatisticExportInformation> GroupExports { get; set; }

		public ICollection<AgendaStatisticExportInformation> AgendaExports { get; set; }

		public ICollection<ExportIndividualResultInformation> IndividualVotingResultExports { get; set; }

		public ICollection<ExportedDelegateStatistic> DelegateExports { get; set; }

		public bool CanWordOpenAfterExported { get; set; }

		public bool CanPdfOpenAfterExported { get; set; }

		/// <summary>
		/// The null check comes first because Any on a null collection would throw; an entry counts
		/// only if it both matches the type and has IsExport set.
		/// </summary>
		public bool CanMeetingExported(MeetingStatisticExp type) =>
			MeetingExports != null && MeetingExports.Any(o => o.Type == type && o.IsExport);

		public bool CanGroupExported(GroupStatisticExp type) =>
			GroupExports != null && GroupExports.Any(o => o.Type == type && o.IsExport);

		public bool CanAgendaExported(AgendaStatisticExp type) =>
			AgendaExports != null && AgendaExports.Any(o => o.Type == type && o.IsExport);

		public AgendaStatisticExportInformation GetAgendaItemExport(AgendaStatisticExp type)
		{
			return AgendaExports?.SingleOrDefault(x => x.Type == type);
		}

		public bool CanIndividualVotingResultExported(IndividualResultExp type) =>
			IndividualVotingResultExports != null && IndividualVotingResultExports.Any(o => o.Type == type && o.IsExport);

		/// <summary>
		/// Unlike the other checks, this ignores any IsExport flag and treats a delegate export as
		/// enabled when its selected statistic information exists and matches the type.
		/// </summary>
		public bool CanDelegateExported(DelegateStatisticExp type) =>
			DelegateExports != null && DelegateExports.Any(o =>
				o.SelectedDelegateStatisticInformation != null && o.SelectedDelegateStatisticInformation.Type == type);

		public GroupStatisticExportInformation GetGroupSorting()
		{
			// At most one group export may carry IsSortBy, otherwise SingleOrDefault throws; the
			// lambda also reads SortingOption without a null check, so every entry needs one.
			return GroupExports?.SingleOrDefault(o => o.SortingOption.IsSortBy);
		}

		public ExportedDelegateStatistic GetDelegateSorting()
		{
			return DelegateExports?.SingleOrDefault(o => o.SortingOption.IsSortBy);
		}

		public ExportIndividualResultInformation GetIndividualVotingResultSorting()
		{
			return IndividualVotingResultExports?.SingleOrDefault(o => o.SortingOption.IsSortBy);
		}

		/// <summary>
		/// Sorting is driven by the IsSortBy entry: its Type picks the key and IsAscending the
		/// direction, and each sorted branch returns a new list.
		/// </summary>
		public ICollection<MeetingGroup> SortGroups(ICollection<MeetingGroup> meetingGroups)
		{
			var sortingFunction = GetGroupSorting();
			if (sortingFunction != null)
			{
				if (sortingFunction.SortingOption.IsAscending)
				{
					switch (sortingFunction.Type)
					{
						case GroupStatisticExp.GroupNameExport:
							// OrderBy is stable, so groups with equal names keep their incoming
							// order.
							return meetingGroups.OrderBy(y => y.Group.Name).ToList();
						case GroupStatisticExp.GroupSpeechTimeExport:
							// The key is the remaining time, passed through IfNotNull with
							// TimeSpan.Zero as its second argument; for example, 10 minutes
							// granted with 4 used sorts as 6 minutes.
							return meetingGroups.OrderBy(y => y.GroupSpeechTimeSettings.IfNotNull(gsp => gsp.SpeechTime - gsp.SpeechTimeUsed, System.TimeSpan.Zero)).ToList();
						case GroupStatisticExp.GroupSpeechTimeUsedExport:
							return meetingGroups.OrderBy(y => y.GroupSpeechTimeSettings.IfNotNull(gsp => gsp.SpeechTimeUsed, System.TimeSpan.Zero)).ToList();
						case GroupStatisticExp.NoOfMembersExport:
							return meetingGroups.OrderBy(y => y.MeetingUsers.IfNotNull(mus => mus.Count, 0)).ToList();
							
					}
				}
				else
				{
					switch (sortingFunction.Type)
					{
						case GroupStatisticExp.GroupNameExport:
							return meetingGroups.OrderByDescending(y => y.Group.Name).ToList();
						case GroupStatisticExp.GroupSpeechTimeExport:
							return meetingGroups.OrderByDescending(y => y.GroupSpeechTimeSettings.IfNotNull(gsp => gsp.SpeechTime - gsp.SpeechTimeUsed, System.TimeSpan.Zero)).ToList();
						case GroupStatisticExp.GroupSpeechTimeUsedExport:
							return meetingGroups.OrderByDescending(y => y.GroupSpeechTimeSettings.IfNotNull(gsp => gsp.SpeechTimeUsed, System.TimeSpan.Zero)).ToList();
						case GroupStatisticExp.NoOfMembersExport:
							return meetingGroups.OrderByDescending(y => y.MeetingUsers.IfNotNull(mus=>mus.Count,0)).ToList();
							
					}
				}
			}
			// Reached when there is no sort entry or its Type has no case, and it returns the same
			// instance passed in, not a copy.
			return meetingGroups;
		}

		/// <summary>
		/// Mirrors SortGroups for raw VotingDetail rows, keyed on the voting user's profile, vote
		/// option, seat or authority.
		/// </summary>
		public ICollection<VotingDetail> SortIndividualVotingResults(ICollection<VotingDetail> votedDetails)
		{
			var sortingFunction = GetIndividualVotingResultSorting();
			if (sortingFunction != null)
			{
				if (sortingFunction.SortingOption.IsAscending)
				{
					switch (sortingFunction.Type)
					{
						case IndividualResultExp.IndividualResultFirstName:
							return votedDetails.OrderBy(y => y.VoteUser.User.FirstName).ToList();
						case IndividualResultExp.IndividualResultGroup:
							// Only the user's first group name is used as the key; IfNotNull is
							// given string.Empty as its second argument.
							return votedDetails.OrderBy(y => y.VoteUser.User.Groups.FirstOrDefault().IfNotNull(g=>g.Name, string.Empty)).ToList();
						case IndividualResultExp.IndividualResultName:
							return votedDetails.OrderBy(y => y.VoteUser.User.Name).ToList();
						case IndividualResultExp.IndividualResultVoteResult:
							return votedDetails.OrderBy(y => y.VotedOption.Description).ToList();
						case IndividualResultExp.SeatNumberExport:
							return votedDetails.OrderBy(y => y.SeatNumber).ToList();
						case IndividualResultExp.AuthorityBy:
							// The key is the authorizing user id, passed through IfNotNull with 0
							// as its second argument.
							return votedDetails.OrderBy(y => y.AuthorityByUserId.IfNotNull(a=>a.Value,0)).ToList();
					}
				}
				else
				{
					switch (sortingFunction.Type)
					{
						case IndividualResultExp.IndividualResultFirstName:
							return votedDetails.OrderByDescending(y => y.VoteUser.User.FirstName).ToList();
						case IndividualResultExp.IndividualResultGroup:
							return votedDetails.OrderByDescending(y => y.VoteUser.User.Groups.FirstOrDefault().IfNotNull(g=>g.Name, string.Empty)).ToList();
						case IndividualResultExp.IndividualResultName:
							return votedDetails.OrderByDescending(y => y.VoteUser.User.Name).ToList();
						case IndividualResultExp.IndividualResultVoteResult:
							return votedDetails.OrderByDescending(y => y.VotedOption.Description).ToList();
						case IndividualResultExp.SeatNumberExport:
							return votedDetails.OrderByDescending(y => y.SeatNumber).ToList();
						case IndividualResultExp.AuthorityBy:
							return votedDetails.OrderByDescending(y => y.AuthorityByUserId.IfNotNull(a => a.Value, 0)).ToList();
					}
				}
			}
			// Unlike SortGroups, the unsorted fallback returns a new list built from the input.
			return votedDetails.ToList();
		}

		/// <summary>
		/// Same sorting rules as the VotingDetail overload, applied to rows already produced by
		/// TranslateToVotes.
		/// </summary>
		public ICollection<ExportedVote> SortIndividualVotingResults(ICollection<ExportedVote> votes)
		{
			var sortingFunction = GetIndividualVotingResultSorting();
			if (sortingFunction != null)
			{
				if (sortingFunction.SortingOption.IsAscending)
				{
					switch (sortingFunction.Type)
					{
						case IndividualResultExp.IndividualResultFirstName:
							return votes.OrderBy(y => y.FirstName).ToList();
						case IndividualResultExp.IndividualResultGroup:
							// Groups are joined into one string by ToGroup, so a voter in "A" and
							// "B" sorts under "A B".
							return votes.OrderBy(y => ToGroup(y.Groups)).ToList();
						case IndividualResultExp.IndividualResultName:
							return votes.OrderBy(y => y.DelegateName).ToList();
						case IndividualResultExp.IndividualResultVoteResult:
							return votes.OrderBy(y => y.Result).ToList();
						case IndividualResultExp.SeatNumberExport:
							return votes.OrderBy(y => y.SeatNumber.IfNotNull(value => value.Value, 0)).ToList();
						case IndividualResultExp.AuthorityBy:
							return votes.OrderBy(y => y.AuthorityByDelegateId).ToList();
					}
				}
				else
				{
					switch (sortingFunction.Type)
					{
						case IndividualResultExp.IndividualResultFirstName:
							return votes.OrderByDescending(y => y.FirstName).ToList();
						case IndividualResultExp.IndividualResultGroup:
							return votes.OrderByDescending(y => ToGroup(y.Groups)).ToList();
						case IndividualResultExp.IndividualResultName:
							return votes.OrderByDescending(y => y.DelegateName).ToList();
						case IndividualResultExp.IndividualResultVoteResult:
							return votes.OrderByDescending(y => y.Result).ToList();
						case IndividualResultExp.SeatNumberExport:
							return votes.OrderByDescending(y => y.SeatNumber.IfNotNull(value => value.Value, 0)).ToList();
						case IndividualResultExp.AuthorityBy:
							return votes.OrderByDescending(y => y.AuthorityByDelegateId).ToList();
					}
				}

			}
			// Without a sort entry or a matching case, votes still come back ordered by seat
			// number ascending, the seat passed through IfNotNull with 0 as its second argument.
			return votes.OrderBy(y => y.SeatNumber.IfNotNull(value => value.Value, 0)).ToList();
		}

		/// <summary>
		/// Builds one row per vote, then one row per participant who has none.
		/// </summary>
		public ICollection<ExportedVote> TranslateToVotes(ICollection<MeetingUser> meetingDelegates, ICollection<VotingDetail> votedDetails, ICollection<VoteParticipant> voteParticipants)
		{
			var votes = new List<ExportedVote>();

			foreach (var vote in votedDetails)
			{
				if (vote.VoteUser != null)
				{
					// A vote whose user is not among meetingDelegates produces no row.
					if (meetingDelegates.Any(x => vote.VoteUser.UserId == x.UserId))
					{
						votes.Add(new ExportedVote
						{
							SeatNumber = vote.SeatNumber,
							DelegateId = vote.VoteUser.UserId,
							DelegateName = vote.VoteUser.User.Name,
							FirstName =  vote.VoteUser.User.FirstName,
							Result = vote.VotedOption.Description,
							Groups = vote.VoteUser.User.Groups.Select(g=>g.Name).ToArray(),
							AuthorityByDelegateId = vote.AuthorityByUserId,
							IsAuthorityVote = vote.IsAuthorityVote.GetValueOrDefault()
						});
					}
				}
				else
				{
					// A vote with no VoteUser still yields a row keeping its seat, result and
					// authority id, but with empty name fields, no groups and IsAuthorityVote
					// false.
					votes.Add(new ExportedVote
					{
						SeatNumber = vote.SeatNumber,
						DelegateId = null,
						DelegateName = string.Empty,
						FirstName = string.Empty,
						Result = vote.VotedOption.Description,
						Groups = new string[] { },
						AuthorityByDelegateId = vote.AuthorityByUserId,
						IsAuthorityVote = false
					});
				}
			}
			//add participants without a vote, matched to the meeting delegates by meeting user id
			foreach (var voteParticipant in voteParticipants)
			{
				// Participants are matched on the meeting user's Id, not its UserId;
				// SingleOrDefault throws if two delegates share that Id.
				var meetingDelegate =
					meetingDelegates.SingleOrDefault(x => x.Id == voteParticipant.MeetingUserId);

				// A delegate already present among the voted rows (same UserId) is skipped, so
				// each delegate appears once; participants without a matching delegate are
				// dropped.
				if (meetingDelegate != null && !votes.Any(x => x.DelegateId == meetingDelegate.UserId))
				{
					// Non-voters get an empty Result and no authority fields.
					votes.Add(new ExportedVote
					{
						SeatNumber = voteParticipant.SeatNumber,
						DelegateId = meetingDelegate.UserId,
						DelegateName = meetingDelegate.User.Name,
						FirstName = meetingDelegate.User.FirstName,
						Result = string.Empty,
						Groups = meetingDelegate.User.Groups.Select(g => g.Name).ToArray(),
						AuthorityByDelegateId = null,
						IsAuthorityVote = false
					});
				}
			}
			// Rows are in input order, with voted rows first; callers sort afterwards.
			return votes;
		}

		/// <summary>
		/// Joins group names with single spaces; an empty array gives an empty string.
		/// </summary>
		private string ToGroup(string[] groups)
		{
			return string.Join(" ", groups);
		}
	}
}
