/*
 * Holds seats keyed by seat Id with the time each was added, answers membership by seat or by Id,
 * and returns seats, Ids or numbers oldest first. All members lock on the ReplyListItem type
 * object, a lock shared by every ReplyList but separate from the locks of the other seat lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SolnoRia.DataAccess;

namespace SolnoRia.Processor.DataModels.Microphone
{
    public class ReplyList
    {
        public Dictionary<Guid, ReplyListItem> List { get; set; }

        public ReplyList()
        {
            lock (typeof(ReplyListItem))
            {
                this.List = new Dictionary<Guid, ReplyListItem>();
            }
        }

        public void Add(Seat s)
        {
            lock (typeof(ReplyListItem))
            {
                // Adding a listed seat again changes nothing, so its first timestamp keeps
                // deciding its position.
                if (!this.List.ContainsKey(s.Id))
                {
                    this.List.Add(s.Id, new ReplyListItem(s));
                }
            }
        }

        public void Remove(Seat s)
        {
            lock (typeof(ReplyListItem))
            {
                // A seat that is not in the list is skipped without error.
                this.List.Remove(s.Id);
            }
        }

        public void Clear()
        {
            lock (typeof(ReplyListItem))
            {
                this.List.Clear();
            }
        }

        public bool Contains(Seat s)
        {
            lock (typeof(ReplyListItem))
            {
                return this.List.ContainsKey(s.Id);
            }
        }

        public bool Contains(Guid seatId)
        {
            lock (typeof(ReplyListItem))
            {
                return this.List.ContainsKey(seatId);
            }
        }

        public List<Seat> GetSeats()
        {
            lock (typeof(ReplyListItem))
            {
                return List.Values.OrderBy(x => x.Timestamp).Select(x => x.Seat).ToList();
            }
        }

        public Guid[] GetSeatIds()
        {
            lock (typeof(ReplyListItem))
            {
                // Ids come out in add order, and an empty list gives an empty array.
                return List.Values.OrderBy(x => x.Timestamp).Select(x => x.Seat.Id).ToArray();
            }
        }

        public int[] GetSeatNrs()
        {
            lock (typeof(ReplyListItem))
            {
                // Seats with no Number are reported as 0.
                return List.Values.OrderBy(x => x.Timestamp).Select(x => x.Seat.Number.HasValue ? x.Seat.Number.Value : 0).ToArray();
            }
        }
    }
}
