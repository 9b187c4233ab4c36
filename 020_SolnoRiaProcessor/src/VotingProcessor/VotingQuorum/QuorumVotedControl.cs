/*
 * Derives quorum from the votes actually cast rather than from a separate presence check. The
 * presence count is the size of the Voted list in the voting result summary cache. On stop, each
 * voting detail with at least one chosen option becomes a present, quorum-present participant row.
 * The detail is handled as an authority vote, a vote with user id 0, or a delegate vote. Authority
 * voters from the join list are then marked present, but new rows for them are not quorum-present.
 * All changes commit in one unit of work.
 */
namespace SolnoRia.Processor.VotingProcessor.VotingQuorum
{
  using System.Data.Entity;
  using System.Linq;
  using SolnoRia.DataAccess;
  using SolnoRia.DataAccess.Infrastructure;

  public class QuorumVotedControl : QuorumControl
  {
    /// <summary>
    /// False, since both the count and the participant rows come from votes already cast.
    /// </summary>
    public override bool ExecuteBeforeVoting => false;

    public QuorumVotedControl(DataDealer dataDealer)
        : base(dataDealer)
    {
    }

    public override int GetPresenceCount()
    {
      return this.dealer.VotingManager.VotingResultSummaryCache.Voted.Count;
    }

    public override void StopQuorumProcess()
    {
      using (EfUnitOfWork unitOfWork = new EfUnitOfWork())
      {
        var voteItem = unitOfWork.Context.AgendaItemSet.OfType<VotingAgendaItem>().Include("VoteParticipants").SingleOrDefault(x => x.Id == this.dealer.VotingManager.CurrentVotingAgendaItem.Id);
        if (voteItem != null)
        {
          // Only details with at least one chosen option count as a cast vote.
          foreach (var voted in this.dealer.VotingManager.VotingDetails.Where(x => x.VotingOptions.Count > 0).ToList())
          {
            // Authority and delegate votes both resolve userId to a meeting user and update or add
            // that user's row with the seat of the voting unit.
            if (voted.IsAuthorityVote)
            {
              // A userId with no matching meeting delegate is skipped, and no row is written.
              MeetingUser authorityMeetingDelegate = this.dealer.LoginData.FetchMeetingDelegateByDelegateId(voted.userId);
              if (authorityMeetingDelegate != null)
              {
                var part = voteItem.VoteParticipants.SingleOrDefault(x => x.MeetingUserId == authorityMeetingDelegate.Id);
                if (part != null)
                {
                  // The null-conditional leaves SeatNumber null when no seat matches the voting
                  // unit.
                  part.SeatNumber = this.dealer.LoginData.FetchSeatBySystemUnitId(voted.SystemUnitID)?.Number;
                  part.IsPresent = true;
                  part.IsQuorumPresent = true;
                }
                else
                {
                  voteItem.VoteParticipants.Add(new VoteParticipant()
                  {
                    VotingAgendaItemId = voteItem.Id,
                    MeetingUserId = authorityMeetingDelegate.Id,
                    SeatNumber = this.dealer.LoginData.FetchSeatBySystemUnitId(voted.SystemUnitID)?.Number,
                    IsPresent = true,
                    IsQuorumPresent = true
                  });
                }
              }
            }
            else if (voted.userId == 0)
            {
              voteItem.VoteParticipants.Add(new VoteParticipant()
              {
                VotingAgendaItemId = voteItem.Id,
                MeetingUserId = null,
                SeatNumber = this.dealer.LoginData.FetchSeatBySystemUnitId(voted.SystemUnitID)?.Number,
                IsPresent = true,
                IsQuorumPresent = true
              });
            }
            else
            {
              // SingleOrDefault below throws if two rows share this meeting user id.
              MeetingUser meetingDelegate = this.dealer.LoginData.FetchMeetingDelegateByDelegateId(voted.userId);
              if (meetingDelegate != null)
              {
                var part = voteItem.VoteParticipants.SingleOrDefault(x => x.MeetingUserId == meetingDelegate.Id);
                if (part != null)
                {
                  part.SeatNumber = this.dealer.LoginData.FetchSeatBySystemUnitId(voted.SystemUnitID)?.Number;
                  part.IsPresent = true;
                  part.IsQuorumPresent = true;
                }
                else
                {
                  voteItem.VoteParticipants.Add(new VoteParticipant()
                  {
                    VotingAgendaItemId = voteItem.Id,
                    MeetingUserId = meetingDelegate.Id,
                    SeatNumber = this.dealer.LoginData.FetchSeatBySystemUnitId(voted.SystemUnitID)?.Number,
                    IsPresent = true,
                    IsQuorumPresent = true
                  });
                }
              }
            }
          }

          // Authority voters from the join list are marked present even if they did not vote. An
          // existing row keeps its IsQuorumPresent value, so one written as quorum-present above
          // stays so, while a new row gets false.
          foreach (SolnoRia.UserInfo userInfo in this.dealer.VotingManager.AllJoinVotingUserInfo.Where(x => x.IsAuthorityVote).ToList())
          {
            var part = voteItem.VoteParticipants.SingleOrDefault(x => x.MeetingUserId == userInfo.MeetingDelegateId);
            if (part != null)
            {
              part.IsPresent = true;
              part.SeatNumber = this.dealer.LoginData.FetchSeatBySystemUnitId(userInfo.SystemUnitId)?.Number;
            }
            else
            {
              voteItem.VoteParticipants.Add(new VoteParticipant()
              {
                VotingAgendaItemId = voteItem.Id,
                MeetingUserId = userInfo.MeetingDelegateId,
                SeatNumber = this.dealer.LoginData.FetchSeatBySystemUnitId(userInfo.SystemUnitId)?.Number,
                IsPresent = true,
                IsQuorumPresent = false
              });
            }
          }

          // Commit runs only when the agenda item was found; otherwise the unit of work is
          // disposed without committing.
          unitOfWork.Commit();
        }
      }
    }
  }
}
