/*
 * Runs a presence check before voting that counts units rather than people. Each distinct unit
 * that presses a voting button adds one to the count pushed to clients. For each counted unit, the
 * handler also records the seated meeting user with their seat number, or just the seat number
 * when no user is seated. StartQuorumProcess clears the unit list, subscribes to VotingChoiceEvent
 * and switches into presence checking. StopQuorumProcess unsubscribes, ends checking and writes
 * present participant rows for both users and user-less seats in one unit of work.
 */
namespace SolnoRia.Processor.VotingProcessor.VotingQuorum
{
  using System.Collections.Generic;
  using System.Data.Entity;
  using System.Linq;
  using SolnoRia.DataAccess;
  using SolnoRia.DataAccess.Infrastructure;
  using SolnoRia.Processor.Meetings.Domain;
  using CodeProject.Data.Entity;

  public class QuorumPresenceUnitControl : QuorumControl
  {
    /// <summary>
    /// System unit ids that have pressed; their count is the presence count.
    /// </summary>
    private List<int> PresenceUnits;
    /// <summary>
    /// Meeting user id mapped to seat number, for units where a user was seated.
    /// </summary>
    private Dictionary<int, int> PresenceMeetingUsers;
    /// <summary>
    /// Seat numbers of units pressed while no user was seated.
    /// </summary>
    private List<int> PresenceSeats;

    public override bool ExecuteBeforeVoting => true;

    public QuorumPresenceUnitControl(DataDealer dataDealer)
        : base(dataDealer)
    {
      this.PresenceUnits = new List<int>();
      this.PresenceMeetingUsers = new Dictionary<int, int>();
      this.PresenceSeats = new List<int>();
    }

    public override void StartQuorumProcess()
    {
      base.StartQuorumProcess();
      this.PresenceUnits.Clear();
      this.dealer.VotingManager.VotingChoiceEvent += this.VotingManager_VotingChoiceEvent;
      this.dealer.VotingManager.VotingStatusChanged(VotingStatus.VotingPresentChecking);
      this.dealer.ScreenManagement.SetScreen(false, true, true, CoConScreen.Voting, new VotingControl());
      this.dealer.VotingManager.ControlUnitForPresentChecking();
      this.dealer.VotingManager.HandleVoteEventToClient();
    }

    public override void StopQuorumProcess()
    {
      // Read into a local before the base stop runs, and used both in the query and in new rows.
      int agendaId = this.dealer.VotingManager.CurrentVotingAgendaItem.Id;
      base.StopQuorumProcess();
      this.dealer.VotingManager.VotingChoiceEvent -= this.VotingManager_VotingChoiceEvent;
      this.dealer.VotingManager.StopPresentChecking();
      using (EfUnitOfWork unitOfWork = new EfUnitOfWork())
      {
        var voteItem = unitOfWork.Context.AgendaItemSet.OfType<VotingAgendaItem>().Include("VoteParticipants").SingleOrDefault(x => x.Id == agendaId);
        // A user with an existing row gets the new seat and is marked present; otherwise a present
        // row is added. For example, user 42 pressing at seat 7 with an existing row leaves that
        // row with SeatNumber 7.
        foreach (KeyValuePair<int, int> pair in this.PresenceMeetingUsers)
        {
          var part = voteItem.VoteParticipants.SingleOrDefault(x => x.MeetingUserId == pair.Key);
          if (part != null)
          {
            part.SeatNumber = pair.Value;
            part.IsPresent = true;
            part.IsQuorumPresent = true;
          }
          else
          {
            voteItem.VoteParticipants.Add(new VoteParticipant()
            {
              VotingAgendaItemId = agendaId,
              MeetingUserId = pair.Key,
              SeatNumber = pair.Value,
              IsPresent = true,
              IsQuorumPresent = true
            });
          }
        }

        foreach (int seatNumber in this.PresenceSeats)
        {
          // Anonymous seats are matched by seat number among rows without a meeting user. A second
          // anonymous row with the same seat makes SingleOrDefault throw.
          var part = voteItem.VoteParticipants.SingleOrDefault(x => x.MeetingUserId == null && x.SeatNumber == seatNumber);
          if (part != null)
          {
            part.IsPresent = true;
            part.IsQuorumPresent = true;
          }
          else
          {
            voteItem.VoteParticipants.Add(new VoteParticipant()
            {
              VotingAgendaItemId = agendaId,
              MeetingUserId = null,
              SeatNumber = seatNumber,
              IsPresent = true,
              IsQuorumPresent = true
            });
          }
        }

        unitOfWork.Commit();
      }
    }

    private void VotingManager_VotingChoiceEvent(int systemUnitId)
    {
      // A repeated press from the same unit is dropped before any count or seat lookup.
      if (this.PresenceUnits.Contains(systemUnitId))
      {
        return;
      }
      this.PresenceUnits.Add(systemUnitId);
      // The count is sent before the seat lookup. A unit with no seat still counts, so the total
      // can exceed the users and seats recorded.
      this.dealer.NotifyToClients.PresenceCheckingCount(this.PresenceUnits.Count);

      MeetingSeat seat = this.dealer.LoginData.FetchSeatBySystemUnitId(systemUnitId);
      if (seat != null)
      {
        if (seat.OnSeatMeetingUser != null)
        {
          // Only positive user ids are recorded. A user with id 0 or below still counts as a unit
          // but gets neither a user entry nor a seat entry.
          if (seat.OnSeatMeetingUser.Id > 0 && !this.PresenceMeetingUsers.ContainsKey(seat.OnSeatMeetingUser.Id))
          {
            this.PresenceMeetingUsers.Add(seat.OnSeatMeetingUser.Id, seat.Number);
          }
        }
        else
        {
          // Seat numbers are added without a duplicate check; the unit check above keeps it to one
          // entry per unit.
          this.PresenceSeats.Add(seat.Number);
        }
      }
    }

    /// <summary>
    /// Counts units, including those whose seat could not be found.
    /// </summary>
    public override int GetPresenceCount()
    {
      return this.PresenceUnits.Count;
    }
  }
}
