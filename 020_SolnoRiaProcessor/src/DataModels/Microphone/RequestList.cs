/*
 * Tracks seats keyed by seat Id in the order they were added, with removal and lookup by seat or
 * by bare Id, and returns seats, Ids or numbers oldest first. Every member locks on the
 * RequestListItem type object, which all RequestList instances share.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SolnoRia.DataAccess;

namespace SolnoRia.Processor.DataModels.Microphone
{
    public class RequestList
    {
        public Dictionary<Guid, RequestListItem> List { get; set; }

        public RequestList()
        {
            lock (typeof(RequestListItem))
            {
                this.List = new Dictionary<Guid, RequestListItem>();
            }
        }

        public void Add(Seat s)
        {
            lock (typeof(RequestListItem))
            {
                // Duplicate adds are ignored, so a seat keeps the position it got from its first
                // add.
                if (!this.List.ContainsKey(s.Id))
                {
                    this.List.Add(s.Id, new RequestListItem(s));
                }
            }
        }

        public void Remove(Seat s)
        {
            lock (typeof(RequestListItem))
            {
                this.List.Remove(s.Id);
            }
        }

        public void Remove(Guid seatId)
        {
            lock (typeof(RequestListItem))
            {
                // Unknown Ids are ignored, and this overload lets callers drop a seat when they
                // hold only its Id.
                this.List.Remove(seatId);
            }
        }

        public void Clear()
        {
            lock (typeof(RequestListItem))
            {
                this.List.Clear();
            }
        }

        public bool Contains(Seat s)
        {
            lock (typeof(RequestListItem))
            {
                return this.List.ContainsKey(s.Id);
            }
        }

        public bool Contains(Guid seatId)
        {
            lock (typeof(RequestListItem))
            {
                return this.List.ContainsKey(seatId);
            }
        }

        public List<Seat> GetSeats()
        {
            lock (typeof(RequestListItem))
            {
                // OrderBy on the add timestamp puts the oldest entry first, and the result is a
                // new list.
                return List.Values.OrderBy(x => x.Timestamp).Select(x => x.Seat).ToList();
            }
        }

        public Guid[] GetSeatIds()
        {
            lock (typeof(RequestListItem))
            {
                return List.Values.OrderBy(x => x.Timestamp).Select(x => x.Seat.Id).ToArray();
            }
        }

        public int[] GetSeatNrs()
        {
            lock (typeof(RequestListItem))
            {
                // A null seat Number becomes 0 in the output.
                return List.Values.OrderBy(x => x.Timestamp).Select(x => x.Seat.Number.HasValue ? x.Seat.Number.Value : 0).ToArray();
            }
        }
    }
}
