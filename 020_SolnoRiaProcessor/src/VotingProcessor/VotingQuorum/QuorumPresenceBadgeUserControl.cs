/*
 * Runs a presence check before voting in which each seated user who presses a voting button counts
 * once. StartQuorumProcess clears the tally, subscribes to VotingChoiceEvent and switches the
 * voting manager and screens into presence checking. The handler records each user with their seat
 * number and pushes the running count to clients. StopQuorumProcess unsubscribes, ends checking
 * and passes the collected users to MarkPresent for the current agenda item's participants,
 * committed in one unit of work. Login and LogOut enable or disable a unit's button only for users
 * not yet counted.
 */
namespace SolnoRia.Processor.VotingProcessor.VotingQuorum
{
  using System.Collections.Generic;
  using System.Linq;
  using SolnoRia.DataAccess;
  using SolnoRia.DataAccess.Infrastructure;
  using SolnoRia.Processor.Meetings.Domain;
  using CodeProject.Data.Entity;
  public class QuorumPresenceBadgeUserControl : QuorumControl
  {
    /// <summary>
    /// Keyed by meeting user id, with the seat number as the value. A user who presses twice, or
    /// from two seats, is counted once.
    /// </summary>
    private Dictionary<int, int> PresenceMeetingUsers;

    public override bool ExecuteBeforeVoting => true;

    public QuorumPresenceBadgeUserControl(DataDealer dataDealer)
        : base(dataDealer)
    {
      this.PresenceMeetingUsers = new Dictionary<int, int>();
    }

    public override int GetPresenceCount()
    {
      return this.PresenceMeetingUsers.Count;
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
      var seats = this.dealer.LoginData.SeatsInActiveMeeting;
      // Captured into a local before the base stop runs, and the query below uses this value
      // rather than reading CurrentVotingAgendaItem again.
      int agendaId = this.dealer.VotingManager.CurrentVotingAgendaItem.Id;
      base.StopQuorumProcess();
      // Pairs with the += in StartQuorumProcess. Without it, a later start would add a second
      // subscription, and each press would reach the handler twice.
      this.dealer.VotingManager.VotingChoiceEvent -= this.VotingManager_VotingChoiceEvent;
      this.dealer.VotingManager.StopPresentChecking();
      using (EfUnitOfWork unitOfWork = new EfUnitOfWork())
      {
        var voteItem = unitOfWork.Context.AgendaItemSet.OfType<VotingAgendaItem>().Include("VoteParticipants").SingleOrDefault(x => x.Id == agendaId);
        // If the agenda item is not found, nothing is marked, but Commit still runs.
        if (voteItem != null)
        {
          MarkPresent(voteItem, this.PresenceMeetingUsers);
        }

        unitOfWork.Commit();
      }
    }

    private void VotingManager_VotingChoiceEvent(int systemUnitId)
    {
      MeetingSeat seat = this.dealer.LoginData.FetchSeatBySystemUnitId(systemUnitId);
      // Presses from a unit with no seat, or from a seat with no user, are ignored, as are repeat
      // presses by a user already counted.
      if (seat != null && seat.OnSeatMeetingUser != null && !this.PresenceMeetingUsers.ContainsKey(seat.OnSeatMeetingUser.Id))
      {
        this.PresenceMeetingUsers.Add(seat.OnSeatMeetingUser.Id, seat.Number);
        this.dealer.NotifyToClients.PresenceCheckingCount(this.PresenceMeetingUsers.Count);
      }
    }

    public override void Login(MeetingSeat seat)
    {
      base.Login(seat);
      // Users already counted do not get their unit's button enabled again when they log in.
      if (seat.OnSeatMeetingUser != null && !this.PresenceMeetingUsers.ContainsKey(seat.OnSeatMeetingUser.Id))
      {
        this.dealer.VotingManager.EnableButtonInPresenceChecking(seat.MulticosUnitId);
      }
    }

    public override void LogOut(MeetingSeat seat)
    {
      base.LogOut(seat);
      // A counted user's button is not touched on logout; only uncounted users have it disabled.
      if (seat.OnSeatMeetingUser != null && !this.PresenceMeetingUsers.ContainsKey(seat.OnSeatMeetingUser.Id))
      {
        this.dealer.VotingManager.DisableButtonInPresenceChecking(seat.MulticosUnitId);
      }
    }
  }
}
