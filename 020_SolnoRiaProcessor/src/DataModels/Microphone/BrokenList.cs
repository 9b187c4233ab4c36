/*
 * Keeps seats keyed by seat Id, each stamped when added, and returns the seats, their Ids or their
 * numbers oldest first. Every member locks on the BrokenListItem type object, so all BrokenList
 * instances share one lock.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SolnoRia.DataAccess;

namespace SolnoRia.Processor.DataModels.Microphone
{
    public class BrokenList
    {
        public Dictionary<Guid, BrokenListItem> List { get; set; }

        public BrokenList()
        {
            lock (typeof(BrokenListItem))
            {
                this.List = new Dictionary<Guid, BrokenListItem>();
            }
        }

        public void Add(Seat s)
        {
            lock (typeof(BrokenListItem))
            {
                // A seat that is already listed is ignored, so it keeps its first timestamp and
                // its place in the order.
                if (!this.List.ContainsKey(s.Id))
                {
                    this.List.Add(s.Id, new BrokenListItem(s));
                }
            }
        }

        public void Remove(Seat s)
        {
            lock (typeof(BrokenListItem))
            {
                // Removing a seat that is not listed does nothing.
                this.List.Remove(s.Id);
            }
        }

        public void Clear()
        {
            lock (typeof(BrokenListItem))
            {
                this.List.Clear();
            }
        }

        public bool Contains(Seat s)
        {
            lock (typeof(BrokenListItem))
            {
                return this.List.ContainsKey(s.Id);
            }
        }

        public List<Seat> GetSeats()
        {
            lock (typeof(BrokenListItem))
            {
                // Sorting by add time produces a new list, so callers can use it after the lock is
                // released.
                return List.Values.OrderBy(x => x.Timestamp).Select(x => x.Seat).ToList();
            }
        }

        public Guid[] GetSeatIds()
        {
            lock (typeof(BrokenListItem))
            {
                return List.Values.OrderBy(x => x.Timestamp).Select(x => x.Seat.Id).ToArray();
            }
        }

        public int[] GetSeatNrs()
        {
            lock (typeof(BrokenListItem))
            {
                // A seat without a number appears as 0; seats numbered 4, none and 9 give [4, 0,
                // 9].
                return List.Values.OrderBy(x => x.Timestamp).Select(x => x.Seat.Number.HasValue ? x.Seat.Number.Value : 0).ToArray();
            }
        }
    }
}
