/*
 * Runs a presence check before voting that counts each seated user once when they press a voting
 * button. It also remembers each delegate who logs in. StartQuorumProcess clears the tally,
 * subscribes to VotingChoiceEvent and switches the voting manager and screens into presence
 * checking. StopQuorumProcess unsubscribes, ends checking and passes the pressed users to
 * MarkPresent. It then adds a row with no seat, marked not present and not quorum-present, for
 * each logged-in delegate without a participant row. All of this is committed in one unit of work.
 */
namespace SolnoRia.Processor.VotingProcessor.VotingQuorum
{
  using System.Collections.Generic;
  using System.Data.Entity;
  using System.Linq;
  using SolnoRia.DataAccess;
  using SolnoRia.DataAccess.Infrastructure;
  using SolnoRia.Processor.Meetings.Domain;

  public class QuorumPresenceDelegateControl : QuorumControl
  {
    /// <summary>
    /// Meeting user id mapped to seat number, filled only by the button handler.
    /// </summary>
    private Dictionary<int, int> PresenceMeetingUsers;
    /// <summary>
    /// Meeting user ids of delegates seen at login, kept free of duplicates by Login.
    /// </summary>
    private List<int> DelegatesLoggedInDuringSession;

    public override bool ExecuteBeforeVoting => true;

    public QuorumPresenceDelegateControl(DataDealer dataDealer)
        : base(dataDealer)
    {
      this.PresenceMeetingUsers = new Dictionary<int, int>();
      this.DelegatesLoggedInDuringSession = new List<int>();
    }

    public override void StartQuorumProcess()
    {
      base.StartQuorumProcess();
      this.PresenceMeetingUsers.Clear();
      this.dealer.VotingManager.VotingChoiceEvent += this.VotingManager_VotingChoiceEvent;
      this.dealer.VotingManager.VotingStatusChanged(VotingStatus.VotingPresentChecking);
      this.dealer.ScreenManagement.SetScreen(false, true, true, CoConScreen.Voting, new VotingControl());
      this.dealer.VotingManager.ControlUnitForPresentChecking();
      this.dealer.VotingManager.HandleVoteEventToClient();
    }

    public override void StopQuorumProcess()
    {
      base.StopQuorumProcess();
      this.dealer.VotingManager.VotingChoiceEvent -= this.VotingManager_VotingChoiceEvent;
      this.dealer.VotingManager.StopPresentChecking();
      using (EfUnitOfWork unitOfWork = new EfUnitOfWork())
      {
        var voteItem = unitOfWork.Context.AgendaItemSet.OfType<VotingAgendaItem>().Include("VoteParticipants").SingleOrDefault(x => x.Id == this.dealer.VotingManager.CurrentVotingAgendaItem.Id);
        if (voteItem != null)
        {
          MarkPresent(voteItem, this.PresenceMeetingUsers);

          // Delegates who logged in but have no participant row get one recorded as absent with no
          // seat. Rows that already exist are left unchanged.
          foreach (int meetingUserId in this.DelegatesLoggedInDuringSession)
          {
            // SingleOrDefault throws if two participant rows share this meeting user id.
            var part = voteItem.VoteParticipants.SingleOrDefault(x => x.MeetingUserId == meetingUserId);
            if (part == null)
            {
              voteItem.VoteParticipants.Add(new VoteParticipant()
              {
                IsPresent = false,
                IsQuorumPresent = false,
                MeetingUserId = meetingUserId,
                SeatNumber = null,
                VotingAgendaItemId = voteItem.Id
              });
            }
          }
        }

        unitOfWork.Commit();
      }
    }

    public override void Login(MeetingSeat seat)
    {
      base.Login(seat);
      // A seat with no user is skipped, and the Contains check keeps each id in the list once.
      if (seat.OnSeatMeetingUser != null && !this.DelegatesLoggedInDuringSession.Contains(seat.OnSeatMeetingUser.Id))
      {
        this.DelegatesLoggedInDuringSession.Add(seat.OnSeatMeetingUser.Id);
      }
    }

    private void VotingManager_VotingChoiceEvent(int systemUnitId)
    {
      MeetingSeat seat = this.dealer.LoginData.FetchSeatBySystemUnitId(systemUnitId);
      // Presses from units with no seat or no seated user are ignored, and a user already in the
      // dictionary is not counted again.
      if (seat != null && seat.OnSeatMeetingUser != null && !this.PresenceMeetingUsers.ContainsKey(seat.OnSeatMeetingUser.Id))
      {
        this.PresenceMeetingUsers.Add(seat.OnSeatMeetingUser.Id, seat.Number);
        // Clients receive the new total only when a new user is counted.
        this.dealer.NotifyToClients.PresenceCheckingCount(this.PresenceMeetingUsers.Count);
      }
    }

    public override int GetPresenceCount()
    {
      return this.PresenceMeetingUsers.Count;
    }
  }
}
