/*
 * Unseats a meeting's users from chosen seats. UnseatAll goes from the meeting to its room, then
 * to the room's master synoptic, then to each requested seat number, and detaches the meeting's
 * user from that seat. A missing meeting, room or synoptic ends the call quietly, and the changes
 * stay uncommitted in the context.
 */
using System.Linq;
using SolnoRia.DataAccess.Infrastructure;

namespace SolnoRia.DataAccess.Repository.Meetings
{
    public class MeetingRepository : RepositoryBase<Meeting>, IMeetingRepository
    {
        public MeetingRepository(IDatabaseUnitOfWork unitOfWork)
            : base(unitOfWork)
        {
        }       
        public void UnseatAll(int meetingId, int[] seatNumbers)
        {
            var meeting = Get(meetingId);

            if (meeting == null)
                return;

            // SingleOrDefault throws if more than one room entry points at this meeting; none ends
            // the call.
            var meetingRoom = Context.MeetingRoomSet.SingleOrDefault(mr => mr.Meeting.Id == meeting.Id);
            if (meetingRoom == null)
                return;

            // Only seats placed on the room's master synoptic are considered.
            var synoptic = Context.RoomSynopticSet.SingleOrDefault(r => r.RoomId == meetingRoom.RoomId && r.IsMasterSynoptic);
            if (synoptic == null)
                return;

            foreach (var seatNumber in seatNumbers)
            {
                // Numbers with no seat on the synoptic are skipped; with seats [3, 99] and no seat
                // 99, only seat 3 is freed.
                var seat = synoptic.RoomNodes.Select(n=>n.RoomNode).OfType<Seat>().SingleOrDefault(s => s.Number == seatNumber);

                if (seat != null)
                {
                    var meetingDelegate = seat.MeetingUsers.SingleOrDefault(md => md.MeetingId == meetingId);

                    if (meetingDelegate != null)
                    {
                        // Users with IsScheduled true stay seated. A null IsScheduled counts as
                        // false, so those users are unseated.
                        if (!meetingDelegate.IsScheduled.GetValueOrDefault())
                        {
                            // Both ends of the link are cleared: the seat's user collection and
                            // the user's Seat reference.
                            seat.MeetingUsers.Remove(meetingDelegate);
                            meetingDelegate.Seat = null;
                        }                        
                    }
                }
            }
        }

        private Meeting Get(int meetingId)
        {
            return Context
                    .MeetingSet
                    .SingleOrDefault(m => m.Id == meetingId);
        }
    }
}
