/*
 * Pairs a seat with the local time it was created, which the owning list sorts on.
 */
using System;
using SolnoRia.DataAccess;

namespace SolnoRia.Processor.DataModels.Microphone
{
    public class BrokenListItem
    {
        internal Seat Seat { get; set; }
        internal DateTime Timestamp { get; set; }

        public BrokenListItem(Seat s)
        {
            this.Seat = s;
            this.Timestamp = DateTime.Now;
        }
    }
}
